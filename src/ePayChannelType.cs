/// <summary>
/// Ralbetor is 0 and TX is 4.
/// </summary>
public enum ePayChannelType : byte
{
    Ralbetor,
    Google,
    LJ,
    UC,
    TX
}
