/// <summary>
/// Help menu "微信公众号" and "获取软件最新版本": the official account, through which new versions
/// are announced. The picture box of HelpForm's layout is a blank placeholder for its QR code.
/// </summary>
public class OptionsForm : HelpForm
{
    public OptionsForm()
        : base("微信公众号", "关注微信公众号，获取软件最新版本。")
    {
    }
}
