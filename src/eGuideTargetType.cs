/// <summary>
/// Numbers two target kinds as ints: Target_UI at 0 and Target_3D at 1.
/// </summary>
public enum eGuideTargetType : int
{
    Target_UI,
    Target_3D,
}
