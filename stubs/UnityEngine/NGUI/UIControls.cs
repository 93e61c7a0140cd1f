// Stand-in for NGUI's UIButton, UIToggle (with its group), UIToggledObjects, UIButtonActivate, UIInput, UIProgressBar, UISlider, UIScrollBar and UIEventTrigger: they keep their state and run their event lists; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	[SerializeField] string mNormalSprite;

	/// <summary>Whether the button takes clicks: its collider (where it has one) and the component are enabled.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
		}
	}

	/// <summary>Sprite shown in the normal state; setting it shows it on the button's sprite.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sp = GetComponent<UISprite>();
			if (sp != null && !string.IsNullOrEmpty(value)) sp.spriteName = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	/// <summary>Toggles sharing a nonzero group are one choice: turning one on turns the other active ones off.</summary>
	public int group = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = false;

	/// <summary>On or off; a change runs onChange (and that of the group's toggles it turns off).</summary>
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			if (value && group != 0)
				foreach (UIToggle t in FindObjectsOfType<UIToggle>())
					if (t != this && t.group == group) t.value = false;
			mIsActive = value;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>A press (Unity's OnClick message; public, so that the console's click reaches it): a toggle of a group turns on, another flips.</summary>
	public void OnClick() { value = group != 0 || !value; }
}

/// <summary>Shows the activate objects while its toggle is on and the deactivate ones while it is off.</summary>
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake() { EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle); }

	public void Toggle()
	{
		bool val = GetComponent<UIToggle>().value;
		if (!enabled) return;
		foreach (GameObject go in activate) if (go != null) NGUITools.SetActive(go, val);
		foreach (GameObject go in deactivate) if (go != null) NGUITools.SetActive(go, !val);
	}
}

/// <summary>A press sets the target active (state true) or inactive.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	/// <summary>Unity's OnClick message; public, so that the console's click reaches it.</summary>
	public void OnClick() { if (target != null) NGUITools.SetActive(target, state); }
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	/// <summary>The typed text; a change runs onChange.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null) value = "";
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>Text shown while nothing is typed.</summary>
	public string defaultText { get { return mDefaultText; } set { mDefaultText = value; } }
}

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;
	[SerializeField] float mAlpha = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

	public FillDirection fillDirection { get { return mFill; } set { mFill = value; } }

	public float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { EventDelegate.Execute(onClick); }
}
