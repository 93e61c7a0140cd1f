using AnyPlay;

/// <summary>
/// Payload of E_EVENT_MAINPLAYER_REBIRTH: the main player came back to life (EntityManager.RebirthMainPlayer).
/// </summary>
public class tagMainPlayerRebirth : tagBaseEvent
{
}
