/// <summary>
/// Shared library constants: the extensions of a library database file and its search pack, the
/// full-width semicolon that joins list items, the length limits for names, titles and labels, the
/// default library name, and fixed Chinese interface texts for hints and launch options.
/// </summary>
internal static class LibraryConstants
{
    /// <summary>
    /// 素材数据库文件后缀名
    /// </summary>
    internal const string DataBaseExtension = ".gwdb";

    /// <summary>
    /// 素材数据库压缩包的后缀名
    /// </summary>
    internal const string SearchPackExtension = ".gwsp";

    internal const string ListSeparator = "；";
    internal const int MaxNameLength = 80;
    internal const int MaxTitleLength = 40;
    internal const int MaxLabelLength = 12;

    /// <summary>
    /// 默认素材数据库的文件名
    /// </summary>
    internal const string DefaultLibraryName = "公文写作神器素材库";

    internal const string EllipsisText = "...";

    //素材管理部分的文本
    internal const string OpenFullTextHint = "(双击查看全文)";
    internal const string TagInputHint = " 在这里输入标签，然后回车";

    internal const string LoadLastLibraryOption = "启动时载入最近打开的素材库";
    internal const string AskOnLaunchOption = "每次启动软件时询问";
}
