/// <summary>
/// Numbers two add styles, Number at 0 and Percent at 1, so the default value is Number.
/// </summary>
public enum eItemAddStyle : byte
{
    Number,
    Percent
}
