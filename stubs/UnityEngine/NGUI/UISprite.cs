// Stand-in for NGUI's UISprite, UITexture, UIAtlas and UISpriteData: sprite name, atlas and texture are kept; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

	/// <summary>Takes the size of the sprite where the atlas has it, then rounds position and scale.</summary>
	public override void MakePixelPerfect()
	{
		UISpriteData sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
		if (sp != null)
		{
			width = sp.width;
			height = sp.height;
		}
		base.MakePixelPerfect();
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width, height;
}

/// <summary>Atlases are art: loaded here they come back blank, holding no sprites.</summary>
public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	/// <summary>The sprite of that name, or null when the atlas does not hold it.</summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < mSprites.Count; ++i)
		{
			UISpriteData s = mSprites[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}
