/// <summary>
/// Numbering skips 8 and 9, so values are not contiguous.
/// </summary>
internal enum ItemField
{
    Index = 0,//序号
    UID = 1,//唯一编码
    TypeName = 2,//素材名称
    TypeIndex = 3,//素材类型
    Text1 = 4,//正文
    Text2 = 5,//正文2
    Tags = 6,//标签
    Relation = 7,//其它相关素材的UID
    RichText = 10,//素材正文 富文本格式
}
