using AnyPlay;

/// <summary>
/// Event payload: a widget was clicked, by name.
/// </summary>
public class tagGuiClickWidget : tagBaseEvent
{
    public string strWidgetName;
}
