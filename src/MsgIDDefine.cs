/// <summary>
/// Message box texts of the battle end panel. No language row is known for them, so each text is
/// its own name, shown as an unresolved "*&lt;N&gt;*" marker is.
/// </summary>
public class MsgIDDefine
{
	public const string MSG_TEXT_EN_BATTLEEND_VISTOR_1 = "MSG_TEXT_EN_BATTLEEND_VISTOR_1";
	public const string MSG_TEXT_EN_BATTLEEND_VISTOR_TITLE = "MSG_TEXT_EN_BATTLEEND_VISTOR_TITLE";
	public const string MSG_TEXT_EN_BATTLEEND_VISTOR_BUTTON = "MSG_TEXT_EN_BATTLEEND_VISTOR_BUTTON";
	public const string MSG_TEXT_EN_BATTLEEND_NOTHING = "MSG_TEXT_EN_BATTLEEND_NOTHING";
}
