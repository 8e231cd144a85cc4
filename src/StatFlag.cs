/// <summary>
/// Three flag values, zero to two: default, no name, no open.
/// </summary>
internal enum StatFlag
{
    STATFLAG_DEFAULT = 0,
    STATFLAG_NONAME = 1,
    STATFLAG_NOOPEN = 2,
}
