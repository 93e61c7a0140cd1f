/*
 * Keeps one TCP connection to the game server and carries length-prefixed protobuf messages over
 * it. SendMessage frames each message into m_lstSendQueue. OnTimer is subscribed to TimerMgr in
 * InitData and polls every tick: it first feeds waiting bytes to a ByteBuffer that hands each
 * complete message to PostMsg as an event, then starts at most one asynchronous send from the
 * queue head. SendSuccessCallBack may run on another thread and reports back only through
 * m_bSendEnd and m_FailedSocket. Sends are ignored until ConnectSuccessCallBack sets m_bActive,
 * and NetDrop resets all connection state.
 */
using AnyPlay;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Text;
using UnityEngine;
using Object = System.Object;

public class tagProtoMsg : tagBaseEvent
{
    public int nMsgLenth; 
    public byte[] msg;
	public tagProtoMsg()
    {

    }

	/// <summary>
	/// Decodes msg with protobuf-net on every call; a null result comes back as default(T).
	/// </summary>
	public T GetMsg<T>()
	{
		MemoryStream t = new MemoryStream(msg);
		if(t != null)
		{
			T tmpData = Serializer.Deserialize<T>(t);
			if(tmpData != null)
			{
				return tmpData;
			}
		}
		
		return default(T);
	}
}

/// <summary>
/// Progress of the one send in flight: DispatchMsg sets m_byBuf and m_iRequireSize and zeroes
/// m_iTransferSize, then SendSuccessCallBack adds each written count until the two sizes meet.
/// </summary>
public class tagBufferInfo
{
    public int m_iTransferSize;
    public int m_iRequireSize;
    public byte[] m_byBuf;
    public tagBufferInfo(){
    }
}

public class MsgManager
{

    private string m_szHostIP = "192.168.54.126";
    private string m_szHostPort = "1234";

    //TCP 连接方式，异步
    private Socket m_Socket;
    private bool m_bActive;
    /// <summary>
    /// True while no send is in flight; DispatchMsg begins a send only when it is set, which keeps
    /// queued buffers going out one at a time and in order.
    /// </summary>
    private bool m_bSendEnd;
    /// <summary>
    /// Written by SendSuccessCallBack when a send fails, then read and cleared by OnTimer; volatile
    /// so that write is seen there.
    /// </summary>
    private volatile Socket m_FailedSocket;

    // 网络接收缓存
    private ByteBuffer<MsgId.eMsgType> m_RecvBuf;

    //send----->
    private int m_iSendMaxLen;

    private DropCallback m_DropProc;
    private class tagMsgQueueData { public System.Enum eMsgID; public byte[] btBuffer; }
    private List<tagMsgQueueData> m_lstSendQueue;

    private tagBufferInfo m_BuffInfo;

    private NetState m_eCurNetState;
    public NetState itfCurNetState
    {
        get { return m_eCurNetState; }
        set { m_eCurNetState = value; }
    }
    public delegate void ConnectCallback(bool ret);
    private ConnectCallback m_ConnectProc;

    public delegate void DropCallback();
    public DropCallback itfDropProc{ set { m_DropProc = value; } }

    public static long gRecSize = 0;
    public static long gSendSize = 0;
    public bool itfActive
    {
        get { return m_bActive; }
        set { m_bActive = value; }
    }

    public string itfHostIP
    {
        get { return m_szHostIP; }
        set { m_szHostIP = value; }
    }

    public string itfHostPort
    {
        get { return m_szHostPort; }
        set { m_szHostPort = value; }
    }

    private bool m_bNeedPopMsgBoxOnDroped;
    public bool itfNeedPopMsgBoxOnDroped
    {
        get
        {
            return m_bNeedPopMsgBoxOnDroped;
        }
        set
        {
            m_bNeedPopMsgBoxOnDroped = value;
        }
    }

    private MsgManager()
    {
    }

    private void NotifyConnectRet(bool ret)
    {
        if (m_ConnectProc != null)
        {
            m_ConnectProc(ret);
        }
    }

    /// <summary>
    /// BeginConnect completion, possibly on another thread. Success sets m_bActive, which unblocks
    /// SendMessage and the timer's polling, and stores the NetState passed from StartNetWork; any
    /// exception reports false instead.
    /// </summary>
    private void ConnectSuccessCallBack(IAsyncResult a)
    {
        try
        {
            if (m_Socket != null)
            {
                m_Socket.EndConnect(a);
                m_bActive = true;

                m_eCurNetState = (NetState)a.AsyncState;

                NotifyConnectRet(true);
            }
            else
                throw new Exception("m_Socket == null");
        }
        catch (Exception)
        {
            NotifyConnectRet(false);
        }
    }

