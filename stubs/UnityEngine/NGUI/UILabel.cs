// Stand-in for NGUI's UILabel: keeps its text, colour, font size and effect settings; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	[SerializeField] string mText = "";
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text { get { return mText; } set { mText = value ?? ""; } }

	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }

	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }

	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }

	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

	public Vector2 effectDistance { get { return mEffectDistance; } set { mEffectDistance = value; } }

	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }

	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }

	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }

	/// <summary>The game's addition to its label: the printed text is made again from the text's language markers
	/// ("*&lt;N&gt;*") in the language now chosen. The text keeps its markers and nothing is printed here, so there is
	/// nothing to make again.</summary>
	public void ChangeLanguage() { }

	/// <summary>Size of the text as printed: wrapped to the label's width, one line height per line.</summary>
	public Vector2 printedSize
	{
		get
		{
			NGUIText.fontSize = mFontSize;
			NGUIText.finalSize = mFontSize;
			NGUIText.dynamicFont = mTrueTypeFont;
			NGUIText.rectWidth = mWidth;
			NGUIText.rectHeight = 1000000;
			NGUIText.maxLines = 0;
			string wrapped;
			NGUIText.WrapText(mText, out wrapped);
			return NGUIText.CalculatePrintedSize(wrapped);
		}
	}
}
