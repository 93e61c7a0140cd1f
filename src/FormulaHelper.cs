/// <summary>
/// Text helpers. GetStr gives the language marker of a language row ("*&lt;N&gt;*"), which the
/// panels fill in with the row's text.
/// </summary>
public static class FormulaHelper
{
    public static string GetStr(int nIndex)
    {
        return DataManager.GetSingel().GetLanguageString(nIndex);
    }
}
