// Stand-in for the game's login and game server: listens for clients and dispatches their requests to the handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace GameServer
{
    using MsgId;

    /// <summary>Marks a handler: void M(Session s, TRequest msg) or void M(Session s) for an empty request.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HandlesAttribute : Attribute
    {
        public readonly eMsgType Id;
        public HandlesAttribute(eMsgType id) { Id = id; }
    }

    /// <summary>
    /// The login server and the game server on one port. Start(port) (0 = any free port) returns
    /// the bound port; Stop() closes it and every connection. Handlers run one at a time under
    /// World.Sync.
    /// </summary>
    public sealed partial class Server
    {
        public const int DefaultPort = 18110;

        sealed class Handler
        {
            public MethodInfo Method;
            public Type RequestType;
        }

        readonly Dictionary<int, Handler> m_handlers = new Dictionary<int, Handler>();
        readonly List<Session> m_sessions = new List<Session>();
        /// <summary>Connections that entered while the game was full, in order.</summary>
        readonly List<Session> m_queue = new List<Session>();
        TcpListener m_listener;
        Thread m_acceptThread;

        public World World { get; private set; }
        public int Port { get; private set; }
        /// <summary>Where the server writes what it does; null for silence.</summary>
        public Action<string> Log = Console.WriteLine;
        /// <summary>Also log every frame sent and received.</summary>
        public bool Verbose;

        public Server() : this(new World()) { }

        public Server(World world)
        {
            World = world;
            foreach (MethodInfo mi in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                HandlesAttribute at = mi.GetCustomAttribute<HandlesAttribute>();
                if (at == null)
                    continue;
                ParameterInfo[] ps = mi.GetParameters();
                m_handlers[(int)at.Id] = new Handler { Method = mi, RequestType = ps.Length > 1 ? ps[1].ParameterType : null };
            }
        }

        public int Start(int port = DefaultPort)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Accept" };
            m_acceptThread.Start();
            Info("listening on 127.0.0.1:" + Port);
            return Port;
        }

        public void Stop()
        {
            if (m_listener == null)
                return;
            try { m_listener.Stop(); } catch (Exception) { }
            m_listener = null;
            List<Session> all;
            lock (World.Sync)
                all = new List<Session>(m_sessions);
            foreach (Session s in all)
                s.Close();
            if (m_acceptThread != null)
                m_acceptThread.Join(2000);
            Info("stopped");
        }

        void AcceptLoop()
        {
            TcpListener listener = m_listener;
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Session s = new Session(this, client);
                lock (World.Sync)
                    m_sessions.Add(s);
                Info("connection from " + s.Remote);
                new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "GameServer.Session" }.Start();
            }
        }

        void ReadLoop(Session s)
        {
            int id;
            byte[] body;
            while (s.ReadFrame(out id, out body))
            {
                Trace("<- " + (eMsgType)id + " (" + body.Length + " bytes) from " + s.Remote);
                lock (World.Sync)
                    Dispatch(s, id, body);
            }
            s.Close();
            lock (World.Sync)
                OnClosed(s);
            Info("connection from " + s.Remote + " closed");
        }

        void Dispatch(Session s, int id, byte[] body)
        {
            Handler h;
            if (!m_handlers.TryGetValue(id, out h))
            {
                Info("no handler for " + (eMsgType)id);
                return;
            }
            try
            {
                object[] args;
                if (h.RequestType == null)
                    args = new object[] { s };
                else
                    args = new object[] { s, ProtoBuf.Serializer.NonGeneric.Deserialize(h.RequestType, new MemoryStream(body)) };
                h.Method.Invoke(this, args);
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Info("handler for " + (eMsgType)id + " failed: " + inner);
            }
        }

        void OnClosed(Session s)
        {
            m_sessions.Remove(s);
            int queued = m_queue.IndexOf(s);
            if (queued >= 0)
            {
                m_queue.RemoveAt(queued);
                SendQueuePositions();
            }
            if (s.Player != null && s.Player.Session == s)
            {
                s.Player.Session = null;
                TellFriendsOnline(s.Player, false);
            }
            s.Player = null;
            if (s.Admitted)
            {
                s.Admitted = false;
                AdmitQueued();
            }
        }

        int AdmittedCount()
        {
            int n = 0;
            foreach (Session s in m_sessions)
                if (s.Admitted && !s.Closed)
                    ++n;
            return n;
        }

        /// <summary>Lets waiting connections in while there is room, and tells the rest their places.</summary>
        void AdmitQueued()
        {
            bool changed = false;
            while (m_queue.Count > 0 && AdmittedCount() < World.Setup.MaxOnline)
            {
                Session next = m_queue[0];
                m_queue.RemoveAt(0);
                changed = true;
                if (!next.Closed)
                    Admit(next);
            }
            if (changed)
                SendQueuePositions();
        }

        void SendQueuePositions()
        {
            for (int i = 0; i < m_queue.Count; ++i)
                m_queue[i].Send(eMsgType.S2C_LOGIN_QueueNum, new GameMsg.MsgS2C_LOGIN_QueueNum { login_queuenum = (uint)(i + 1) });
        }

        /// <summary>Changes how many roles may play at once; waiting connections come in when it grows.</summary>
        public void SetMaxOnline(int max)
        {
            lock (World.Sync)
            {
                World.Setup.MaxOnline = max;
                AdmitQueued();
            }
        }

        /// <summary>Sends a message to a role that is online; false when it is not.</summary>
        public bool Push(PlayerState p, eMsgType id, object msg = null)
        {
            lock (World.Sync)
            {
                if (p == null || p.Session == null)
                    return false;
                p.Session.Send(id, msg);
                return true;
            }
        }

        /// <summary>S2C_Error_ID to an online role (the client shows language row 1000000 + code).</summary>
        public bool PushError(PlayerState p, eGameResult code)
        {
            return Push(p, eMsgType.S2C_Error_ID, new LoginMsg.MsgS2C_Error_ID { errid = (int)code });
        }

        /// <summary>S2C_Error_Str to an online role.</summary>
        public bool PushErrorStr(PlayerState p, string text)
        {
            return Push(p, eMsgType.S2C_Error_Str, new LoginMsg.MsgS2C_Error_Str { errstr = text });
        }

        void Info(string text)
        {
            Action<string> log = Log;
            if (log != null)
                log("[GameServer] " + text);
        }

        internal void Trace(string text)
        {
            if (Verbose)
                Info(text);
        }
    }
}
