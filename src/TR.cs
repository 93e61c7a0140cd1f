/// <summary>
/// Translated text by key. No language row is known for these keys, so the key itself is shown, as
/// an unresolved "*&lt;N&gt;*" marker is.
/// </summary>
public class TR
{
	public static string Value(string strKey)
	{
		return strKey;
	}
}
