/// <summary>
/// Enums of the library file layout.
/// </summary>
internal static class MyEnums
{
    /// <summary>
    /// The Type column of GongWenUnits. Full texts (type 5) are the rows whose content is rich text.
    /// </summary>
    internal enum SQLiteDataBaseUnitType
    {
        RichText = 5,
    }
}
