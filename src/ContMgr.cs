/// <summary>
/// Text by content key. No language row is known for these keys, so the key itself is shown, as an
/// unresolved "*&lt;N&gt;*" marker is.
/// </summary>
public class ContMgr
{
	public static string getCont(string strKey)
	{
		return strKey;
	}
}
