/// <summary>
/// Column positions of the buffer table: Index (the key) is 0 and each E_BDPTn member is column n,
/// so the values are written out and a new column goes at the end.
/// </summary>
public enum eBufferDataPropert : byte
{
    Index = 0,
    E_BDPT1_ID = 1,
    E_BDPT5_TYPE = 5,
    E_BDPT6_EXIST = 6,
    E_BDPT7_EFFECT1 = 7,
    E_BDPT8_EFFECT2 = 8,
    E_BDPT9_SOUND = 9,
    E_BDPT10_CHEST_EFFECT = 10,
    E_BDPT11_BONE_EFFECT = 11,
    E_BDPT12_SOUND = 12,
    E_BDPT13_ABSROB_EFFECT = 13,
    E_BDPT14_ABSROB_SOUND = 14,
    E_BDPT15_SCRIPT = 15,
}
