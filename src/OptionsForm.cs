using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Help menu "微信公众号" and "获取软件最新版本": the official account, through which new versions
/// are announced. The picture box is a blank placeholder for its QR code.
/// </summary>
public class OptionsForm : Form
{
    private Label messageLabel;
    private PictureBox codePicture;
    private Button closeButton;

    public OptionsForm()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.messageLabel = new Label();
        this.codePicture = new PictureBox();
        this.closeButton = new Button();
        this.SuspendLayout();
        this.messageLabel.Location = new Point(12, 12);
        this.messageLabel.Size = new Size(296, 40);
        this.messageLabel.Text = "关注微信公众号，获取软件最新版本。";
        this.codePicture.BorderStyle = BorderStyle.FixedSingle;
        this.codePicture.Location = new Point(80, 58);
        this.codePicture.Size = new Size(160, 160);
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(122, 230);
        this.closeButton.Size = new Size(75, 28);
        this.closeButton.Text = "关闭";
        this.AcceptButton = this.closeButton;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(320, 270);
        this.Controls.Add(this.messageLabel);
        this.Controls.Add(this.codePicture);
        this.Controls.Add(this.closeButton);
        this.Font = new Font("微软雅黑", 9F);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.Text = "微信公众号";
        this.ResumeLayout(false);
    }
}
