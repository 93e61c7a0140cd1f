using AnyPlay;

/// <summary>
/// Payload of E_EVENT_GUI_ACTIVE_PANEL: a panel was created (E_Create) or shown again (E_Active).
/// </summary>
public class tagGuiActivePanel : tagBaseEvent
{
    public enum ePanelActiveType : byte
    {
        E_Create,
        E_Active,
        ePAT_Deactive,
    }

    public string strPanelName;
    public ePanelActiveType eActiveType;
}
