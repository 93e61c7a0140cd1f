// Stand-in for NGUI's UITextList, UIPlayTween and TypewriterEffect: a label fed paragraph by paragraph, a component that plays an object's tweens, and a label revealed a character at a time.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 50;

	[System.NonSerialized] List<string> mParagraphs = new List<string>();

	UILabel label
	{
		get
		{
			if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
			return textLabel;
		}
	}

	/// <summary>Adds a paragraph (the oldest goes once there are more than paragraphHistory) and shows them all on the label, one a line.</summary>
	public void Add(string text)
	{
		if (mParagraphs == null) mParagraphs = new List<string>();
		if (mParagraphs.Count >= paragraphHistory) mParagraphs.RemoveAt(0);
		mParagraphs.Add(text ?? "");
		UpdateVisibleText();
	}

	public void Clear()
	{
		if (mParagraphs == null) mParagraphs = new List<string>();
		mParagraphs.Clear();
		UpdateVisibleText();
	}

	void UpdateVisibleText()
	{
		if (label == null) return;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < mParagraphs.Count; ++i)
		{
			if (i > 0) sb.Append('\n');
			sb.Append(mParagraphs[i]);
		}
		textLabel.text = sb.ToString();
	}
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public bool includeChildren = false;

	/// <summary>Plays forward the tweens of the target (this object when none is set) that are in this tween group.</summary>
	public void PlayForward()
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		for (int i = 0; i < tweens.Length; ++i)
			if (tweens[i].tweenGroup == tweenGroup) tweens[i].Play(true);
	}
}

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	[System.NonSerialized] UILabel mLabel;
	[System.NonSerialized] string mFullText = "";
	[System.NonSerialized] string mWritten;
	[System.NonSerialized] int mCurrentOffset = 0;
	[System.NonSerialized] float mNextChar = 0f;
	[System.NonSerialized] bool mReset = true;
	[System.NonSerialized] bool mActive = false;

	void OnEnable()
	{
		mReset = true;
		mActive = true;
	}

	/// <summary>Starts revealing the label's current text from its first character.</summary>
	public void ResetToBeginning()
	{
		mReset = true;
		mActive = true;
		mNextChar = 0f;
		mCurrentOffset = 0;
		Update();
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mCurrentOffset = 0;
			mReset = false;
			mLabel = GetComponent<UILabel>();
			// the label's text, unless it is still the part this effect wrote (then the whole text it was revealing)
			string shown = mLabel != null ? mLabel.text : "";
			if (mWritten == null || shown != mWritten) mFullText = shown;
		}
		float time = Time.unscaledTime;
		while (mCurrentOffset < mFullText.Length && mNextChar <= time)
		{
			int last = mCurrentOffset;
			// a colour or style tag shows at once with the character after it
			int sym;
			while (mCurrentOffset < mFullText.Length && (sym = NGUIText.ParseSymbol(mFullText, mCurrentOffset)) > 0) mCurrentOffset += sym;
			if (mCurrentOffset < mFullText.Length) ++mCurrentOffset;
			if (mCurrentOffset == last) break;
			mNextChar = (mNextChar <= 0f ? time : mNextChar) + 1f / Mathf.Max(charsPerSecond, 1);
		}
		mWritten = mFullText.Substring(0, Mathf.Min(mCurrentOffset, mFullText.Length));
		if (mLabel != null) mLabel.text = mWritten;
		if (mCurrentOffset >= mFullText.Length) mActive = false;
	}
}
