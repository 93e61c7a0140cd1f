/*
 * Forwards three add-button clicks to GuiManager.OnPlayerPropertyAddBtnClick with the assigned
 * m_objBasePanel. Gold and active both pass 1, and diamond passes 8.
 */
using UnityEngine;


public class PlayerPropertyAdd : MonoBehaviour
{
    public GameObject m_objBasePanel;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnAddGoldClick()
    {
        GuiManager.OnPlayerPropertyAddBtnClick(m_objBasePanel, 1);
    }

    public void OnAddActiveClick()
    {
        GuiManager.OnPlayerPropertyAddBtnClick(m_objBasePanel, 1);
    }

    public void OnAddDiamondClick()
    {
        GuiManager.OnPlayerPropertyAddBtnClick(m_objBasePanel, 8);
    }



}
