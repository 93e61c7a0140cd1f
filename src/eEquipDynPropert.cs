/// <summary>
/// Numbers eleven equipment properties as bytes, from GUID at 0 to Combat at 10.
/// </summary>
public enum eEquipDynPropert : byte
{
    GUID,
    POS,
    CastingLevel,
    CastingExp,
    GemList,
    BaseMianPropertList,
    MianPropertList,
    RandPropertList,
    Magic,
    BaseCombat,
    Combat,
}
