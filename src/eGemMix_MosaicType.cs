/// <summary>
/// Numbers modes as bytes: E_NONE at 0, E_MIX at 1, E_MOSAIC at 2 and E_MAX at 3.
/// </summary>
public enum eGemMix_MosaicType : byte
{
    E_NONE,
    E_MIX,
    E_MOSAIC,
    E_MAX
}
