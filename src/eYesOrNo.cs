/// <summary>
/// A yes/no flag as the server sends it: 0 no, 1 yes.
/// </summary>
public enum eYesOrNo : byte
{
    eNo = 0,
    eYes = 1,
}
