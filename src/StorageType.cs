/// <summary>
/// Four storage element kinds, one to four: storage, stream, lock bytes, property.
/// </summary>
internal enum StorageType
{
    STGTY_STORAGE = 1,
    STGTY_STREAM = 2,
    STGTY_LOCKBYTES = 3,
    STGTY_PROPERTY = 4,
}
