/// <summary>
/// Two content kinds: Text is 0 and Face is 1.
/// </summary>
public enum InfoType
{
    Text,
    Face
}
