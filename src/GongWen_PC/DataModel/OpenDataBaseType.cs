namespace GongWen_PC.DataModel
{
    /// <summary>
    /// 启动程序是加载的素材数据库类型。
    /// </summary>
    public enum OpenDataBaseType
    {
        /// <summary>
        /// 上次最后打开的素材数据库
        /// </summary>
        LastOpenDataBase,
        /// <summary>
        /// 启动是选择素材数据库
        /// </summary>
        ChooseWhenLaunch,
        /// <summary>
        /// 打开默认素材数据库
        /// </summary>
        OpenDefaultDataBase
    }
}
