/*
 * A fixed-size dialog laid out entirely in code; its one button is both accept and cancel, so
 * Enter and Esc each close it with OK.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Help menu "关于": the program's name and version. The picture box is a blank placeholder for
/// its icon.
/// </summary>
public class AboutForm : Form
{
    private PictureBox iconPicture;
    private Label nameLabel;
    private Label versionLabel;
    private Button okButton;

    public AboutForm()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.iconPicture = new PictureBox();
        this.nameLabel = new Label();
        this.versionLabel = new Label();
        this.okButton = new Button();
        this.SuspendLayout();
        this.iconPicture.BorderStyle = BorderStyle.FixedSingle;
        this.iconPicture.Location = new Point(12, 12);
        this.iconPicture.Size = new Size(64, 64);
        this.nameLabel.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
        this.nameLabel.Location = new Point(90, 16);
        this.nameLabel.Size = new Size(200, 26);
        this.nameLabel.Text = "公文写作神器";
        this.versionLabel.Location = new Point(90, 48);
        this.versionLabel.Size = new Size(200, 22);
        this.versionLabel.Text = "版本 " + Application.ProductVersion;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Location = new Point(215, 90);
        this.okButton.Size = new Size(75, 28);
        this.okButton.Text = "确定";
        this.AcceptButton = this.okButton;
        this.CancelButton = this.okButton;
        this.ClientSize = new Size(302, 130);
        this.Controls.Add(this.iconPicture);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.okButton);
        this.Font = new Font("微软雅黑", 9F);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.Text = "关于";
        this.ResumeLayout(false);
    }
}
