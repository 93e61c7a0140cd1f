/// <summary>
/// Numbers eight channel entries as bytes 0 to 7, with the Android entries before the IOS ones.
/// </summary>
public enum eChannelType : byte
{


    Android_ljsdk,
    Android_Malaysia,
    Android_Ralbetor_18110,
    Android_Ralbetor_UC_18110,
    Android_Ralbetor_UC_18111,
    IOS_Ralbetor_18110,
    IOS_Ralbetor_UC_18110,
    IOS_Ralbetor_UC_18111,
}
