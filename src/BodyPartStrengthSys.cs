/*
 * Holds the body slot chosen for strengthening and sends the bless or strengthen request for it;
 * every lifecycle override is empty. A caller sets itfStrengthPos first, then calls
 * SendEquuip_PosMsg with the cost type.
 */
using System;
using UnityEngine;
using AnyPlay;
using GameMsg;
using GameDef;


//部位强化系统
public class BodyPartStrengthSys : BaseSystem
{
	//强化位置
	int m_nStrengthPos;
	public int itfStrengthPos
	{
		set{m_nStrengthPos = value;}
		get{return m_nStrengthPos;}
	}
	
	public override bool InitData( Enum eSysType, Entity entity)
	{
		//先调用初始化函数
		base.InitData(eSysType,entity);		
		
		return true;
	}
	
	public override void BackInit()
	{		
	}
	
	public override void OnEntityDead()
	{
	}
	
	public override void Destory()
	{
	}
	
	public override void OnReConnection() 
	{
	}
	
	//这个是每帧都需要调的接口，可以影响Player等或者系统的毎帧调用
	public override void PerOnTimer()
	{		
	}
	
	public override void OnTimer()
	{
	}
	
	public override void BackOnTimer()
	{		
	}

	public override void PerChangeMap()
	{
	}

	public override void BackChangeMap()
	{
	}

    //发送部位祝福或强化消息
    public void SendEquuip_PosMsg(int nCostType)
    {
        GameMsg.MsgC2S_EquipPart_Bless msg = new GameMsg.MsgC2S_EquipPart_Bless();
        // The slot is read from itfStrengthPos when the message is built, so it must be set
        // beforehand; both values are sent as uint.
        msg.equippos = (uint)itfStrengthPos;//强化的部位
        msg.costtype = (uint)nCostType;//消耗类型(1：金币，2元宝)
        MsgManager.GetSingel().SendMessage<MsgC2S_EquipPart_Bless>(MsgId.eMsgType.C2S_EquipPart_Bless, msg);
    }
}
