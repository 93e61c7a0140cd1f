/*
 * Moves a camera along a path for an NPC and, when the move ends, sets the main panel and that
 * NPC's dialog panel.
 */
using AnyPlay;
using UnityEngine;

public class NPCCameraCallBack : MonoBehaviour
{
    CurveMotion curve = null;

    public bool m_bRuning = false;
    bool m_bReverse = false;

    MapNPC m_NPC = null;
    /// <summary>
    /// Ignored while a move runs; the CurveMotion component is added once and reused for later
    /// moves.
    /// </summary>
    public void SetParams(MapNPC npc, Vector3[] path, float speed, Vector3 look, bool reverse)
    {
        if (!m_bRuning)
        {
            m_NPC = npc;
            m_bReverse = reverse;
            if (curve == null)
            {
                curve = gameObject.AddComponent<CurveMotion>();
            }
            curve.Begin(m_bReverse, path, look, speed, MoventCallBack);
            m_bRuning = true;
        }
    }


    void OnDestroy()
    {
        if(curve != null){
            Destroy(curve);
            curve = null;
        }
    }
    /// <summary>
    /// Passes m_bReverse to the main panel and its negation to the dialog panel, so the two are set
    /// opposite ways, and hands the NPC to the dialog.
    /// </summary>
    public void MoventCallBack()
    {
        m_bRuning = false;
        GuiManager.GetSingel().ShowPanelObj("MainPanel", m_bReverse);
        GameObject tmpObj = GuiManager.GetSingel().ShowPanelObj("NPCDialogPanel", !m_bReverse);
        if(tmpObj != null){
            NPCDialogPanel tmpPanel = tmpObj.GetComponent<NPCDialogPanel>();

            if(tmpPanel != null){
                tmpPanel.SetParams(m_NPC);
            }
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
