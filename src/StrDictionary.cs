using System.Text.RegularExpressions;

/// <summary>
/// Client strings keyed "#{N}": N names a row of the language table, so each key becomes the
/// "*&lt;N&gt;*" marker that labels resolve.
/// </summary>
public class StrDictionary
{
	public static string GetClientDictionaryString(string strKey)
	{
		if (string.IsNullOrEmpty(strKey))
			return string.Empty;
		return Regex.Replace(strKey, @"#\{(\d+)\}", match => DataManager.GetSingel().GetLanguageString(int.Parse(match.Groups[1].Value)));
	}
}
