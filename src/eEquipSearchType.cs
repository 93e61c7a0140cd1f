/// <summary>
/// Numbers equipment search kinds from E_Equip_BY_PART at 0 to E_MAX at 4.
/// </summary>
public enum eEquipSearchType : byte
{
    E_Equip_BY_PART,
    E_Equip_BY_LEVEL,
    E_Equip_BY_QUALITY,
    E_Equip_BY_ROLEL,
    E_MAX
}
