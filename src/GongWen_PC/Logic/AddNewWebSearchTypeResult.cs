/*
 * Outcomes of adding a search engine: success or one rejection reason.
 */
namespace GongWen_PC.Logic
{
	/// <summary>
	/// 添加搜索引擎的结果
	/// </summary>
	internal enum AddNewWebSearchTypeResult
	{
		Succeed,
		NameEmpty,
		NameTooLong,
		NameDuplicated,
		UrlDuplicated,
		UrlEmpty,
	}
}
