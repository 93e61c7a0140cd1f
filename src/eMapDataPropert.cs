/// <summary>
/// Numbers nineteen map data entries as bytes, from ID at 0 to WeatherAni at 18, with no MAX entry.
/// </summary>
public enum eMapDataPropert : byte
{
    ID ,
    MapName ,
    SceneName ,
    MapType ,
    MapNPC ,
    PowerConsume ,
    PlayerSpawn ,
    OpponentSpawn ,
    Transfer,
    Door,
    Danger ,
    Doctor ,
    Music ,
    CameraOffset ,
    CameraView ,
    
    /// <summary>
    /// Bloom is 15 and RGBA is 16, so any entry added above them shifts both numbers.
    /// </summary>
    Bloom,
    RGBA,
    
    WeatherEffect,
    WeatherAni,
}
