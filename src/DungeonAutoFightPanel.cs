/// <summary>
/// Toggles the main player's auto-fight: AutoFight flips m_bAuto and copies it to the player AI
/// system's itfAuto, and Start clears the flag and shows "自动".
/// </summary>
public class DungeonAutoFightPanel : BasePanel 
{
    public override void OnInit()
    {
        base.OnInit();

        // 不需要初始化特效
        itfNeedInitEff = false;
    }

    public UILabel	m_Desc	=	null;
    public bool		m_bAuto;
    
    public void	AutoFight()
    {
        if(null != Global.GetSingel().itfMianPlayer)
        {  	
            if(null != m_Desc)
            {
                // The label text is chosen from the flag's value before the flip below.
                m_Desc.text = m_bAuto	?	"自动"	:	"取消自动";
            }
            
            PlayerAISys	playerAI = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem( eEntitySys.E_ES_PLAYER_AI ) as PlayerAISys;
            if(null != playerAI)
            {
                // The flag changes only when the player AI system is found.
                m_bAuto	=	!m_bAuto;
                playerAI.itfAuto	=	m_bAuto;
            }
            
	    }   
    }
    
	// Use this for initialization
	void Start () 
	{
	    m_bAuto	=	false;
	    if(null != m_Desc)
	    {
	    	m_Desc.text = "自动";
	    }	    
	}
}
