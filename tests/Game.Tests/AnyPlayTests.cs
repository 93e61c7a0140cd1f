/*
 * Unit checks for four AnyPlay pieces the game relies on: the tab-separated table loader and its
 * typed row readers, the event manager's subscribe and fire rules, the timer manager's per-update
 * and interval callbacks, and the byte buffer that cuts a socket stream into framed messages. The
 * event and timer fixtures call GameClient.Stop() and then destroy any existing singleton before
 * each test, so no handler from an earlier test is still subscribed. The framing test runs a real
 * loopback socket pair and feeds the buffer in uneven chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AnyPlay;
using Xunit;

namespace Game.Tests
{
    /// <summary>A column enum as the game declares one: the first member is the key column.</summary>
    public enum eAnyPlayTestColumn : byte { Index, Name, Speed, Effect, Unused }

    /// <summary>A second event enum, to show ids of different enums never meet.</summary>
    public enum eAnyPlayTestEvent { E_FIRST = 12 }

    /// <summary>
    /// Loader and row checks against a table file written at run time, with columns deliberately
    /// out of enum order.
    /// </summary>
    public class AnyPlayTableTests
    {
        /// <summary>
        /// The header lists Index, Name, Effect, Speed, NotAColumn, so column order differs from
        /// the enum, one header matches no member, and Unused has no column at all. The last line
        /// is blank.
        /// </summary>
        [Fact]
        public void TableRowsAreReadByColumnNameAndLookedUpByKey()
        {
            // As DataManager does: "Data/<name>.txt" through Resources, the first member as key.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "Data");
            // The file is written under Resources/Data beside the test binaries, which is where
            // the relative path "Data/AnyPlayTestTable.txt" given to LoadProperty must resolve.
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "AnyPlayTestTable.txt"),
                "Index\tName\tEffect\tSpeed\tNotAColumn\r\n" +
                "3\tWolf\tfire&Bip01\t3.5\tx\r\n" +
                "1\tBat\t0\t12\t\r\n" +
                "\r\n");

            // Index is passed as the key column, so each row is stored under its first-field
            // number.
            PropertyLoader<eAnyPlayTestColumn> loader = new PropertyLoader<eAnyPlayTestColumn>();
            Assert.True(loader.LoadProperty("Data/AnyPlayTestTable.txt", eAnyPlayTestColumn.Index));

            // Keys come out in file order (3, then 1), and the blank trailing line adds no row.
            Assert.Equal(new[] { 3, 1 }, loader.GetDictionary().Keys);
            Assert.Null(loader.GetProperty(2));

            Property<eAnyPlayTestColumn> wolf = loader.GetProperty(3);
            Assert.Equal("Wolf", wolf.ToString(eAnyPlayTestColumn.Name));
            Assert.Equal(3.5f, wolf.ToFloat(eAnyPlayTestColumn.Speed));
            // Speed holds 3.5 for Wolf, and read through the int-indexed overload it comes back as
            // 3, so the fraction is dropped rather than rounded up.
            Assert.Equal(3, wolf.ToInt((int)eAnyPlayTestColumn.Speed));
            Assert.Equal(new[] { "fire", "Bip01" }, wolf.ToMultiString(eAnyPlayTestColumn.Effect, "&"));
            // Unused never appears in the header, so its text reads as empty while its
            // multi-string read gives null rather than an empty array.
            Assert.Equal(string.Empty, wolf.ToString(eAnyPlayTestColumn.Unused));
            Assert.Null(wolf.ToMultiString(eAnyPlayTestColumn.Unused, "&"));

            Property<eAnyPlayTestColumn> bat = loader.GetProperty(1);
            Assert.Equal(12, bat.ToVal<int>(eAnyPlayTestColumn.Speed));
            // Bat's Effect is "0" with no separator, so the split yields the single element "0".
            Assert.Equal(new[] { "0" }, bat.ToMultiString(eAnyPlayTestColumn.Effect, "&"));

            // A fresh loader is used so the earlier successful load cannot affect the false result
            // for a missing file.
            Assert.False(new PropertyLoader<eAnyPlayTestColumn>().LoadProperty("Data/AnyPlayNoSuchTable.txt", eAnyPlayTestColumn.Index));
        }

        /// <summary>
        /// A Property built without a table and filled only through SetVal, as per-item runtime
        /// values are.
        /// </summary>
        [Fact]
        public void DynamicValuesKeepTheirTypeUnderAnyFormOfKey()
        {
            // As ItemManager.SetItemDynPropert does: a value set under a name, read under the member.
            Property<eAnyPlayTestColumn> dyn = new Property<eAnyPlayTestColumn>();
            List<int> gems = new List<int> { 5, 6 };
            // Stored under the column's name as a string, then read below under the enum member,
            // so both key forms must reach the same slot.
            dyn.SetVal<List<int>>("Effect", gems);
            dyn.SetVal<int>(eAnyPlayTestColumn.Speed, 2);

            // Assert.Same requires the very list instance back, not a copy.
            Assert.Same(gems, dyn.ToVal<List<int>>(eAnyPlayTestColumn.Effect));
            Assert.Equal(2, dyn.ToVal<object>(eAnyPlayTestColumn.Speed));
            // The stored int 2 read as the enum gives Speed, because Index=0, Name=1 and Speed=2
            // in eAnyPlayTestColumn.
            Assert.Equal(eAnyPlayTestColumn.Speed, dyn.ToVal<eAnyPlayTestColumn>(eAnyPlayTestColumn.Speed));
            // Name was never set: the object read is null and the int read falls back to 0.
            Assert.Null(dyn.ToVal<object>(eAnyPlayTestColumn.Name));
            Assert.Equal(0, dyn.ToInt(eAnyPlayTestColumn.Name));
        }
    }

    /// <summary>
    /// Event-manager rules: changes to the subscriber list made during a fire, enum-typed ids, and
    /// one-shot handlers.
    /// </summary>
    public class AnyPlayEventTests
    {
        /// <summary>
        /// Calls GameClient.Stop(), destroys any live EventServerMgr, then lets GetSingel create a
        /// fresh one, so each test starts with no subscribers.
        /// </summary>
        private static EventServerMgr NewMgr()
        {
            GameClient.Stop();
            if (EventServerMgr.IsExits())
                EventServerMgr.GetSingel().Destory();
            return EventServerMgr.GetSingel();
        }

        [Fact]
        public void HandlersRemovedDuringAFireAreNotCalledAndAddedOnesWaitForTheNext()
        {
            EventServerMgr mgr = NewMgr();
            List<string> calls = new List<string>();
            // Stored as System.Enum because that is the id type SubscribeEvent, UnSubscribeEvent
            // and IsExit take here.
            System.Enum id = MsgId.eMsgType.S2C_PING;

            tagEventData.CallBackFuntion c = e => calls.Add("C");
            tagEventData.CallBackFuntion d = e => calls.Add("D");
            tagEventData.CallBackFuntion b = null;
            // On each fire, A removes C and adds D unless D is already present. B, below, removes
            // itself. Subscription order is A, B, C.
            tagEventData.CallBackFuntion a = e =>
            {
                calls.Add("A");
                mgr.UnSubscribeEvent(id, c);
                // The IsExit guard keeps the second fire from adding D twice.
                if (!mgr.IsExit(id, d))
                    mgr.SubscribeEvent(id, d);
            };
            b = e => { calls.Add("B"); mgr.UnSubscribeEvent(id, b); };
            mgr.SubscribeEvent(id, a);
            mgr.SubscribeEvent(id, b);
            mgr.SubscribeEvent(id, c);

            tagBaseEvent ev = new tagBaseEvent();
            // First fire: A runs and drops C, so C is skipped. D, added mid-fire, must wait. B
            // runs and removes itself. Result: A, B.
            mgr.FireEvent(id, ev);
            Assert.Equal(new[] { "A", "B" }, calls);
            // FireEvent writes the fired id into the event object it is given.
            Assert.Equal(MsgId.eMsgType.S2C_PING, ev.itfEnumEventId);

            calls.Clear();
            // Second fire: A finds D already present and adds nothing. B and C are gone, so only D
            // follows A.
            mgr.FireEvent(id, new tagBaseEvent());
            Assert.Equal(new[] { "A", "D" }, calls);
        }

        /// <summary>
        /// C2S_PING is subscribed with the once flag set, and E_FIRST belongs to a different enum.
        /// </summary>
        [Fact]
        public void IdsOfDifferentEnumsDoNotMeetAndOnceHandlersRunOnce()
        {
            EventServerMgr mgr = NewMgr();
            int nMsg = 0, nEvent = 0;
            mgr.SubscribeEvent(MsgId.eMsgType.C2S_PING, e => nMsg++, true);
            mgr.SubscribeEvent(eAnyPlayTestEvent.E_FIRST, e => nEvent++);

            mgr.FireEvent(MsgId.eMsgType.C2S_PING, new tagBaseEvent());
            mgr.FireEvent(MsgId.eMsgType.C2S_PING, new tagBaseEvent());
            // Two fires of C2S_PING count once, and the E_FIRST handler is never reached by a
            // MsgId id.
            Assert.Equal(1, nMsg);
            Assert.Equal(0, nEvent);

            // A null event object is accepted and still reaches the handler.
            mgr.FireEvent(eAnyPlayTestEvent.E_FIRST, null);
            Assert.Equal(1, nEvent);

            // After Destory, IsExits reports no instance, which is what NewMgr relies on.
            mgr.Destory();
            Assert.False(EventServerMgr.IsExits());
        }
    }

    /// <summary>
    /// Timer-manager checks using real elapsed time, polled against Unity's realtime clock.
    /// </summary>
    public class AnyPlayTimerTests
    {
        /// <summary>
        /// Same reset pattern as the event tests, applied to the TimerMgr singleton.
        /// </summary>
        private static TimerMgr NewMgr()
        {
            GameClient.Stop();
            if (TimerMgr.IsExits())
                TimerMgr.GetSingel().Destory();
            return TimerMgr.GetSingel();
        }

        /// <summary>
        /// Polls in 5 ms steps until realtimeSinceStartup reaches the target. Targets are offsets
        /// from a start time read on the same clock.
        /// </summary>
        private static void SleepUntil(float fRealTime)
        {
            while (UnityEngine.Time.realtimeSinceStartup < fRealTime)
                Thread.Sleep(5);
        }

        /// <summary>
        /// Trace: two immediate updates give nTick 2 and nInterval 0. At 0.25 s, two more updates
        /// fire the 0.2 s timer only once (nInterval 1, nTick 4). At 0.45 s, one update gives
        /// nInterval 2 and nTick 5.
        /// </summary>
        [Fact]
        public void ZeroRunsEveryUpdateAndAnIntervalOncePerInterval()
        {
            TimerMgr mgr = NewMgr();
            int nTick = 0, nInterval = 0;
            float fStart = UnityEngine.Time.realtimeSinceStartup;
            mgr.SubscribeTimer(0, () => nTick++);
            mgr.SubscribeTimer(0.2f, () => nInterval++);

            mgr.UpdateTime();
            mgr.UpdateTime();
            Assert.Equal(2, nTick);
            Assert.Equal(0, nInterval);

            SleepUntil(fStart + 0.25f);
            mgr.UpdateTime();
            mgr.UpdateTime();
            Assert.Equal(1, nInterval);

            SleepUntil(fStart + 0.45f);
            mgr.UpdateTime();
            Assert.Equal(2, nInterval);
            Assert.Equal(5, nTick);
        }

        /// <summary>
        /// first, running in an update, removes later and itself and subscribes added. Checks that
        /// removal takes effect within the same update and that additions wait for the next one.
        /// </summary>
        [Fact]
        public void HandlersMaySubscribeAndUnsubscribeWhileTimersRun()
        {
            TimerMgr mgr = NewMgr();
            List<string> calls = new List<string>();
            TimerData.CallBackFuntion later = () => calls.Add("later");
            TimerData.CallBackFuntion added = () => calls.Add("added");
            TimerData.CallBackFuntion first = null;
            first = () =>
            {
                calls.Add("first");
                mgr.UnSubscribeTimer(later);
                mgr.UnSubscribeTimer(first);
                mgr.SubscribeTimer(0, added);
            };
            mgr.SubscribeTimer(0, first);
            mgr.SubscribeTimer(0, later);

            // later was removed before its turn and added has not run yet, so only "first" is
            // recorded.
            mgr.UpdateTime();
            Assert.Equal(new[] { "first" }, calls);
            Assert.False(mgr.IsExit(first));

            calls.Clear();
            // Only added remains subscribed, so the second update records just "added".
            mgr.UpdateTime();
            Assert.Equal(new[] { "added" }, calls);
        }
    }

    /// <summary>
    /// Checks that ByteBuffer posts only whole frames, whatever chunk sizes the socket delivers.
    /// </summary>
    public class AnyPlayFramingTests
    {
        // What MsgManager.FillMsgQueue writes: body length, id, body.
        private static byte[] Frame(MsgId.eMsgType id, byte[] body)
        {
            // Layout: 4-byte body length, then the id widened through ushort to a 4-byte int, then
            // the body. BitConverter writes in machine byte order.
            List<byte> frame = new List<byte>();
            frame.AddRange(BitConverter.GetBytes(body.Length));
            frame.AddRange(BitConverter.GetBytes((int)(ushort)id));
            frame.AddRange(body);
            return frame.ToArray();
        }

        [Fact]
        public void WholeFramesArePostedAcrossSplitReads()
        {
            // Port 0 lets the OS pick a free loopback port, read back through LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                client.Connect((IPEndPoint)listener.LocalEndpoint);
                using (Socket server = listener.AcceptSocket())
                {
                    byte[] body = new byte[300];
                    for (int i = 0; i < body.Length; ++i) body[i] = (byte)i;
                    List<byte> stream = new List<byte>();
                    // Frame sizes: PING 8 bytes (empty body), Region_Open 308, PlayerGoods 11, for
                    // 327 bytes in total.
                    stream.AddRange(Frame(MsgId.eMsgType.S2C_PING, new byte[0]));
                    stream.AddRange(Frame(MsgId.eMsgType.S2C_Region_Open, body));
                    stream.AddRange(Frame(MsgId.eMsgType.S2C_LOGIN_PlayerGoods, new byte[] { 9, 8, 7 }));
                    byte[] all = stream.ToArray();

                    List<KeyValuePair<System.Enum, byte[]>> posted = new List<KeyValuePair<System.Enum, byte[]>>();
                    ByteBuffer<MsgId.eMsgType> buffer = new ByteBuffer<MsgId.eMsgType>();
                    // The post callback records each id and body, so the count after each chunk
                    // shows how many frames were complete.
                    buffer.SetPostFuc((id, msg) => posted.Add(new KeyValuePair<System.Enum, byte[]>(id, msg)));

                    // Cut inside the first length, just after the first frame, and 2 bytes short of the end.
                    int[] cuts = { 0, 3, 10, all.Length - 2, all.Length };
                    // Cuts are 0, 3, 10, 325, 327. After 3 bytes the length is still partial (0
                    // posted). At 10 the 8-byte PING is whole (1). At 325 Region_Open is whole but
                    // PlayerGoods lacks 2 bytes (2). At 327 everything is in (3).
                    int[] postedAfter = { 0, 1, 2, 3 };
                    for (int p = 0; p + 1 < cuts.Length; ++p)
                    {
                        int n = cuts[p + 1] - cuts[p];
                        server.Send(all, cuts[p], n, SocketFlags.None);
                        DateTime deadline = DateTime.UtcNow.AddSeconds(5);
                        // Waits up to 5 seconds for the whole chunk to arrive, so a single ReadMsg
                        // sees every byte that was sent.
                        while (client.Available < n && DateTime.UtcNow < deadline)
                            Thread.Sleep(5);
                        // As MsgManager.RecvData does: read when the socket has bytes.
                        if (client.Available > 0)
                            buffer.ReadMsg(client);
                        // Partial frames must stay buffered across reads and be posted once the
                        // rest arrives.
                        Assert.Equal(postedAfter[p], posted.Count);
                    }

                    Assert.Equal(MsgId.eMsgType.S2C_PING, posted[0].Key);
                    Assert.Empty(posted[0].Value);
                    Assert.Equal(MsgId.eMsgType.S2C_Region_Open, posted[1].Key);
                    Assert.Equal(body, posted[1].Value);
                    Assert.Equal(MsgId.eMsgType.S2C_LOGIN_PlayerGoods, posted[2].Key);
                    Assert.Equal(new byte[] { 9, 8, 7 }, posted[2].Value);
                }
            }
            // The listener is stopped after the sockets are disposed by the using blocks.
            listener.Stop();
        }
    }
}
