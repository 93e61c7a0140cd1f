// Stand-in for NGUI's NGUIText: the shared text settings, line wrapping and printed size, with plain glyph metrics.
using System.Text;
using UnityEngine;

/// <summary>Fonts are art and missing here, so glyphs are measured plainly: a wide (CJK / full-width) character is
/// finalSize across, any other half of it; colour and style tags ([rrggbb], [-], [b] ...) take no room; a line is
/// finalSize high.</summary>
public static class NGUIText
{
	public static Font dynamicFont;
	public static int fontSize = 16;
	public static int finalSize = 0;
	public static int rectWidth = 1000000;
	public static int rectHeight = 1000000;
	public static int maxLines = 0;

	static float GlyphWidth(char ch)
	{
		if (ch >= 0x2E80 || (ch >= 0x1100 && ch <= 0x115F)) return finalSize;
		return Mathf.Ceil(finalSize * 0.5f);
	}

	/// <summary>Length of the tag starting at index (0 when there is none there).</summary>
	internal static int ParseSymbol(string text, int index)
	{
		if (index + 2 >= text.Length || text[index] != '[') return 0;
		int close = text.IndexOf(']', index + 1);
		if (close < 0) return 0;
		string inner = text.Substring(index + 1, close - index - 1);
		switch (inner)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return close - index + 1;
		}
		if ((inner.Length == 6 || inner.Length == 8) && IsHex(inner)) return close - index + 1;
		if (inner.StartsWith("url=")) return close - index + 1;
		return 0;
	}

	static bool IsHex(string s)
	{
		foreach (char c in s)
			if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F'))) return false;
		return true;
	}

	/// <summary>Wraps the text to rectWidth (a word breaks after the last space of its line where there is one, else
	/// the line breaks before the glyph that does not fit), stopping at maxLines (0 = no limit) or when rectHeight is full. True when all of
	/// the text fitted.</summary>
	public static bool WrapText(string text, out string finalText)
	{
		if (finalSize == 0) finalSize = fontSize;
		if (rectWidth < 1 || rectHeight < 1 || finalSize < 1 || string.IsNullOrEmpty(text))
		{
			finalText = "";
			return string.IsNullOrEmpty(text);
		}
		int lineLimit = maxLines > 0 ? maxLines : int.MaxValue;
		int heightLimit = Mathf.FloorToInt((float)rectHeight / finalSize);
		if (heightLimit < lineLimit) lineLimit = Mathf.Max(heightLimit, 1);

		StringBuilder sb = new StringBuilder();
		StringBuilder line = new StringBuilder();
		float lineWidth = 0f;
		int lastSpace = -1;
		float widthAtSpace = 0f;
		int lines = 1;
		int i = 0;
		for (; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n')
			{
				if (lines >= lineLimit) break;
				sb.Append(line).Append('\n');
				line.Length = 0; lineWidth = 0f; lastSpace = -1;
				++lines;
				continue;
			}
			int sym = ParseSymbol(text, i);
			if (sym > 0)
			{
				line.Append(text, i, sym);
				i += sym - 1;
				continue;
			}
			float w = GlyphWidth(ch);
			if (lineWidth + w > rectWidth && line.Length > 0)
			{
				if (lines >= lineLimit) break;
				if (lastSpace >= 0 && ch != ' ' && GlyphWidth(ch) < finalSize)
				{
					string rest = line.ToString(lastSpace + 1, line.Length - lastSpace - 1);
					sb.Append(line.ToString(0, lastSpace)).Append('\n');
					line.Length = 0; line.Append(rest);
					lineWidth -= widthAtSpace;
				}
				else
				{
					sb.Append(line).Append('\n');
					line.Length = 0; lineWidth = 0f;
				}
				lastSpace = -1;
				++lines;
				if (ch == ' ') continue;
			}
			if (ch == ' ') { lastSpace = line.Length; widthAtSpace = lineWidth + w; }
			line.Append(ch);
			lineWidth += w;
		}
		sb.Append(line);
		finalText = sb.ToString();
		return i >= text.Length;
	}

	/// <summary>Width of the widest line and the height of all lines.</summary>
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (finalSize == 0) finalSize = fontSize;
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float maxWidth = 0f, lineWidth = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (ch == '\n') { if (lineWidth > maxWidth) maxWidth = lineWidth; lineWidth = 0f; ++lines; continue; }
			int sym = ParseSymbol(text, i);
			if (sym > 0) { i += sym - 1; continue; }
			lineWidth += GlyphWidth(ch);
		}
		if (lineWidth > maxWidth) maxWidth = lineWidth;
		return new Vector2(maxWidth, lines * finalSize);
	}
}
