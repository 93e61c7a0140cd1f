using AnyPlay;

/// <summary>
/// Payload of E_EVENT_GUI_DESTORY_PANEL: a panel was destroyed.
/// </summary>
public class tagGuiDestoryPanel : tagBaseEvent
{
    public string strPanelName;
}
