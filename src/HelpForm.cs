using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// "下载素材库扩充包" (Tools menu, toolbar, status bar): where expansion packs come from and how they
/// join the library. The picture box is a blank placeholder for the download picture. OptionsForm
/// shows its own title and message in the same layout.
/// </summary>
public class HelpForm : Form
{
    private Label messageLabel;
    private PictureBox downloadPicture;
    private Button closeButton;

    public HelpForm()
        : this("下载素材库扩充包", "下载最新素材库扩充包（*.gwsp）后，点击“文件-导入素材库...”或将扩充包拖到本窗口，即可合并到当前素材库。")
    {
    }

    protected HelpForm(string title, string message)
    {
        this.InitializeComponent();
        this.Text = title;
        this.messageLabel.Text = message;
    }

    private void InitializeComponent()
    {
        this.messageLabel = new Label();
        this.downloadPicture = new PictureBox();
        this.closeButton = new Button();
        this.SuspendLayout();
        this.messageLabel.Location = new Point(12, 12);
        this.messageLabel.Size = new Size(296, 60);
        this.downloadPicture.BorderStyle = BorderStyle.FixedSingle;
        this.downloadPicture.Location = new Point(80, 78);
        this.downloadPicture.Size = new Size(160, 160);
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(122, 250);
        this.closeButton.Size = new Size(75, 28);
        this.closeButton.Text = "关闭";
        this.AcceptButton = this.closeButton;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(320, 290);
        this.Controls.Add(this.messageLabel);
        this.Controls.Add(this.downloadPicture);
        this.Controls.Add(this.closeButton);
        this.Font = new Font("微软雅黑", 9F);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
    }
}
