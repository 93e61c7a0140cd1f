/// <summary>
/// Numbers four arrow directions as ints, from Direction_Up at 0 to Direction_Right at 3.
/// </summary>
public enum eGuideArrowDirection : int
{
    Direction_Up,
    Direction_Bottom,
    Direction_Left,
    Direction_Right,
}