    /// <summary>
    /// BeginSend completion. The async state is the socket the send began on, so completions for a
    /// socket that NetDrop has closed or replaced return early. A short write resumes where it
    /// stopped: a 100-byte buffer with 60 bytes written continues at offset 60 for 40 bytes, and
    /// only a complete write frees the send slot.
    /// </summary>
    private void SendSuccessCallBack(IAsyncResult ar)
    {
        try
        {
            if (ar.AsyncState != m_Socket)
            {
                return;
            }
            if (m_Socket != null)
            {
                m_BuffInfo.m_iTransferSize += m_Socket.EndSend(ar);
                if (m_BuffInfo.m_iTransferSize < m_BuffInfo.m_iRequireSize)
                {
                    int conLen = m_BuffInfo.m_iRequireSize - m_BuffInfo.m_iTransferSize;
                    m_Socket.BeginSend(m_BuffInfo.m_byBuf, m_BuffInfo.m_iTransferSize, conLen, SocketFlags.None, SendSuccessCallBack, m_Socket);
                }
                else
                {
                    m_bSendEnd = true;
                }
            }
            else
            {
                throw new Exception("m_Socket == null");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Send Msg Failed : " + e.ToString());
            // Dropping is left to OnTimer, which compares this socket with the current one before
            // acting.
            m_FailedSocket = ar.AsyncState as Socket;
        }
    }

    /// <summary>
    /// Drops any earlier connection without the disconnect box, resolves ip, takes its first IPv4
    /// address and begins an asynchronous connect to port. Failures up to BeginConnect report false
    /// through conn_call_back at once; success and state arrive later through
    /// ConnectSuccessCallBack.
    /// </summary>
    public void StartNetWork(string ip, string port, ConnectCallback conn_call_back = null, NetState state = default(NetState))
    {
        StopNetWork();

        m_RecvBuf = new ByteBuffer<MsgId.eMsgType>();
        if (m_RecvBuf != null)
        {
            m_RecvBuf.SetPostFuc(PostMsg);
        }

        m_ConnectProc = conn_call_back;
        m_szHostIP = ip;
        m_szHostPort = port;


        if (m_Socket == null)
        {
            m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        if (m_Socket == null)
        {
            NotifyConnectRet(false);
            return;
        }

        IPAddress[] arrIPAdresses = null;

        try
        {
            arrIPAdresses = Dns.GetHostAddresses(m_szHostIP);

            if (arrIPAdresses == null || arrIPAdresses.Length == 0)
            {
                NotifyConnectRet(false);
                return;
            }
        }
        catch (Exception)
        {
            NotifyConnectRet(false);
            return;
        }

        IPEndPoint endPoint = null;
        // The socket was created for InterNetwork, so only an IPv4 address can be used; the first
        // one found wins.
        for (int i = 0; i != arrIPAdresses.Length; ++i)
        {
            if (arrIPAdresses[i].AddressFamily ==
                                System.Net.Sockets.AddressFamily.InterNetwork)
            {
                endPoint = new IPEndPoint(
                   arrIPAdresses[i], int.Parse(m_szHostPort));
                break;
            }
        }

        if (endPoint == null)
        {
            NotifyConnectRet(false);
            return;
        }

        try
        {
            m_Socket.BeginConnect(endPoint, ConnectSuccessCallBack, state);

            Debug.Log("BeginConnect : " + endPoint.ToString());
        }
        catch (Exception)
        {
            NotifyConnectRet(false);
        }
    }

    private void StopNetWork()
    {
        // Frees the send slot for the next connection and drops without queuing the disconnect
        // box.
        m_bSendEnd = true;
        NetDrop("主动断开socket--->",false);
    }

    /// <summary>
    /// Starts writing the oldest queued buffer once the previous one is fully sent. The entry
    /// leaves the queue and is added to gSendSize when BeginSend is issued, not when the write
    /// completes.
    /// </summary>
    private void DispatchMsg()
    {
        if (!m_bActive) return;
        if (m_Socket != null && m_Socket.Connected)
        {
            if (m_bSendEnd)
            {
                try
                {
                    if (m_lstSendQueue.Count > 0)
                    {
                        m_bSendEnd = false;
                        m_BuffInfo.m_iRequireSize = m_lstSendQueue[0].btBuffer.Length;
                        m_BuffInfo.m_iTransferSize = 0;
                        m_BuffInfo.m_byBuf = m_lstSendQueue[0].btBuffer;
                        m_Socket.BeginSend(m_BuffInfo.m_byBuf, 0, m_BuffInfo.m_iRequireSize, SocketFlags.None, SendSuccessCallBack, m_Socket);
                        System.Enum eMsgID = m_lstSendQueue[0].eMsgID;
                        // Sends with ids outside this list call ReMsgPanel.GetSingel(); PostMsg
                        // calls ReMsgPanel.Release() for received ids outside its own list.
                        if(!eMsgID.Equals(MsgId.eMsgType.C2S_PING) &&
							!eMsgID.Equals(MsgId.eMsgType.C2S_Player_TalkText)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Player_TalkLink)
                           && !eMsgID.Equals(MsgId.eMsgType.C2S_Friend_Req)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Region_KillMonster)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Demon_RequestData)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Defense_RequestData)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_PVP_SportJoinTickBuy)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Guild_ExitActivity)
							&& !eMsgID.Equals(MsgId.eMsgType.C2S_Defense_OpenFight))
						{
							ReMsgPanel.GetSingel();
						}
                        gSendSize += m_BuffInfo.m_iRequireSize;
                        m_lstSendQueue.RemoveAt(0);

                        LogManager.Log("Send Msg : Id=" + eMsgID.ToString() + "  Null Data--->");
                    }
                }
                catch (Exception ee)
                {
                    Debug.LogWarning("DispatchMsg Failed : " + ee.ToString());
                    NetDrop("通信断开清理---->");
                }
            }
        }
        else
        {
            Debug.LogWarning("DispatchMsg--->m_Socket---》" + m_Socket + "     m_Socket.Connected-->" + m_Socket.Connected + "   m_bActive---》" + m_bActive);
        }
    }

    public void SendMessage(System.Enum sendId)
    {
        if (!m_bActive || !m_Socket.Connected) return;
        FillMsgQueue(sendId, 0, null);
    }

    /// <summary>
    /// Frame layout, in BitConverter's machine byte order: a 4-byte body length, then the id
    /// widened to a 4-byte int, then the body. For id 300 and a 10-byte body the buffer is 18
    /// bytes: 10 in bytes 0-3, 300 in bytes 4-7, and the body in bytes 8-17. The id must convert to
    /// ushort, and content_len must not exceed data's length.
    /// </summary>
    void FillMsgQueue(System.Enum send_id, int content_len, byte[] data)
    {
        int nMsgId = (ushort)Convert.ChangeType(send_id, typeof(ushort));
        byte[] head_bytes = System.BitConverter.GetBytes(nMsgId);
        byte[] content_len_bytes = System.BitConverter.GetBytes(content_len);

        MsgManager.tagMsgQueueData msg_queue_data = new MsgManager.tagMsgQueueData();
        msg_queue_data.eMsgID = send_id;
        msg_queue_data.btBuffer = new byte[head_bytes.Length + content_len_bytes.Length + content_len];

        int append_len = 0;

        System.Array.Copy(content_len_bytes, 0, msg_queue_data.btBuffer, append_len, content_len_bytes.Length);
        append_len += content_len_bytes.Length;

        System.Array.Copy(head_bytes, 0, msg_queue_data.btBuffer, append_len, head_bytes.Length);
        append_len += head_bytes.Length;

        if (data != null)
        {
            System.Array.Copy(data, 0, msg_queue_data.btBuffer, append_len, content_len);
        }
        append_len += content_len;



        m_lstSendQueue.Add(msg_queue_data);
    }

    /// <summary>
    /// Serializes data with protobuf-net and queues it; null data is logged and skipped, and a body
    /// over m_iSendMaxLen throws rather than being queued.
    /// </summary>
    public void SendMessage<T>(System.Enum sendId,T data)
    {
        if (!m_bActive || !m_Socket.Connected) return;


        MemoryStream ts = new MemoryStream();
        if(data != null)
            Serializer.Serialize(ts, data);
        else
        {
            Debug.LogError("SendMessage data == NULL!");
            return;
        }
        int data_len = (int)ts.Length;
        if (ts.Length > m_iSendMaxLen)
        {
            throw new Exception(this.GetType() + ", send, data overflow:" + data_len + ", " + this);
        }
        // GetBuffer may be longer than the stream's content, so the stream length bounds the copy.
        FillMsgQueue(sendId, (int)ts.Length, ts.GetBuffer());
        Debug.Log("Send Msg : Id=" + sendId.ToString() + "  Data=" + data.ToString());
    }

    #region singleton
    private static MsgManager g_Mgr = null;
    /// <summary>
    /// Creates the instance on first use; InitData subscribes OnTimer, so polling starts with that
    /// first request.
    /// </summary>
    public static MsgManager GetSingel()
    {
        if (g_Mgr == null)
        {
            g_Mgr = new MsgManager();
            g_Mgr.InitData();
        }
        return g_Mgr;
    }

    public static bool IsExits()
    {
        return g_Mgr != null;
    }
    #endregion
    void InitData()
    {
        m_BuffInfo = new tagBufferInfo();
        m_lstSendQueue = new List<tagMsgQueueData>();
        m_iSendMaxLen = 524288;
        m_bActive = false;
        m_eCurNetState = NetState.Drop;

        TimerMgr.GetSingel().SubscribeTimer(0, OnTimer);
    }

    private void OnDropedBtnOKClick(tagBaseEvent baseEvent)
    {
        GameMainObj.GetSingel().RestToLogin();
    }

    /// <summary>
    /// Per-tick driver: shows the disconnect box once per drop and handles a failed send. Then,
    /// while active, it drops a socket that is no longer connected, or else receives before
    /// dispatching.
    /// </summary>
    private void OnTimer()
    {
        if (m_bNeedPopMsgBoxOnDroped)
        {
            MessageBoxPanel.GetSingel().Pop("您的网络不通畅，请重新连接。", eMessageBoxStly.YES, OnDropedBtnOKClick, null, null, "*<28129>*", "*<28039>*");
            m_bNeedPopMsgBoxOnDroped = false;
        }

        // A failed send drops the connection only while its socket is still the current one.
        Socket failed = m_FailedSocket;
        m_FailedSocket = null;
        if (failed != null && failed == m_Socket)
        {
            NetDrop("通信断开清理---->");
        }

        if (!m_bActive)
        {
            return;
        }

        if (m_Socket != null && !m_Socket.Connected)
        {
            NetDrop("通信断开清理---->");
            return;
        }

        RecvData();
        DispatchMsg();
    }

    /// <summary>
    /// Resets the manager to a dropped state: closes the socket, discards queued sends and the
    /// receive buffer, and sets whether the next OnTimer shows the disconnect box. With no socket
    /// it still resets the state and the queue.
    /// </summary>
    public void NetDrop(string desc = "通信断开清理---->" , bool bDroped = true)
    {
        Debug.LogWarning(desc);
        m_eCurNetState = NetState.Drop;
        m_bActive = false;

        if (m_Socket != null)
        {
            if (m_Socket.Connected)
            {
                m_Socket.Shutdown(SocketShutdown.Both);
            }
            m_Socket.Close();
        }

        m_BuffInfo.m_byBuf = null;

        if (m_lstSendQueue != null)
            m_lstSendQueue.Clear();

        m_Socket = null;
        m_RecvBuf = null;

        m_bNeedPopMsgBoxOnDroped = bDroped;
    }

    /// <summary>
    /// Reads only when Available reports waiting bytes; ReadMsg calls PostMsg for each complete
    /// message, and a read exception drops the connection.
    /// </summary>
    private void RecvData()
    {
        if (!m_bActive)
            return;

        if (m_Socket != null && m_Socket.Connected && m_RecvBuf != null)
        {
            if (m_Socket.Available > 0)
            {
                gRecSize += m_Socket.Available;
                try
                {
                    m_RecvBuf.ReadMsg(m_Socket);
                }
                catch (Exception e)
                {
                    Debug.LogError("RecvData Failed : " + e.ToString());
                    NetDrop("通信断开清理---->");
                }
            }
        }
        else
        {
            Debug.LogWarning("RecvData---->m_Socket---》" + m_Socket + "     m_Socket.Connected-->" + m_Socket.Connected + "   m_bActive---》" + m_bActive);
        }
    }

    //=======================================================//
    private void PostMsg(System.Enum eMsgID, byte[] btMsg)
    {
        if (btMsg != null)
        {
            tagProtoMsg tmpEvent = new tagProtoMsg();
			tmpEvent.nMsgLenth = btMsg.Length;
			tmpEvent.msg = btMsg;

            LogManager.Log("Rec Msg : Id= " + eMsgID.ToString() + "     Lenth=" + btMsg.Length.ToString());
			if(!eMsgID.Equals(MsgId.eMsgType.S2C_Ranking_Reset) &&
			   	!eMsgID.Equals(MsgId.eMsgType.S2C_Player_TalkText) 
				&& !eMsgID.Equals(MsgId.eMsgType.S2C_Player_TalkLink)
			   && !eMsgID.Equals(MsgId.eMsgType.S2C_Friend_Req) 
				&& !eMsgID.Equals(MsgId.eMsgType.S2C_Region_KillMonster) 
				&& !eMsgID.Equals(MsgId.eMsgType.S2C_PING)
				&& !eMsgID.Equals(MsgId.eMsgType.S2C_Demon_AnswerData) 
				&& !eMsgID.Equals(MsgId.eMsgType.S2C_Defense_AnswerData))
			{
				ReMsgPanel.Release();
			}
			EventServerMgr.GetSingel().FireEvent(eMsgID, tmpEvent);
        }
    }

    /// <summary>
    /// Final shutdown: detaches the connect callback and timer, runs the drop callback, drops the
    /// connection and clears the singleton, so the next GetSingel builds and subscribes a new
    /// instance.
    /// </summary>
    public void Destory()
    {
        m_ConnectProc = null;
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimer);
        }
        if(m_DropProc != null)
        {
            m_DropProc(); 
        }
        NetDrop("销毁Msgmanager结束网络通信");
        g_Mgr = null;
    }
}
