/*
 * Debug overlay on the child "Label". It shows averaged FPS and received/sent message totals in
 * kilobytes. Outside Android and iPhone, it also shows the normalized mouse position and the
 * hovered panel and widget names. It also shows the cursor's local position over "SpriteMapBack".
 * LateUpdate accumulates every frame and rewrites the label at most every half second.
 */
using UnityEngine;

public class FpsPanel : MonoBehaviour {

    private float accum = 0;
    private int frames = 0;
    private float fLastUpdataTime = 0;

	void Start () {
        this.uiLabelFps = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "Label");
	}
    UILabel uiLabelFps;
    void LateUpdate()
    {
        // Sums per-frame rates scaled by timeScale. For example, a deltaTime of 0.02 at timeScale
        // 1 adds 50, so fFps is the mean of these rates.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        float fFps = accum / frames;
        // Refresh and reset happen only after at least 0.5 s since the last refresh.
        if (Time.time - fLastUpdataTime >= 0.5f)
        {
            if (this.uiLabelFps != null)
            {
                Vector3 vMapVector = new Vector3();
                string strtest = string.Empty;
                if (Application.platform != RuntimePlatform.Android
                    && Application.platform != RuntimePlatform.IPhonePlayer)
                {
                    strtest = strtest + "X=" + Input.mousePosition.x / Screen.width + "Y=" + Input.mousePosition.y / Screen.height;
                    if (UICamera.hoveredObject != null)
                    {
                        Transform selectTransform = UICamera.hoveredObject.transform;
                        // selectTransform is passed by ref, so the name shown is whatever the call
                        // leaves in it.
                        BasePanel curBasePanel = GuiManager.GetBasePanelOnChild(ref selectTransform);
                        if (curBasePanel != null)
                        {
                            strtest = strtest + "\n" + curBasePanel.gameObject.name + " - " + selectTransform.name;
                        }
                    }
                }

                Vector3 vLocalPostion = new Vector3();
                Vector3 vWorldPostion = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                if (UICamera.hoveredObject != null)
                {
                    Transform selectTransform = UICamera.hoveredObject.transform;
                    if (selectTransform.name.CompareTo("SpriteMapBack") == 0)
                    {
                        vMapVector = selectTransform.position;
                        // Stays zero unless "SpriteMapBack" is hovered.
                        vLocalPostion = selectTransform.InverseTransformPoint(vWorldPostion);
                    }
                }
                  
                this.uiLabelFps.text = "FPS:" + fFps.ToString("#0.00")
                   + "\nRec:" + (MsgManager.gRecSize / 1024.0).ToString("#0.00") + "kb"
                   + "\nSend:" + (MsgManager.gSendSize / 1024.0).ToString("#0.00") + "kb"
                   + "\n" + strtest + "\n" + vLocalPostion;
            }
            // Reset even without a label, so each window averages afresh.
            accum = 0.0F;
            frames = 0;
            fLastUpdataTime = Time.time;
        }

    }
}
