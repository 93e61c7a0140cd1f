/// <summary>
/// Numbers two gem search kinds, 0 and 1, with E_MAX at 2 as the count.
/// </summary>
public enum eGemSearchType : byte
{
    E_GEM_BY_TYPE,
    E_GEM_BY_LEVEL,
    E_MAX
}
