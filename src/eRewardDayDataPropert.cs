/// <summary>
/// Numbers two entries as bytes: Dan at 0 and Desc at 1.
/// </summary>
public enum eRewardDayDataPropert : byte
{
    Dan,
    Desc,
}
