/*
 * Shows loading progress by polling DataManager each frame, filling a progress bar and a percent
 * label, over a background picked at random on Awake.
 */
using UnityEngine;
using System;

public class LoaderPanel : BasePanel 
{
    private UIProgressBar m_uiPbar;
    private UILabel m_uiLaberNum;

    void Awake()
    {
        m_uiPbar = GuiManager.GetComponentOnParent<UIProgressBar>(this.gameObject, "Progress Bar");
        m_uiLaberNum = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelNum");
        UITexture tex = GuiManager.GetComponentOnParent<UITexture>(this.gameObject, "TextureBG");
        if (tex != null)
        {
            // The int overload of Random.Range excludes its upper bound, so this picks
            // base_Loading1 to base_Loading5.
            tex.mainTexture = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SINGLE, "base_Loading" + UnityEngine.Random.Range(1, 6).ToString());
        }
      
    }
	
	void Start () 
    {
        
	}

    void Update()
    {
        if (DataManager.IsExits())
        {
            // Loaded count over the total; 30 of 120 gives 0.25, which the label shows as "25%",
            // with the cast dropping any fraction.
            float _value = (float)DataManager.GetSingel().nLoaderNum / (float)DataManager.nAllNum;
            if (m_uiPbar != null)
            {
                m_uiPbar.value = _value;
            }
            if (m_uiLaberNum != null)
            {
                m_uiLaberNum.text = ((int)(_value * 100)).ToString() + "%";
            }
        }
    }

    void OnDestory()
    { 
      
        
    }
}
