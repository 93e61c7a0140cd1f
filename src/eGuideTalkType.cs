/// <summary>
/// Numbers talk sides as ints: None at 0, Left at 1 and Right at 2.
/// </summary>
public enum eGuideTalkType : int
{
    None,
    Left,
    Right,
}
