/// <summary>
/// Bits of a control buffer's mask (AddCtlStates); bit 4 slows the move animation.
/// </summary>
public enum eBufferCtlStates
{
    DontMove = 1,
    DontAttack = 2,
}
