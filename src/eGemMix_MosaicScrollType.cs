/// <summary>
/// Numbers scroll kinds: E_NONE at 0, E_EQUIP at 1, E_GEM at 2 and E_MAX at 3.
/// </summary>
public enum eGemMix_MosaicScrollType : byte
{
    E_NONE,
    E_EQUIP,
    E_GEM,
    E_MAX
}
