using UnityEngine;
using AnyPlay;

/// <summary>
/// The battle panel of the activity maps (boss, guild, hero, demon, defense): one countdown that
/// runs a callback when it ends, the kill/wave/combo/door counters, and the pass, fail and clear
/// choices. A choice is answered by the panel's buttons: OnContinue passes true, OnExit false.
/// Labels filled when the view has them: LabelCountDown, LabelKill, LabelCombo, LabelComboTip,
/// LabelWave, LabelLevel, LabelDamage, LabelDoorLife.
/// </summary>
public class ActivityBattlePanel : BasePanel
{
    public delegate void CallBack();
    public delegate void ChooseCallBack(bool ret);

    public enum ActivityType
    {
        Demon,
        Defense,
    }

    public bool m_bPassLevel = false;
    public bool m_bFail = false;

    private float m_fCountDown = 0f;
    private bool m_bCountDown = false;
    private CallBack m_CountDownEnd = null;
    private ChooseCallBack m_Choose = null;
    private CallBack m_Refresh = null;
    private int m_iDoorLife = 0;
    private bool m_bCanRefresh = false;

    // The wait (seconds) of a revive and of the clear screen: the ten seconds the maps give the
    // fail screen.
    const float g_fWaitTimes = 10f;

    void Update()
    {
        if (!m_bCountDown)
            return;

        m_fCountDown -= Time.deltaTime;
        if (m_fCountDown <= 0f)
        {
            m_fCountDown = 0f;
            m_bCountDown = false;
            SetLabel("LabelCountDown", "0");
            CallBack end = m_CountDownEnd;
            m_CountDownEnd = null;
            m_Choose = null;
            if (end != null)
                end();
            return;
        }
        SetLabel("LabelCountDown", Mathf.CeilToInt(m_fCountDown).ToString());
    }

    private void SetLabel(string strName, string strText)
    {
        UILabel lbl = GuiManager.GetComponentOnParent<UILabel>(gameObject, strName);
        if (lbl != null)
            lbl.text = strText;
    }

    private void BeginCountDown(float fTimes, CallBack end)
    {
        m_fCountDown = fTimes;
        m_CountDownEnd = end;
        m_bCountDown = true;
        SetLabel("LabelCountDown", Mathf.CeilToInt(fTimes).ToString());
    }

    public void StopCountDown()
    {
        m_bCountDown = false;
        m_CountDownEnd = null;
    }

    // 按钮：继续 / 退出
    public void OnContinue()
    {
        Choose(true);
    }

    public void OnExit()
    {
        Choose(false);
    }

    private void Choose(bool ret)
    {
        ChooseCallBack choose = m_Choose;
        if (choose == null)
            return;
        m_Choose = null;
        StopCountDown();
        choose(ret);
    }

    //----------------------- boss / 公会 -----------------------
    public void BeginBoss()
    {
        m_bPassLevel = false;
        m_bFail = false;
    }

    public void BeginGuild()
    {
        m_bPassLevel = false;
        m_bFail = false;
    }

    public void BossReadyQuit(float fTimes, CallBack quit)
    {
        BeginCountDown(fTimes, quit);
    }

    //----------------------- 英雄 -----------------------
    public void BeginHero(float fTimes, CallBack begin)
    {
        m_bPassLevel = false;
        m_bFail = false;
        HeroCumulative(0);
        BeginCountDown(fTimes, begin);
    }

    public void HeroCumulative(int nDamage)
    {
        SetLabel("LabelDamage", nDamage.ToString());
    }

    public void HeroReadyQuit(float fTimes, int nDamage, CallBack quit)
    {
        HeroCumulative(nDamage);
        BeginCountDown(fTimes, quit);
    }

    //----------------------- 恶魔 -----------------------
    public void BeginDemon(int nSeconds, int nLevel, int nKill, CallBack end, ActivityType type)
    {
        m_bPassLevel = false;
        m_bFail = false;
        SetLabel("LabelLevel", nLevel.ToString());
        SetKill(nKill);
        BeginCountDown(nSeconds, end);
    }

    public void SetKill(int nKill)
    {
        SetLabel("LabelKill", nKill.ToString());
    }

    //----------------------- 防守 -----------------------
    public void BeginDefense(int nDoorLife, int nKill, int nWave, int nCombo, CallBack refresh, ActivityType type, Monster door)
    {
        m_bPassLevel = false;
        m_bFail = false;
        m_iDoorLife = nDoorLife;
        m_Refresh = refresh;
        SetLabel("LabelDoorLife", m_iDoorLife.ToString());
        UpdateDefenseTxt(nWave, nKill, nCombo, true);
    }

    public void SetKill(int nKill, int nCombo, string strComboTip)
    {
        SetKill(nKill);
        SetLabel("LabelCombo", nCombo.ToString());
        SetLabel("LabelComboTip", strComboTip);
    }

    public void SetWavNum(int nWave)
    {
        SetLabel("LabelWave", nWave.ToString());
    }

    /// <summary>
    /// Takes nVal off the door's life and returns what is left (not below 0).
    /// </summary>
    public int UpdateDoorLife(int nVal)
    {
        m_iDoorLife = Mathf.Max(0, m_iDoorLife - nVal);
        SetLabel("LabelDoorLife", m_iDoorLife.ToString());
        return m_iDoorLife;
    }

    /// <summary>
    /// Shows the counters; can says whether the next wave may be asked for (OnRefresh).
    /// </summary>
    public void UpdateDefenseTxt(int nWave, int nKill, int nCombo, bool can)
    {
        SetWavNum(nWave);
        SetKill(nKill);
        SetLabel("LabelCombo", nCombo.ToString());
        m_bCanRefresh = can;
    }
    // 按钮：刷新下一波
    public void OnRefresh()
    {
        if (m_bCanRefresh && m_Refresh != null)
        {
            m_bCanRefresh = false;
            m_Refresh();
        }
    }

    /// <summary>
    /// The main player died: the revive runs when the wait ends.
    /// </summary>
    public void ResurgeMainPlayer(CallBack resurge)
    {
        BeginCountDown(g_fWaitTimes, resurge);
    }

    //----------------------- 过关 / 失败 / 通关 -----------------------
    public void PassLevel(ChooseCallBack next)
    {
        m_bPassLevel = true;
        m_Choose = delegate(bool ret)
        {
            m_bPassLevel = false;
            next(ret);
        };
    }

    public void FailLevel(int nLevel, int nSeconds, CallBack timeout, ChooseCallBack exit)
    {
        m_bFail = true;
        SetLabel("LabelLevel", nLevel.ToString());
        BeginCountDown(nSeconds, timeout);
        m_Choose = exit;
    }

    public void ThroughBarrier(CallBack countDown, ChooseCallBack exit)
    {
        m_bPassLevel = true;
        BeginCountDown(g_fWaitTimes, countDown);
        m_Choose = exit;
    }
}
