/// <summary>
/// How a new buffer meets one of the same group and script method (buffer table column 6).
/// </summary>
public enum eBufferExistType
{
    Null,       // both are kept
    Cover,      // the old one keeps the larger value and takes the new duration
    Overlay,    // the old one adds the new value and takes the new duration
}
