// Stand-in for the game's login and game server: one client connection and the client's framing.
using System;
using System.IO;
using System.Net.Sockets;

namespace GameServer
{
    using MsgId;

    /// <summary>
    /// One client connection. Frames are the client's (MsgManager.FillMsgQueue / AnyPlay.ByteBuffer):
    /// a 4-byte body length (the body only), a 4-byte message id, then the protobuf body, both
    /// numbers in BitConverter's machine byte order.
    /// </summary>
    public sealed class Session
    {
        readonly Server m_server;
        readonly TcpClient m_client;
        readonly NetworkStream m_stream;
        readonly object m_sendLock = new object();

        /// <summary>The signed-in account (login: after Visitor/CDKey; game: after EnterGame).</summary>
        public Account Account;
        /// <summary>The game server this connection entered (after EnterGame).</summary>
        public int GameId;
        /// <summary>Let into the game (not waiting in the queue).</summary>
        public bool Admitted;
        /// <summary>The role being played; null before PlayerData or while creating one.</summary>
        public PlayerState Player;
        public bool Closed { get; private set; }

        internal Session(Server server, TcpClient client)
        {
            m_server = server;
            m_client = client;
            m_client.NoDelay = true;
            m_stream = client.GetStream();
            Remote = client.Client.RemoteEndPoint.ToString();
        }

        public string Remote { get; private set; }

        /// <summary>Reads one frame; false when the connection ended.</summary>
        internal bool ReadFrame(out int id, out byte[] body)
        {
            id = 0;
            body = null;
            byte[] head = new byte[8];
            if (!ReadExact(head, 8))
                return false;
            int len = BitConverter.ToInt32(head, 0);
            id = BitConverter.ToInt32(head, 4);
            if (len < 0)
                return false;
            body = new byte[len];
            return ReadExact(body, len);
        }

        bool ReadExact(byte[] buf, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n;
                try { n = m_stream.Read(buf, got, len - got); }
                catch (Exception) { return false; }
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        /// <summary>Sends a message; a null body is an empty one (as the client's SendMessage(id)).</summary>
        public void Send(eMsgType id, object body = null)
        {
            byte[] data = new byte[0];
            if (body != null)
            {
                MemoryStream ms = new MemoryStream();
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
                data = ms.ToArray();
            }
            byte[] frame = new byte[8 + data.Length];
            Array.Copy(BitConverter.GetBytes(data.Length), 0, frame, 0, 4);
            Array.Copy(BitConverter.GetBytes((int)id), 0, frame, 4, 4);
            Array.Copy(data, 0, frame, 8, data.Length);
            lock (m_sendLock)
            {
                if (Closed)
                    return;
                try
                {
                    m_stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    Close();
                    return;
                }
            }
            m_server.Trace("-> " + id + " (" + data.Length + " bytes) to " + Remote);
        }

        public void SendError(eGameResult code)
        {
            Send(eMsgType.S2C_Error_ID, new LoginMsg.MsgS2C_Error_ID { errid = (int)code });
        }

        public void SendErrorStr(string text)
        {
            Send(eMsgType.S2C_Error_Str, new LoginMsg.MsgS2C_Error_Str { errstr = text });
        }

        public void Close()
        {
            lock (m_sendLock)
            {
                if (Closed)
                    return;
                Closed = true;
            }
            try { m_client.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            try { m_client.Close(); } catch (Exception) { }
        }
    }
}
