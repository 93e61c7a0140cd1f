/*
 * Drives the game client's friend, mail, search, recommendation, chat and player-view panels end
 * to end against the test server that GameClient runs, and checks both what the UI shows and the
 * server's PlayerState. Tests set up server state directly: other roles through Other, friend
 * links, requests, blacklist entries and mails. Every such access holds the world's Sync lock. The
 * UI is driven through GameClient.Do text commands (show, click, type), and WaitFor polls for the
 * result. SecondClient opens its own socket as another role, so that role can send messages and
 * its incoming messages can be checked. Server state outlives a single test, so helpers reuse
 * existing roles, and each test undoes its requests, blacklist entries, funds and level, then
 * closes its panels in finally blocks through BackToCity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using MsgId;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Friends, chat, mail and player info, with other players made on the server stand-in and a second client.</summary>
    public class SocialTests
    {
        /// <summary>
        /// The world of the server GameClient started; every read or write of its player state in
        /// these tests is done while holding W.Sync.
        /// </summary>
        static World W { get { return GameClient.Server.World; } }
        /// <summary>
        /// The role the main client plays, looked up anew on each read rather than kept.
        /// </summary>
        static PlayerState Me { get { return GameClient.DeviceRole(); } }

        /// <summary>Another role on Server 1 with its own visitor account (device id "social-NAME"), as a second player makes one.</summary>
        static PlayerState Other(string name, int level = 20, int occu = 1, int sex = 0)
        {
            // Holding the lock makes lookup and creation one step, so two callers asking for the
            // same name get one role.
            lock (W.Sync)
            {
                // An existing role is returned unchanged: level, occu and sex are only applied on
                // creation, so Other("Yara", 5) after Other("Yara", 31) still yields a level 31
                // role, with whatever friends, mail or requests it has gathered since.
                PlayerState p = W.FindPlayerByName(1, name);
                if (p != null)
                    return p;
                // Each role gets its own visitor account whose device id is "social-" plus the
                // name; SecondClient reads that id back from the account's Visitor channel to sign
                // in as the role.
                Account acc = W.CreateAccount("Visitor", "social-" + name);
                p = W.CreatePlayer(acc, 1, name, sex, occu);
                // The level is written both to occulv and to the first entry of the occupation
                // list, so a new role's two level fields agree.
                p.Db.occulv = level;
                p.Db.occulist.occu[0].lev = level;
                return p;
            }
        }

        /// <summary>
        /// Returns the raw reply of the show command without checking it.
        /// </summary>
        static string Show(string panel) { return GameClient.Do("show " + panel); }

        static string Click(string panel, string method, string path = null)
        {
            // Builds click PANEL METHOD, adding the path as one more word only when one is given.
            string r = GameClient.Do("click " + panel + " " + method + (path != null ? " " + path : ""));
            // Only the start of the reply is checked here, whereas ClickOn demands the reply be
            // exactly ok.
            Assert.StartsWith("ok", r);
            return r;
        }

        /// <summary>`click PANEL METHOD PATH` on an object of a list, its rows named alike: the path names each step by its place.</summary>
        static void ClickOn(string panel, string method, GameObject target)
        {
            // The panel must be open, because the path is computed relative to its transform.
            GameObject p = GameClient.UI(panel);
            Assert.NotNull(p);
            // PathUnder turns the target's transform into a path under the panel, so one of
            // several rows sharing a name can still be addressed.
            Assert.Equal("ok", GameClient.Do("click " + panel + " " + method + " " + GameClient.PathUnder(p, target.transform)));
        }

        /// <summary>The text of the message box now showing, else null.</summary>
        static string Box()
        {
            // The label is only read when the object exists, so the result is null whenever no box
            // is up.
            return GameClient.UI("MessageBoxPanel/LabelInfo") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null;
        }

        /// <summary>
        /// Waits for a box, checks that its text holds the marker and presses OK. The last wait
        /// ends once the box is gone or shows other text, after at most 2 seconds, so a second box
        /// that follows the first can be checked by another AssertBox straight after, as the paid
        /// chat line does.
        /// </summary>
        static void AssertBox(string marker)
        {
            Assert.True(GameClient.WaitFor(() => Box() != null), "a message box");
            Assert.Contains(marker, Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            // Its result is not asserted: a box that stays with the same text only costs the 2
            // seconds.
            GameClient.WaitFor(() => Box() == null || !Box().Contains(marker), 2);
        }

        /// <summary>Closes the pop-ups that more diamonds or gold bring up in the city.</summary>
        static void DismissRewards()
        {
            // Presses OK on the reward pop-up while one is found, at most 50 times, then requires
            // that none is left.
            for (int i = 0; i < 50 && GameClient.UI("ShowRewardPanel") != null; ++i)
                GameClient.Do("click ShowRewardPanel OnBtnOKClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("ShowRewardPanel") == null), "rewards closed");
        }

        /// <summary>
        /// Presses OK on at most 5 message boxes without asserting anything, so cleanup also works
        /// when a failed test left boxes open.
        /// </summary>
        static void CloseBoxes()
        {
            for (int i = 0; i < 5 && Box() != null; ++i)
            {
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // A condition that never holds makes WaitFor spend its full 0.1 seconds running
                // frames, which gives the pressed box time to go before Box is checked again.
                GameClient.WaitFor(() => false, 0.1);
            }
        }

        /// <summary>The rows (children) of a grid under the UI root.</summary>
        static List<GameObject> Rows(string gridPath)
        {
            // A missing grid gives an empty list, so callers can poll Rows before the panel has
            // built its grid.
            GameObject grid = GameClient.UI(gridPath);
            List<GameObject> rows = new List<GameObject>();
            // Only active children count, and those named DestoryObj are passed over, so hidden or
            // discarded rows are not matched.
            if (grid != null)
                foreach (Transform t in grid.transform)
                    if (t.gameObject.activeSelf && t.gameObject.name != "DestoryObj")
                        rows.Add(t.gameObject);
            return rows;
        }

        static string Text(GameObject row, string child)
        {
            // A missing child label gives null, so a comparison against a wanted text simply fails
            // instead of throwing.
            UILabel l = GuiManager.GetComponentOnParent<UILabel>(row, child);
            return l != null ? l.text : null;
        }

        /// <summary>The row of a grid whose LabelName (or other label) holds the text.</summary>
        static GameObject Row(string gridPath, string text, string label = "LabelName")
        {
            // Takes the first row whose label equals the text exactly, or null when none does;
            // callers poll it inside WaitFor until the row appears or goes.
            return Rows(gridPath).FirstOrDefault(r => Text(r, label) == text);
        }

        /// <summary>Opens a panel from the main city and waits until its Start has filled the label at READY.</summary>
        static void OpenFromCity(string method, string panel, string ready)
        {
            // The client is brought to the main city first, so a test can open the panel whatever
            // screen the last test left.
            GameClient.LoginToCity();
            Click("MainPanel", method);
            // The ready label must exist and be non-empty; a label that exists but is still empty
            // means the panel's Start has not filled it yet.
            Assert.True(GameClient.WaitFor(() => GameClient.UI(ready) != null && GameClient.Label(ready) != ""), panel);
        }

        /// <summary>
        /// Cleanup for finally blocks: open boxes and reward pop-ups are cleared first, then the
        /// close method is pressed only if the panel is still open, and the client must be back in
        /// the city, so a test that failed midway still leaves the next one a usable client.
        /// </summary>
        static void BackToCity(string panel, string method)
        {
            CloseBoxes();
            DismissRewards();
            if (GameClient.UI(panel) != null)
                Click(panel, method);
            Assert.True(GameClient.WaitFor(GameClient.InCity), "back in the city");
        }

        /// <summary>
        /// Grid paths of the friend panel's tabs as the tests use them: the friend list (tab 1),
        /// search and recommendation results (tab 2), incoming requests (tab 3) and the blacklist
        /// (tab 5).
        /// </summary>
        const string FriendGrid = "FriendPanel/FriendListPanel/FriendListScrollview/Grid";
        const string SearchGrid = "FriendPanel/SearchFriendListPanel/SearchFriendScrollview/Grid";
        const string RequestGrid = "FriendPanel/AddFriendInforPanel/AddFriendInforScrollview/Grid";
        const string BlackGrid = "FriendPanel/BlackFriendListPanel/BlackFriendListScrollview/Grid";

        /// <summary>
        /// Presses the tab button ButtonMenu plus the number; for example, 3 gives ButtonMenu3, the
        /// request tab whose BackFriendTips shows waiting requests.
        /// </summary>
        static void FriendTab(int n)
        {
            Click("FriendPanel", "OnTitleClick", "ButtonMenu" + n);
        }

        /// <summary>
        /// True only when each role lists the other among its friends; a one-sided link counts as
        /// not linked.
        /// </summary>
        static bool Linked(PlayerState a, PlayerState b)
        {
            lock (W.Sync)
                return a.Friends.Any(l => l.Guid == b.Guid) && b.Friends.Any(l => l.Guid == a.Guid);
        }

        /// <summary>
        /// A second client on the server stand-in, signed in as another account's visitor and
        /// entered into the game as its role, speaking the client's framing. What it receives is
        /// read on its own thread; Expect runs the game's frames while it waits.
        /// </summary>
        sealed class SecondClient : IDisposable
        {
            readonly TcpClient m_tcp;
            readonly NetworkStream m_stream;
            /// <summary>
            /// Messages the reader thread has received and Expect has not yet consumed, as (id,
            /// body) pairs in arrival order; every access locks this list itself.
            /// </summary>
            readonly List<KeyValuePair<int, byte[]>> m_frames = new List<KeyValuePair<int, byte[]>>();
            /// <summary>
            /// The server role this connection plays; its name appears in Expect's failure message.
            /// </summary>
            public readonly PlayerState Player;

            public SecondClient(PlayerState p)
            {
                Player = p;
                // Connects to the server's port on the local machine.
                m_tcp = new TcpClient("127.0.0.1", GameClient.Server.Port);
                m_stream = m_tcp.GetStream();
                // The reader starts before anything is sent, so no reply can arrive unseen; as a
                // background thread it does not keep the process alive.
                new System.Threading.Thread(ReadLoop) { IsBackground = true }.Start();
                string device;
                lock (W.Sync)
                    device = p.Account.Channels.First(c => c.Name == "Visitor").User;
                // Sign-in runs in a fixed order: visitor login, the server list, a request for
                // game server 1 that returns a token, entering the game with that token, and
                // PlayerOK. The constructor returns only once the role is in the game.
                Send(eMsgType.C2L_LOGIN_Visitor, new LoginMsg.MsgC2L_LOGIN_Visitor { said = device });
                Expect<LoginMsg.MsgL2C_LOGIN_GameServList>(eMsgType.L2C_LOGIN_GameServList);
                Send(eMsgType.C2L_LOGIN_ReqGameServ, new LoginMsg.MsgC2L_LOGIN_ReqGameServ { gameid = 1 });
                string token = Expect<LoginMsg.MsgL2C_LOGIN_GameServInfo>(eMsgType.L2C_LOGIN_GameServInfo).token;
                Send(eMsgType.C2S_LOGIN_EnterGame, new GameMsg.MsgC2S_LOGIN_EnterGame { token = token });
                // Expect with object only waits for the id and does not decode the body.
                Expect<object>(eMsgType.S2C_LOGIN_PlayerOK);
            }

            /// <summary>
            /// Frames a message as 4 bytes of body length, then 4 bytes of message id, then the
            /// protobuf body, both integers in BitConverter's machine byte order. A 12-byte body
            /// gives a 20-byte frame with 12 in bytes 0 to 3; a null body sends the 8-byte header
            /// alone with length 0.
            /// </summary>
            public void Send(eMsgType id, object body = null)
            {
                MemoryStream ms = new MemoryStream();
                if (body != null)
                    ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
                byte[] data = ms.ToArray();
                byte[] frame = new byte[8 + data.Length];
                Array.Copy(BitConverter.GetBytes(data.Length), 0, frame, 0, 4);
                Array.Copy(BitConverter.GetBytes((int)id), 0, frame, 4, 4);
                Array.Copy(data, 0, frame, 8, data.Length);
                m_stream.Write(frame, 0, frame.Length);
            }

            /// <summary>Takes the first received message with the id (those before it are passed over), running frames until it comes.</summary>
            public T Expect<T>(eMsgType id) where T : class
            {
                // Set inside the lambda once the frame is found, then decoded after the wait.
                byte[] body = null;
                Assert.True(GameClient.WaitFor(() =>
                {
                    lock (m_frames)
                    {
                        // The first frame with the id is taken, and it and every earlier frame are
                        // dropped: with ids [A, B, A], waiting for B removes the first A and B and
                        // leaves [A] for later calls.
                        int i = m_frames.FindIndex(f => f.Key == (int)id);
                        if (i < 0)
                            return false;
                        body = m_frames[i].Value;
                        m_frames.RemoveRange(0, i + 1);
                        return true;
                    }
                }), Player.Name + "'s client got no " + id);
                // For object nothing is decoded and null is returned; otherwise protobuf decodes
                // the stored body as T.
                return typeof(T) == typeof(object) ? null : ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
            }

            /// <summary>
            /// Runs on the background thread: reads an 8-byte header, then a body of the length the
            /// header gives, and appends the pair under the list's lock. Any exception ends the
            /// loop silently, which is how the thread stops once Dispose closes the connection.
            /// </summary>
            void ReadLoop()
            {
                try
                {
                    while (true)
                    {
                        byte[] head = Read(8);
                        byte[] body = Read(BitConverter.ToInt32(head, 0));
                        lock (m_frames)
                            m_frames.Add(new KeyValuePair<int, byte[]>(BitConverter.ToInt32(head, 4), body));
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Fills exactly len bytes, looping because one stream read may return fewer; a read of
            /// 0 or less means the peer closed, which becomes an IOException for ReadLoop. A len of
            /// 0 returns an empty array without reading.
            /// </summary>
            byte[] Read(int len)
            {
                byte[] buf = new byte[len];
                int n = 0;
                while (n < len)
                {
                    int r = m_stream.Read(buf, n, len - n);
                    if (r <= 0)
                        throw new IOException("connection closed");
                    n += r;
                }
                return buf;
            }

            /// <summary>
            /// Closing ends the role's connection; the friend-list test relies on this to see the
            /// role go offline.
            /// </summary>
            public void Dispose()
            {
                m_tcp.Close();
            }
        }

        static FriendEntitySys FriendSys
        {
            // The main player's friend system, fetched anew on each read; the as cast gives null
            // if the system found is of another type.
            get { return Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys; }
        }

        /// <summary>
        /// Switches to the search tab, types the name into its input and presses search; callers
        /// wait for the result rows themselves.
        /// </summary>
        static void Search(string name)
        {
            FriendTab(2);
            Assert.Equal("ok", GameClient.Do("type SearchFriendListPanel/Input " + name));
            Click("FriendPanel", "OnSearchClick");
        }

        /// <summary>With FriendPanel open: finds the other player, sends the request, and its second client agrees; the friend arrives.</summary>
        static void Befriend(SecondClient other)
        {
            // Used only while FriendPanel is open, with the other role's second client connected.
            string name = other.Player.Name;
            Search(name);
            Assert.True(GameClient.WaitFor(() => Row(SearchGrid, name) != null), name + " found");
            // The add button is pressed through its path under the panel, since the search rows
            // share names.
            ClickOn("FriendPanel", "OnAddFriendBtnClick", GuiManager.GetPanelObj(Row(SearchGrid, name), "ButtonAddFriend"));
            AssertBox("*<28891>*");
            // Waiting until the server holds the request keeps the other client's answer from
            // arriving before the request it answers.
            Assert.True(GameClient.WaitFor(() => { lock (W.Sync) return other.Player.FriendRequests.Contains(Me.Guid); }), "the request at " + name);
            // The other role's client agrees on its own behalf, naming the main role's guid.
            other.Send(eMsgType.C2S_Friend_Ans, new GameMsg.MsgC2S_Friend_Ans { friendguid = Me.Guid, agree = true });
            // Done only once the main client's friend system knows the friend, not merely when the
            // server has linked them.
            Assert.True(GameClient.WaitFor(() => FriendSys.IsOwnFriend(other.Player.Guid) != null), name + " a friend");
        }

        const string ChatWorldGrid = "ChatPanel/WorldScrollPanel/WorldChatScrollArea/Grid";
        const string SpeakerGrid = "ChatPanel/LeftBeforeTalkPlayerPanel/WorldBeforePanel/WorldTalkPlayerScrollView/Grid";

        /// <summary>A second client says a line on the world channel.</summary>
        static void SaysInWorld(SecondClient other, string text)
        {
            // The channel is sent as the world channel's number cast to uint; no reply is awaited,
            // so callers wait for the line in the UI.
            other.Send(eMsgType.C2S_Player_TalkText, new GameMsg.MsgC2S_Player_TalkText { channel = (uint)GameDef.eTalkChannel.eTalkChannel_World, text = text });
        }

        /// <summary>The texts a chat row shows (the labels laid out under its talk type).</summary>
        static string LineText(GameObject row)
        {
            // Inactive labels are included; only labels whose names start with LabelTalkTextTemp
            // count, joined with nothing between them, so a line laid out over several labels
            // reads back whole.
            return string.Concat(row.GetComponentsInChildren<UILabel>(true).Where(l => l.gameObject.name.StartsWith("LabelTalkTextTemp")).Select(l => l.text));
        }

        /// <summary>A fresh client logged in again, so what it asks for on entering comes from the server's state now.</summary>
        static void Relogin()
        {
            // A fresh client, so state set on the server just before is what it receives on
            // entering.
            GameClient.Restart();
            GameClient.LoginToCity();
        }

        /// <summary>
        /// Links both roles as friends directly on the server, adding each side only if it is
        /// missing, so calling it again changes nothing.
        /// </summary>
        static void MakeFriends(PlayerState a, PlayerState b)
        {
            lock (W.Sync)
            {
                if (!a.Friends.Any(l => l.Guid == b.Guid))
                    a.Friends.Add(new FriendLink { Guid = b.Guid });
                if (!b.Friends.Any(l => l.Guid == a.Guid))
                    b.Friends.Add(new FriendLink { Guid = a.Guid });
            }
        }

        // ---- the friend list ----

        [Fact]
        public void TheFriendListArrivesOnEnteringWithRequestsAndBlacklistAndFollowsOnlineChanges()
        {
            // Roles with set levels, occupations and sexes; if they already exist they come back
            // as they are.
            PlayerState yara = Other("Yara", 31, 2, 1);
            PlayerState zed = Other("Zed", 11, 3, 0);
            PlayerState abe = Other("Abe", 13, 1, 1);
            // A friend link to Yara, Zed's waiting request and Abe on the blacklist are set on the
            // server, each only if missing, before the client enters again so that all three
            // arrive with the entering data.
            MakeFriends(Me, yara);
            lock (W.Sync)
            {
                if (!Me.FriendRequests.Contains(zed.Guid))
                    Me.FriendRequests.Add(zed.Guid);
                if (!Me.Blacklist.Contains(abe.Guid))
                    Me.Blacklist.Add(abe.Guid);
            }
            Relogin();
            OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
            try
            {
                // The expected count comes from the server, since other tests may have added
                // friends; the grid must reach exactly that many rows.
                int friends;
                lock (W.Sync)
                    friends = Me.Friends.Count;
                Assert.True(GameClient.WaitFor(() => Rows(FriendGrid).Count == friends), "the friend rows");
                // The count label shows the friend count over 60, for example 3/60 for three
                // friends.
                Assert.Equal(friends + "/60", GameClient.Label("FriendPanel/LabelFriendNum"));
                GameObject row = Row(FriendGrid, "Yara");
                // Yara, made at level 31 and not connected, shows Lv31, her role-type label and
                // the offline label, not the online tip.
                Assert.Equal("Lv31", Text(row, "LabelLv"));
                Assert.Equal("*<28233>*", Text(row, "LabelRoleType"));
                Assert.True(GuiManager.GetPanelObj(row, "LabelNotUnLine").activeSelf);
                Assert.False(GuiManager.GetPanelObj(row, "objOnLineTip").activeSelf);
                // The tip on tab 3's button is there because Zed's request is waiting.
                Assert.NotNull(GameClient.UI("FriendPanel/ButtonMenu3/BackFriendTips"));

                // Yara comes online, then goes
                using (SecondClient y = new SecondClient(yara))
                {
                    // Connecting a second client as Yara signs her in, so her row must switch to
                    // the online tip; once the using block disposes the client, it must switch
                    // back.
                    Assert.True(GameClient.WaitFor(() => GuiManager.GetPanelObj(Row(FriendGrid, "Yara"), "objOnLineTip").activeSelf), "Yara online");
                    Assert.False(GuiManager.GetPanelObj(Row(FriendGrid, "Yara"), "LabelNotUnLine").activeSelf);
                }
                Assert.True(GameClient.WaitFor(() => GuiManager.GetPanelObj(Row(FriendGrid, "Yara"), "LabelNotUnLine").activeSelf), "Yara offline");
                Assert.False(GuiManager.GetPanelObj(Row(FriendGrid, "Yara"), "objOnLineTip").activeSelf);

                // the waiting request and the blacklist
                FriendTab(3);
                Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Zed") != null), "Zed's request");
                Assert.Equal("Lv11", Text(Row(RequestGrid, "Zed"), "LabelLv"));
                // On the blacklist tab the level label holds the bare number, 13, without the Lv
                // prefix shown on the other tabs.
                FriendTab(5);
                Assert.True(GameClient.WaitFor(() => Row(BlackGrid, "Abe") != null), "Abe blacklisted");
                Assert.Equal("13", Text(Row(BlackGrid, "Abe"), "LabelLv"));

                // leave no request or blacklist behind
                ClickOn("FriendPanel", "OnReFriendBtnClick", GuiManager.GetPanelObj(Row(BlackGrid, "Abe"), "ButtonReFriend"));
                Assert.True(GameClient.WaitFor(() => Row(BlackGrid, "Abe") == null), "Abe off the blacklist");
                // Both seeded entries are undone for later tests: Abe comes off the blacklist,
                // then Zed's request, listed again after returning to tab 3, is refused.
                FriendTab(3);
                Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Zed") != null), "Zed's request again");
                ClickOn("FriendPanel", "OnDisAgreeBtnClick", GuiManager.GetPanelObj(Row(RequestGrid, "Zed"), "ButtonDisAgree"));
                Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Zed") == null), "Zed answered");
            }
            finally
            {
                // Runs even when an assertion fails, so the next test starts in the city.
                BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
            }
        }

        // ---- mail ----

        const string SystemMailGrid = "MailPanel/SytemMailScrollView/Grid";
        /// <summary>
        /// Only the open tab's grid exists at a time, so the two paths are never both present.
        /// </summary>
        const string FriendMailGrid = "MailPanel/FriendMailScrollView/Grid";

        /// <summary>
        /// Mail rows are matched on their text label, which the panel prefixes with the colour code
        /// [000000]; for example, a mail "gift X" shows as "[000000]gift X".
        /// </summary>
        static GameObject MailRow(string grid, string text)
        {
            return Row(grid, "[000000]" + text, "LabelItemContext");
        }

        /// <summary>
        /// Read, claim, delete and reply are all pressed on this child of the mail row.
        /// </summary>
        static GameObject GuidLabel(GameObject mailRow)
        {
            return GuiManager.GetPanelObj(mailRow, "LabelGUID");
        }

        /// <summary>
        /// False both when the child is missing and when it is inactive.
        /// </summary>
        static bool Shows(GameObject row, string child)
        {
            GameObject o = GuiManager.GetPanelObj(row, child);
            return o != null && o.activeSelf;
        }

        /// <summary>
        /// Mails put in the role's box while it is away must arrive at login; the test then reads,
        /// claims, deletes and writes mail through the panel, checking each step on the server and
        /// at Bea's second client.
        /// </summary>
        [Fact]
        public void MailArrivesAtLoginAndLaterIsReadClaimedDeletedAndWritten()
        {
            PlayerState bea = Other("Bea", 18, 1, 1);
            PlayerState cal = Other("Cal", 18, 2, 0);
            MakeFriends(Me, bea);
            // A fresh id makes this run's mail texts unique, so rows left by earlier tests never
            // match.
            string tag = W.NewId("m");
            // Three mails go straight into the role's box: a system mail with 50 money, a player
            // mail from friend Bea with 5 diamonds, and one from Cal with nothing attached. The
            // gift object is kept so that its state can be checked later.
            GameDef.DBMail gift = GameClient.Server.DeliverMail(Me, new GameDef.DBMail { mailtype = (int)GameDef.eMailType.eMailType_System, mailstate = (int)GameDef.eMailState.eMailState_New, sendername = "", text = "gift " + tag, money = 50 });
            GameClient.Server.DeliverMail(Me, new GameDef.DBMail { mailtype = (int)GameDef.eMailType.eMailType_Player, mailstate = (int)GameDef.eMailState.eMailState_New, senderguid = bea.Guid, sendername = "Bea", text = "from Bea " + tag, diamond = 5 });
            GameClient.Server.DeliverMail(Me, new GameDef.DBMail { mailtype = (int)GameDef.eMailType.eMailType_Player, mailstate = (int)GameDef.eMailState.eMailState_New, senderguid = cal.Guid, sendername = "Cal", text = "from Cal " + tag });
            // Entering again brings the new mails with the entering data.
            Relogin();
            // Bea's client stays connected for the whole test so that mail to and from her can be
            // checked at her end.
            using (SecondClient b = new SecondClient(bea))
            {
                OpenFromCity("OnEmailBtnClick", "MailPanel", "MailPanel/ObjPropertyInfor/LabelGold");
                try
                {
                    // the box as it came at login: the system tab's list, then the friend tab's
                    Assert.True(GameClient.WaitFor(() => MailRow(SystemMailGrid, "gift " + tag) != null), "the mail box");
                    // While the system tab shows, the friend grid is absent, and after the switch
                    // the reverse holds.
                    Assert.Null(GameClient.UI(FriendMailGrid));
                    GameObject giftRow = MailRow(SystemMailGrid, "gift " + tag);
                    Click("ButtonFriend", "OnClick");
                    Assert.True(GameClient.WaitFor(() => MailRow(FriendMailGrid, "from Cal " + tag) != null), "the friend mail");
                    Assert.Null(GameClient.UI(SystemMailGrid));
                    GameObject beaRow = MailRow(FriendMailGrid, "from Bea " + tag);
                    Assert.Equal("Bea", Text(beaRow, "LabelItemName"));
                    // The unread gift offers no delete button, while Bea's attached diamonds offer
                    // a claim button.
                    Assert.False(Shows(giftRow, "ButtonDelete"));
                    Assert.True(Shows(beaRow, "ButtonGetReward"));
                    Assert.NotNull(GameClient.UI("MailPanel/ButtonSystem/SpriteUnRead"));

                    // read the system mail: its money comes
                    int gold;
                    // The gold before reading comes from the server; reading adds the gift's 50,
                    // so for example 1200 must become 1250 both on the label and on the server.
                    lock (W.Sync)
                        gold = Me.Db.gold;
                    Click("ButtonSystem", "OnClick");
                    ClickOn("MailPanel", "ReadedMail", GuidLabel(giftRow));
                    Assert.True(GameClient.WaitFor(() => Shows(MailRow(SystemMailGrid, "gift " + tag), "ButtonDelete")), "the gift read");
                    Assert.True(GameClient.WaitFor(() => GameClient.Label("MailPanel/ObjPropertyInfor/LabelGold") == (gold + 50).ToString()), "the gold");
                    lock (W.Sync)
                    {
                        Assert.Equal(gold + 50, Me.Db.gold);
                        // The server marks the delivered mail object itself as read.
                        Assert.Equal((int)GameDef.eMailState.eMailState_Read, gift.mailstate);
                    }
                    Assert.Null(GameClient.UI("MailPanel/ButtonSystem/SpriteUnRead"));
                    DismissRewards();

                    // claim the friend mail's reward
                    int diam = MyInt(ePlayerDynPropert.Diamond);
                    Click("ButtonFriend", "OnClick");
                    ClickOn("MailPanel", "RewardsMail", GuidLabel(beaRow));
                    // Once claimed, the row shows the claimed label in place of the claim button.
                    Assert.True(GameClient.WaitFor(() => Shows(MailRow(FriendMailGrid, "from Bea " + tag), "LabelGetRewardEd")), "the reward claimed");
                    Assert.False(Shows(MailRow(FriendMailGrid, "from Bea " + tag), "ButtonGetReward"));
                    Assert.True(GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Diamond) == diam + 5), "the diamonds");
                    DismissRewards();

                    // delete: the read mail goes, the unread one stays
                    Click("ButtonSystem", "OnClick");
                    // The read gift can be deleted: its row goes and the server's mail list no
                    // longer holds it.
                    ClickOn("MailPanel", "DeleteMail", GuidLabel(MailRow(SystemMailGrid, "gift " + tag)));
                    Assert.True(GameClient.WaitFor(() => MailRow(SystemMailGrid, "gift " + tag) == null), "the gift deleted");
                    lock (W.Sync)
                        Assert.DoesNotContain(gift, Me.Mail);
                    // Cal's mail is unread, so deleting it must fail: after half a second its row
                    // is still listed and the server's count is unchanged.
                    int mails;
                    lock (W.Sync)
                        mails = Me.Mail.Count;
                    Click("ButtonFriend", "OnClick");
                    ClickOn("MailPanel", "DeleteMail", GuidLabel(MailRow(FriendMailGrid, "from Cal " + tag)));
                    GameClient.WaitFor(() => MailRow(FriendMailGrid, "from Cal " + tag) == null, 0.5);
                    Assert.NotNull(MailRow(FriendMailGrid, "from Cal " + tag));
                    lock (W.Sync)
                        Assert.Equal(mails, Me.Mail.Count);

                    // new mail arrives from Bea's client
                    b.Send(eMsgType.C2S_Mail_Send, new GameMsg.MsgC2S_Mail_Send { targetguid = Me.Guid, text = "new one " + tag });
                    // Mail sent through Bea's client must be accepted with result 0, then appear
                    // in the main client's friend tab with the tab's unread mark.
                    Assert.Equal(0, b.Expect<GameMsg.MsgS2C_Mail_Send>(eMsgType.S2C_Mail_Send).result);
                    Assert.True(GameClient.WaitFor(() => MailRow(FriendMailGrid, "new one " + tag) != null), "the new mail");
                    Assert.NotNull(GameClient.UI("MailPanel/ButtonFriend/SpriteUnRead"));

                    // write back to Bea
                    ClickOn("MailPanel", "ReplyMail", GuidLabel(MailRow(FriendMailGrid, "new one " + tag)));
                    // Reply opens the writing panel addressed to the mail's sender, here Bea.
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel/LabelPlayerName") != null && GameClient.Label("InputMailPanel/LabelPlayerName") == "Bea"), "writing to Bea");
                    Assert.Equal("ok", GameClient.Do("type InputMailPanel/LabelSendContext thanks " + tag));
                    // Bea's client must receive the mail with the typed text, and the server must
                    // keep it in her box as a player mail from the main role.
                    Click("InputMailPanel", "SendMail", "LabelSendContext");
                    Assert.Equal("thanks " + tag, b.Expect<GameMsg.MsgS2C_Mail_Recv>(eMsgType.S2C_Mail_Recv).mail.text);
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "sent and closed");
                    lock (W.Sync)
                        Assert.Contains(bea.Mail, m => m.text == "thanks " + tag && m.senderguid == Me.Guid && m.mailtype == (int)GameDef.eMailType.eMailType_Player);

                    // blank text is refused
                    ClickOn("MailPanel", "ReplyMail", GuidLabel(MailRow(FriendMailGrid, "new one " + tag)));
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel/LabelPlayerName") != null && GameClient.Label("InputMailPanel/LabelPlayerName") == "Bea"), "writing to Bea again");
                    // Text of spaces only counts as blank: the send is refused with a box and the
                    // writing panel closes.
                    Assert.Equal("ok", GameClient.Do("type InputMailPanel/LabelSendContext    "));
                    Click("InputMailPanel", "SendMail", "LabelSendContext");
                    AssertBox("*<28656>*");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "closed");

                    // and so is a mail to one who is no friend
                    ClickOn("MailPanel", "ReplyMail", GuidLabel(MailRow(FriendMailGrid, "from Cal " + tag)));
                    // Cal is not a friend, so replying to him is refused before any text is
                    // written.
                    AssertBox("*<28724>*");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "closed");
                    // Bea still holds just the one mail from this run, so neither refused attempt
                    // reached her.
                    lock (W.Sync)
                        Assert.Single(bea.Mail, m => m.text.EndsWith(tag));
                }
                finally
                {
                    // A writing panel left open by a failure is closed first, so the mail panel
                    // can then be closed.
                    if (GameClient.UI("InputMailPanel") != null)
                        GameClient.Do("click InputMailPanel OnInputPanelCloseClick");
                    BackToCity("MailPanel", "OnCloseClick");
                }

                // write to a friend from the friend list's row menu
                OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
                // Bea is a friend, so her row in the friend list also offers mail: pressing the
                // row opens its menu, whose mail item opens the writing panel.
                try
                {
                    Assert.True(GameClient.WaitFor(() => Row(FriendGrid, "Bea") != null), "Bea listed");
                    ClickOn("FriendPanel", "FriendItemClick", Row(FriendGrid, "Bea"));
                    ClickOn("FriendPanel", "SendMail2Friend", Row(FriendGrid, "Bea"));
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel/LabelPlayerName") != null && GameClient.Label("InputMailPanel/LabelPlayerName") == "Bea"), "writing to Bea");
                    Assert.Equal("ok", GameClient.Do("type InputMailPanel/LabelSendContext hello " + tag));
                    Click("InputMailPanel", "SendMail", "LabelSendContext");
                    Assert.Equal("hello " + tag, b.Expect<GameMsg.MsgS2C_Mail_Recv>(eMsgType.S2C_Mail_Recv).mail.text);
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "sent and closed");
                }
                finally
                {
                    if (GameClient.UI("InputMailPanel") != null)
                        GameClient.Do("click InputMailPanel OnInputPanelCloseClick");
                    // The row menu's backdrop is pressed to close the menu before the friend panel
                    // itself is closed.
                    Click("FriendPanel", "OnPopupMenuBackClick", "PopMenuBackPanel/SpriteBack");
                    BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
                }
            }
        }

        // ---- search ----

        [Fact]
        public void SearchListsThePlayersOfTheNameRefusesAnEmptyNameAndIgnoresOnesOwn()
        {
            // Hollis gives a name that matches alone; a role named as the main role plus Two gives
            // a name that shares its start with the main role's.
            Other("Hollis", 17, 2, 1);
            string me = Me.Name;
            Other(me + "Two", 9, 1, 0);
            OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
            try
            {
                Search("Hollis");
                Assert.True(GameClient.WaitFor(() => Row(SearchGrid, "Hollis") != null), "Hollis found");
                GameObject row = Row(SearchGrid, "Hollis");
                // The search for Hollis lists exactly one row.
                Assert.Single(Rows(SearchGrid));
                Assert.Equal("Lv17", Text(row, "LabelLv"));
                Assert.Equal("*<28233>*", Text(row, "LabelRoleType"));
                // The portrait sprite is checked by name for Hollis's occu 2 and sex 1.
                Assert.Equal("RoleMale03", GuiManager.GetComponentOnParent<UISprite>(row, "PlayerPic").spriteName);

                // an empty name shows the box and sends nothing
                Assert.Equal("ok", GameClient.Do("type SearchFriendListPanel/Input"));
                // The type command with no text leaves the input empty, so searching shows a box
                // instead of asking the server.
                Click("FriendPanel", "OnSearchClick");
                AssertBox("*<28902>*");

                // one's own name is not searched: the last results stay
                Search(me);
                // Searching one's own name asks nothing: for a second the Hollis result stays
                // alone, and no box appears.
                GameClient.WaitFor(() => Rows(SearchGrid).Count != 1 || Row(SearchGrid, "Hollis") == null, 1);
                Assert.NotNull(Row(SearchGrid, "Hollis"));
                Assert.Null(Box());

                // results with one's own name leave it out
                Search(me.Substring(0, me.Length - 1));
                // A prefix of the role's own name matches both the role and the Two role; for a
                // role named ABC, searching AB lists ABCTwo but not ABC, and the earlier Hollis
                // result is replaced.
                Assert.True(GameClient.WaitFor(() => Row(SearchGrid, me + "Two") != null), "the other name found");
                Assert.Null(Row(SearchGrid, me));
                Assert.Null(Row(SearchGrid, "Hollis"));
            }
            finally
            {
                BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
            }
        }

        // ---- recommend ----

        [Fact]
        public void RecommendListsOtherPlayersThenCoolsDownForTenSeconds()
        {
            // Quin ensures there is at least one role to recommend.
            Other("Quin", 30, 3, 1);
            OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
            try
            {
                FriendTab(2);
                Click("FriendPanel", "OnRecommedBtnClick");
                Assert.True(GameClient.WaitFor(() => Row(SearchGrid, "Quin") != null), "Quin recommended");
                List<string> names = Rows(SearchGrid).Select(r => Text(r, "LabelName")).ToList();
                Assert.DoesNotContain(Me.Name, names);
                // The list length must equal the count of game 1 roles other than the main one
                // that are neither friends nor blacklisted, counted from the server.
                lock (W.Sync)
                    Assert.Equal(W.AllPlayers.Count(p => p.GameId == 1 && p != Me && Me.Friends.All(l => l.Guid != p.Guid) && !Me.Blacklist.Contains(p.Guid)), names.Count);
                // While cooling down, the button shows its countdown object in place of the
                // clickable one, with 1 to 10 seconds left.
                Assert.NotNull(GameClient.UI("SearchFriendListPanel/ButtonRecommend/objCountTime"));
                Assert.Null(GameClient.UI("SearchFriendListPanel/ButtonRecommend/objClick"));
                Assert.True(GameClient.WaitFor(() => GameClient.Label("SearchFriendListPanel/ButtonRecommend/objCountTime/LabelCountTime") != ""), "the countdown");
                Assert.InRange(int.Parse(GameClient.Label("SearchFriendListPanel/ButtonRecommend/objCountTime/LabelCountTime")), 1, 10);

                // during the cooldown a press asks nothing: a new player does not come
                Other("Rune", 30, 1, 0);
                // Rune is made after the first list; if this press asked the server again he would
                // be listed, so after a second he must be absent and the row count unchanged.
                Click("FriendPanel", "OnRecommedBtnClick");
                GameClient.WaitFor(() => Row(SearchGrid, "Rune") != null, 1);
                Assert.Null(Row(SearchGrid, "Rune"));
                Assert.Equal(names.Count, Rows(SearchGrid).Count);
            }
            finally
            {
                BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
            }
        }

        // ---- delete, blacklist, stamina gift, refresh one friend ----

        [Fact]
        public void FriendsAreGiftedRefreshedAndDeletedAndAChatSpeakerBlacklistedAndBack()
        {
            // Three roles, each kept online by a second client until the using blocks end.
            PlayerState uma = Other("Uma", 22, 2, 0);
            PlayerState vik = Other("Vik", 19, 1, 1);
            PlayerState wes = Other("Wes", 16, 3, 1);
            using (SecondClient u = new SecondClient(uma))
            using (SecondClient v = new SecondClient(vik))
            using (SecondClient w = new SecondClient(wes))
            {
                OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
                try
                {
                    // Befriending is skipped for a role that already is a friend, so the test also
                    // works on a server that kept earlier links.
                    if (FriendSys.IsOwnFriend(uma.Guid) == null)
                        Befriend(u);
                    if (FriendSys.IsOwnFriend(vik.Guid) == null)
                        Befriend(v);
                    FriendTab(1);
                    Assert.True(GameClient.WaitFor(() => Row(FriendGrid, "Uma") != null && Row(FriendGrid, "Vik") != null), "the friends listed");
                    // The count comes from the client's friend list; deleting Vik later must lower
                    // the label by one, for example from 5/60 to 4/60.
                    int friends = FriendSys.itfListTagOwnFriendInfor.Count;
                    Assert.Equal(friends + "/60", GameClient.Label("FriendPanel/LabelFriendNum"));

                    // stamina gift to every friend
                    Click("FriendPanel", "OnOneKeySendActivityCkick");
                    // Sending stamina to every friend shows a box, disables the all-send button,
                    // and Uma's client gets the gift naming the main role.
                    AssertBox("*<28894>*");
                    Assert.False(GameClient.UI("FriendPanel/FriendListPanel/ButtonAllSend").GetComponent<UIButton>().isEnabled);
                    GameMsg.MsgS2C_Friend_RecvLove love = u.Expect<GameMsg.MsgS2C_Friend_RecvLove>(eMsgType.S2C_Friend_RecvLove);
                    Assert.Equal(Me.Guid, love.friendguid);
                    // The gift's time is kept on both sides, as the send time on the main role's
                    // link to Uma and as the receive time on Uma's link back, both equal to the
                    // time in the message.
                    lock (W.Sync)
                    {
                        Assert.Equal((int)love.recvtime, Me.Friends.First(l => l.Guid == uma.Guid).SendLoveTime);
                        Assert.Equal((int)love.recvtime, uma.Friends.First(l => l.Guid == Me.Guid).RecvLoveTime);
                    }

                    // refresh one friend: his new level shows, then a 10 s cooldown
                    lock (W.Sync)
                        uma.Db.occulv = 23;
                    // Uma's level is raised to 23 on the server only, so the row can only show
                    // Lv23 by fetching it; the refresh then starts a countdown of 1 to 10 seconds
                    // on the row.
                    ClickOn("FriendPanel", "OnRefreshInforCkick", GuiManager.GetPanelObj(Row(FriendGrid, "Uma"), "ButtonRefresh"));
                    Assert.True(GameClient.WaitFor(() => Text(Row(FriendGrid, "Uma"), "LabelLv") == "Lv23"), "Uma's new level");
                    Assert.True(GuiManager.GetPanelObj(Row(FriendGrid, "Uma"), "objCountTime").activeSelf);
                    Assert.True(GameClient.WaitFor(() => Text(Row(FriendGrid, "Uma"), "LabelCountTime") != ""), "the countdown");
                    Assert.InRange(int.Parse(Text(Row(FriendGrid, "Uma"), "LabelCountTime")), 1, 10);
                    // A second refresh inside the countdown asks nothing: the server now holds 24,
                    // yet after a second the row still shows Lv23.
                    lock (W.Sync)
                        uma.Db.occulv = 24;
                    ClickOn("FriendPanel", "OnRefreshInforCkick", GuiManager.GetPanelObj(Row(FriendGrid, "Uma"), "ButtonRefresh"));
                    GameClient.WaitFor(() => Text(Row(FriendGrid, "Uma"), "LabelLv") != "Lv23", 1);
                    Assert.Equal("Lv23", Text(Row(FriendGrid, "Uma"), "LabelLv"));

                    // delete, after the confirmation
                    Click("FriendPanel", "OnDeleteBtnClick", "FriendListPanel/ButtonDel");
                    // The list's delete button puts every row in delete mode; pressing Vik's own
                    // button asks for confirmation, and AssertBox's OK gives it.
                    Assert.True(GuiManager.GetPanelObj(Row(FriendGrid, "Vik"), "ButtonDEl").activeSelf);
                    ClickOn("FriendPanel", "OnItemDelBtnClick", GuiManager.GetPanelObj(Row(FriendGrid, "Vik"), "ButtonDEl"));
                    AssertBox("*<28900>*");
                    Assert.True(GameClient.WaitFor(() => Row(FriendGrid, "Vik") == null), "Vik's row gone");
                    Assert.Equal((friends - 1) + "/60", GameClient.Label("FriendPanel/LabelFriendNum"));
                    // Both links are gone on the server, and Vik's client is told of the removal
                    // with the main role's guid.
                    lock (W.Sync)
                    {
                        Assert.DoesNotContain(Me.Friends, l => l.Guid == vik.Guid);
                        Assert.DoesNotContain(vik.Friends, l => l.Guid == Me.Guid);
                    }
                    Assert.Equal(Me.Guid, v.Expect<GameMsg.MsgS2C_Friend_Del>(eMsgType.S2C_Friend_Del).friendguid);
                }
                finally
                {
                    BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
                }

                // blacklist a speaker from the chat
                OpenFromCity("OnChatBtnClick", "ChatPanel", "ChatPanel/LabelTipCount");
                try
                {
                    // Wes speaks so that he appears among the speakers; selecting him and pressing
                    // blacklist shows a box and adds him to the server's blacklist.
                    SaysInWorld(w, "hello from Wes");
                    Assert.True(GameClient.WaitFor(() => Row(SpeakerGrid, "Wes") != null), "Wes among the speakers");
                    ClickOn("ChatPanel", "OnTalkPlayerClick", Row(SpeakerGrid, "Wes"));
                    Click("ChatPanel", "OnBlackPlayerFriendClick");
                    AssertBox("*<28893>*");
                    lock (W.Sync)
                        Assert.Contains(wes.Guid, Me.Blacklist);
                }
                finally
                {
                    BackToCity("ChatPanel", "OnCloseChatPanelBtnClick");
                }

                // and take him off the blacklist
                OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
                try
                {
                    // Taking Wes off the blacklist again leaves no entry behind for later tests.
                    FriendTab(5);
                    Assert.True(GameClient.WaitFor(() => Row(BlackGrid, "Wes") != null), "Wes on the blacklist");
                    ClickOn("FriendPanel", "OnReFriendBtnClick", GuiManager.GetPanelObj(Row(BlackGrid, "Wes"), "ButtonReFriend"));
                    Assert.True(GameClient.WaitFor(() => Row(BlackGrid, "Wes") == null), "Wes off the blacklist");
                    lock (W.Sync)
                        Assert.DoesNotContain(wes.Guid, Me.Blacklist);
                }
                finally
                {
                    BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
                }
            }
        }

        // ---- chat ----

        /// <summary>What the server sends when the role's record or counters change (S2C_Player_Update), for the test's own settings.</summary>
        static void PushMe(GameDef.DBPlayer part, GameDef.DBCounter counter = null)
        {
            // The update carries only the fields the caller set, addressed to the main role's own
            // client; Push must report success.
            Assert.True(GameClient.Server.Push(Me, eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update { playerguid = Me.Guid, gsplayer = new GameDef.GSPlayer { dbplayer = part, dbcounter = counter } }));
        }

        /// <summary>
        /// An integer property of the main player as the client holds it at this moment.
        /// </summary>
        static int MyInt(ePlayerDynPropert p) { return Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(p); }

        /// <summary>
        /// The server record changes first, then the client is told, and the wait lasts until the
        /// client's Level matches.
        /// </summary>
        static void SetLevel(int lv)
        {
            lock (W.Sync)
                Me.Db.occulv = lv;
            PushMe(new GameDef.DBPlayer { occulv = lv });
            Assert.True(GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == lv), "level " + lv);
        }

        /// <summary>
        /// Sets the free chat count and diamonds on both the server and the client, then waits
        /// until the client shows both values.
        /// </summary>
        static void SetTalkFunds(int free, int diamonds)
        {
            lock (W.Sync)
            {
                Me.Counter.talkfreenum = free;
                Me.Db.diam = diamonds;
            }
            PushMe(new GameDef.DBPlayer { diam = diamonds }, new GameDef.DBCounter { talkfreenum = free });
            Assert.True(GameClient.WaitFor(() => MyInt(ePlayerDynPropert.talkfreenum) == free && MyInt(ePlayerDynPropert.Diamond) == diamonds), "talk funds");
            // Raising diamonds can bring up reward pop-ups in the city, so they are dismissed
            // before going on.
            DismissRewards();
        }

        static GameObject MyLine(string text)
        {
            // The latest of the main role's world lines with exactly this text, so an identical
            // older line is not the one matched.
            return Rows(ChatWorldGrid).LastOrDefault(r => Text(r, "LabelName") == Me.Name && LineText(r) == text);
        }

        /// <summary>
        /// Covers the world channel's level gate, free times, diamond payment, other players' lines
        /// and item links, restoring level and funds at the end.
        /// </summary>
        [Fact]
        public void ChatSendsWorldLinesWithTheFreeTimesOrDiamondsRefusesAsTheCodeSaysAndLinksItems()
        {
            PlayerState xan = Other("Xan", 28, 2, 0);
            // Level, free times and diamonds are saved here and restored in the outer finally,
            // since the test changes all three.
            int level, free, diamonds;
            lock (W.Sync)
            {
                level = Me.Db.occulv;
                free = Me.Counter.talkfreenum;
                diamonds = Me.Db.diam;
            }
            // The using covers the try and its finally, so funds and level are restored while
            // Xan's client is still connected.
            using (SecondClient x = new SecondClient(xan))
            try
            {
                OpenFromCity("OnChatBtnClick", "ChatPanel", "ChatPanel/LabelTipCount");
                try
                {
                    // under level 10 the world channel is refused
                    SetLevel(9);
                    // At level 9 with 3 free times, the line is refused with a box and the
                    // server's free count stays at 3.
                    SetTalkFunds(3, 100);
                    Assert.Equal("ok", GameClient.Do("type ChatPanel/Input hello all"));
                    Click("ChatPanel", "OnSubmitClick");
                    AssertBox("*<28659>*");
                    lock (W.Sync)
                        Assert.Equal(3, Me.Counter.talkfreenum);

                    // at level 10 a line uses a free time and comes back to everyone online
                    SetLevel(10);
                    // At level 10 the same text, still in the input, goes out: the line shows for
                    // the main role, Xan receives it, one free time is used (3 to 2), the tip
                    // label shows 2 of 3, and the input is cleared.
                    Click("ChatPanel", "OnSubmitClick");
                    Assert.True(GameClient.WaitFor(() => MyLine("hello all") != null), "my line in the world channel");
                    Assert.Equal("hello all", x.Expect<GameMsg.MsgS2C_Player_TalkText>(eMsgType.S2C_Player_TalkText).text);
                    lock (W.Sync)
                        Assert.Equal(2, Me.Counter.talkfreenum);
                    Assert.True(GameClient.WaitFor(() => GameClient.Label("ChatPanel/LabelTipCount") == "([e7d885]2/3[-])"), "the free times left");
                    Assert.Equal("", GameClient.UI("ChatPanel/Input").GetComponent<UIInput>().value);

                    // empty text sends nothing
                    int lines = Rows(ChatWorldGrid).Count;
                    // The input is empty now, so pressing send adds no row within half a second
                    // and uses no free time.
                    Click("ChatPanel", "OnSubmitClick");
                    GameClient.WaitFor(() => Rows(ChatWorldGrid).Count != lines, 0.5);
                    Assert.Equal(lines, Rows(ChatWorldGrid).Count);
                    lock (W.Sync)
                        Assert.Equal(2, Me.Counter.talkfreenum);

                    // the guild tab: refused without a guild (other tests may have put the role in one: then its line goes to the guild)
                    GuildSys guild = Global.GetSingel().itfSystem.GetSystem(GlobalSys.Guild) as GuildSys;
                    // The tab press itself brings the refusal box when the role has no guild, and
                    // the world panel stays open.
                    Click("ChatPanel", "OnTitleClick", "ButtonGangChat");
                    if (guild == null || !guild.itfSelfInfo.IsGuilder)
                    {
                        AssertBox("*<28955>*");
                        Assert.NotNull(GameClient.UI("ChatPanel/WorldScrollPanel"));
                        Assert.Null(GameClient.UI("ChatPanel/GuildScrollPanel"));
                    }
                    else
                    {
                        Assert.NotNull(GameClient.UI("ChatPanel/GuildScrollPanel"));
                        Assert.Equal("ok", GameClient.Do("type ChatPanel/Input guild line"));
                        Click("ChatPanel", "OnSubmitClick");
                        Assert.True(GameClient.WaitFor(() => Rows("ChatPanel/GuildScrollPanel/GuildChatScrollArea/Grid").Any(r => LineText(r) == "guild line")), "the guild line");
                        Click("ChatPanel", "OnTitleClick", "ButtonWordChat");
                    }

                    // with no free time left a line costs 5 diamonds, after a confirmation; without them it is refused
                    SetTalkFunds(0, 0);
                    // With no free times and no diamonds, one press gives two boxes in turn; the
                    // first AssertBox returns once the text changes, so the second can be checked,
                    // and no line appears.
                    Assert.Equal("ok", GameClient.Do("type ChatPanel/Input paid line"));
                    Click("ChatPanel", "OnSubmitClick");
                    AssertBox("*<28658>*");
                    AssertBox("*<28552>*");
                    GameClient.WaitFor(() => MyLine("paid line") != null, 0.5);
                    Assert.Null(MyLine("paid line"));
                    // With 7 diamonds the confirmation is accepted and the line is sent, leaving 7
                    // minus 5, that is 2, on both client and server.
                    SetTalkFunds(0, 7);
                    Click("ChatPanel", "OnSubmitClick");
                    AssertBox("*<28658>*");
                    Assert.True(GameClient.WaitFor(() => MyLine("paid line") != null), "the paid line");
                    Assert.True(GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Diamond) == 2), "5 diamonds paid");
                    lock (W.Sync)
                        Assert.Equal(2, Me.Db.diam);

                    // another player's line, and him among the speakers
                    SaysInWorld(x, "hi from Xan");
                    // Xan's line shows under his name, he is listed among the speakers with the
                    // same title as on his line, and the main role is not listed among them.
                    Assert.True(GameClient.WaitFor(() => Rows(ChatWorldGrid).Any(r => Text(r, "LabelName") == "Xan" && LineText(r) == "hi from Xan")), "Xan's line");
                    GameObject xanLine = Rows(ChatWorldGrid).Last(r => Text(r, "LabelName") == "Xan");
                    Assert.NotNull(Row(SpeakerGrid, "Xan"));
                    Assert.Equal(Text(xanLine, "LabelTitle"), Text(Row(SpeakerGrid, "Xan"), "LabelTitle"));
                    Assert.Null(Row(SpeakerGrid, Me.Name));
                    // A face number too long for an int shows as text, and the channel goes on.
                    SaysInWorld(x, "&99999999999&");
                    // The face number has 11 nines, 99999999999, above int's largest value
                    // 2147483647; the next line must still show after it.
                    SaysInWorld(x, "after it");
                    Assert.True(GameClient.WaitFor(() => Rows(ChatWorldGrid).Any(r => LineText(r) == "&99999999999&")
                        && Rows(ChatWorldGrid).Any(r => LineText(r) == "after it")), "the lines after a long number");
                }
                finally
                {
                    BackToCity("ChatPanel", "OnCloseChatPanelBtnClick");
                }

                // an item link from a tip: a piece's tip shows it in the world channel
                SetTalkFunds(3, diamonds);
                // Free times are restored before the link is sent, so the link line costs no
                // diamonds.
                GameDef.Goods piece;
                // A piece from container 1 is used if there is one, else one from container 2;
                // which one it is decides below how its tip is opened.
                lock (W.Sync)
                    piece = Me.Goods.FirstOrDefault(g => g.container == 1) ?? Me.Goods.FirstOrDefault(g => g.container == 2);
                Assert.NotNull(piece);
                int sid = piece.tempid;
                GameClient.LoginToCity();
                Click("MainPanel", "OnBagBtnClick");
                try
                {
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("BagPanel/ObjPropertyInfor/LabelGold") != null && GameClient.Label("BagPanel/ObjPropertyInfor/LabelGold") != ""), "the bag");
                    // A piece in container 1 is pressed through the equip slot named by its equip
                    // type; otherwise the bag's equip grid is polled for the cell whose LabelGuid
                    // holds the piece's guid, and that cell is pressed.
                    if (piece.container == 1)
                        Click("BagPanel", "OnBodyEquipItemClick", "EquipArea/EquipType" + DataManager.GetSingel().itfEquipDataPropert.GetProperty(sid).ToInt(eEquipDataPropert.EquipType));
                    else
                    {
                        GameObject cell = null;
                        Assert.True(GameClient.WaitFor(() => (cell = Rows("BagPanel/BagInforPanel/ObjBagEquipPanel/Scroll ViewEquip/Grid").FirstOrDefault(c => Text(c, "LabelGuid") == piece.guid)) != null), "the piece in the bag");
                        ClickOn("BagPanel", "OnBagItemClick", cell);
                    }
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel") != null), "the tip");
                    // The tip's show button posts the piece to the world channel; the tip closes
                    // and Xan's client gets a link message carrying the piece's guid.
                    Click("TipsPanel", "OnShowBtnClick");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel") == null), "the tip closed");
                    Assert.Equal(piece.guid, x.Expect<GameMsg.MsgS2C_Player_TalkLink>(eMsgType.S2C_Player_TalkLink).goods.guid);
                }
                finally
                {
                    if (GameClient.UI("TipsPanel") != null)
                        GameClient.Do("click TipsPanel OnBackClick");
                    BackToCity("BagPanel", "OnCloseBagPanelBtnClick");
                }

                OpenFromCity("OnChatBtnClick", "ChatPanel", "ChatPanel/LabelTipCount");
                try
                {
                    // The link line reads as the item's name marker in brackets, and its row holds
                    // the piece's guid. Pressing the row's link button opens a tip whose name
                    // label wraps the piece's tempid, so tempid 12 would show as *<12>*.
                    string link = "[ *<" + DataManager.GetSingel().itfEquipDataPropert.GetProperty(sid).ToString(eEquipDataPropert.Name) + ">* ]";
                    Assert.True(GameClient.WaitFor(() => MyLine(link) != null), "the link line");
                    GameObject row = MyLine(link);
                    Assert.Equal(piece.guid, Text(row, "LabelGuid"));
                    Click("ChatPanel", "OnItemLinkClick", "WorldScrollPanel/WorldChatScrollArea/Grid/" + row.name + "/LinkTalkType/ButtonLink");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel") != null), "the linked item's tip");
                    Assert.Equal("*<" + sid + ">*", GameClient.Label("TipsPanel/PublicInfor/LabelNameAndOther"));
                    Click("TipsPanel", "OnBackClick");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel") == null), "the tip closed");
                }
                finally
                {
                    if (GameClient.UI("TipsPanel") != null)
                        GameClient.Do("click TipsPanel OnBackClick");
                    BackToCity("ChatPanel", "OnCloseChatPanelBtnClick");
                }
            }
            finally
            {
                // Runs even after a failure, so the next test finds the role's original free
                // times, diamonds and level.
                SetTalkFunds(free, diamonds);
                SetLevel(level);
            }
        }

        // ---- view a player ----

        const string InfoPanel = "PlayerInforPanel";

        [Fact]
        public void ViewingAFriendOrASpeakerShowsTheirNameLevelAndEquipment()
        {
            // Sol is made a friend below; Tam stays a non-friend who only speaks in chat.
            PlayerState sol = Other("Sol", 26, 1, 1);
            PlayerState tam = Other("Tam", 14, 3, 0);
            // Sol gets item 61001 in container 1 unless he already has something there, so his
            // equipment slot has something to show.
            lock (W.Sync)
            {
                if (!sol.Goods.Any(g => g.container == 1))
                    W.AddGoods(sol, 1, 61001, 1);
            }
            using (SecondClient s = new SecondClient(sol))
            using (SecondClient t = new SecondClient(tam))
            {
                // a friend, from the friend list's row menu
                OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
                try
                {
                    // Befriending is skipped when Sol already is a friend.
                    if (FriendSys.IsOwnFriend(sol.Guid) == null)
                        Befriend(s);
                    FriendTab(1);
                    Assert.True(GameClient.WaitFor(() => Row(FriendGrid, "Sol") != null), "Sol listed");
                    GameObject row = Row(FriendGrid, "Sol");
                    // Pressing Sol's row opens its pop-up menu, whose look command opens the
                    // information panel for him.
                    ClickOn("FriendPanel", "FriendItemClick", row);
                    Assert.True(GuiManager.GetPanelObj(row, "LookInforPopMenu").activeSelf);
                    Click("FriendPanel", "OnLookPlayerInforClick");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI(InfoPanel + "/LabelRoleNames") != null), "the player's information");
                    Assert.Equal("Sol", GameClient.Label(InfoPanel + "/LabelRoleNames"));
                    // The level label is a marker followed by the level, 26 for Sol, and equipment
                    // slot 0 shows the item's marker.
                    Assert.Equal("*<28890>*26", GameClient.Label(InfoPanel + "/LabelLevel"));
                    Assert.Equal("*<61001>*", GameClient.Label(InfoPanel + "/EquipArea/EquipType0/LabelName"));
                    // As a friend, Sol gets the friend buttons, including mail, and none of the
                    // non-friend ones.
                    Assert.NotNull(GameClient.UI(InfoPanel + "/FriendBtnInfor/ButtonSendEmail"));
                    Assert.Null(GameClient.UI(InfoPanel + "/NotFriendBtnInfor"));

                    // write to the friend from here
                    Click(InfoPanel, "OnSendEmailBtnClick");
                    // Mail started from the information panel is addressed to Sol; it is closed
                    // unsent, then the information panel is closed.
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel/LabelPlayerName") != null && GameClient.Label("InputMailPanel/LabelPlayerName") == "Sol"), "the mail to Sol");
                    Click("InputMailPanel", "OnInputPanelCloseClick");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "mail closed");
                    Click(InfoPanel, "OnClosePlayerInfor");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI(InfoPanel) == null), "information closed");
                }
                finally
                {
                    BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
                }

                // a speaker in the chat who is no friend: add him from the information
                OpenFromCity("OnChatBtnClick", "ChatPanel", "ChatPanel/LabelTipCount");
                try
                {
                    // Tam speaks so that he can be selected among the speakers and viewed from the
                    // chat.
                    SaysInWorld(t, "hello from Tam");
                    Assert.True(GameClient.WaitFor(() => Row(SpeakerGrid, "Tam") != null), "Tam among the speakers");
                    ClickOn("ChatPanel", "OnTalkPlayerClick", Row(SpeakerGrid, "Tam"));
                    Click("ChatPanel", "OnLookPlayerInforClick");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI(InfoPanel + "/LabelRoleNames") != null), "the speaker's information");
                    Assert.Equal("Tam", GameClient.Label(InfoPanel + "/LabelRoleNames"));
                    Assert.Equal("*<28890>*14", GameClient.Label(InfoPanel + "/LabelLevel"));
                    // a pastor's agility and intelligence (unlike a knight's, they differ) on the labels the bag gives them
                    Player viewed = (Global.GetSingel().GetSys(GlobalSys.PlayerInfor) as PlayerInforEntitySys).player;
                    Assert.Equal(viewed.itfDynPropert.ToInt(ePlayerDynPropert.Dexterity).ToString(), GameClient.Label(InfoPanel + "/PropertyInforPanel/PropertyBaseInforPanel/LabelBrightValue"));
                    Assert.Equal(viewed.itfDynPropert.ToInt(ePlayerDynPropert.Intellect).ToString(), GameClient.Label(InfoPanel + "/PropertyInforPanel/PropertyBaseInforPanel/LabelIntelligenceValue"));
                    // Tam is no friend, so the add button is offered; pressing it shows a box and
                    // stores a request at Tam on the server.
                    Assert.NotNull(GameClient.UI(InfoPanel + "/NotFriendBtnInfor/ButtonAddFriend"));
                    Click(InfoPanel, "OnAddFriendBtnClick");
                    AssertBox("*<28891>*");
                    Assert.True(GameClient.WaitFor(() => { lock (W.Sync) return tam.FriendRequests.Contains(Me.Guid); }), "the request at Tam");
                    Click(InfoPanel, "OnClosePlayerInfor");
                    Assert.True(GameClient.WaitFor(() => GameClient.UI(InfoPanel) == null), "information closed");
                }
                finally
                {
                    // An information panel left open by a failure is closed before the chat panel.
                    if (GameClient.UI(InfoPanel) != null)
                        GameClient.Do("click " + InfoPanel + " OnClosePlayerInfor");
                    BackToCity("ChatPanel", "OnCloseChatPanelBtnClick");
                }
            }
        }

        // ---- send a request, answer a request ----

        [Fact]
        public void AFriendRequestIsSentFromSearchAndARequestAnsweredBringsTheNewFriend()
        {
            PlayerState ivo = Other("Ivo", 17, 2, 1);
            PlayerState jory = Other("Jory", 21, 3, 0);
            PlayerState kell = Other("Kell", 15, 1, 1);
            // Ivo gets a request from the main role; Jory and Kell send requests to it through
            // their own clients.
            OpenFromCity("OnFriendBtnClick", "FriendPanel", "FriendPanel/LabelFriendNum");
            try
            {
                // send: search Ivo, press his row's add button
                Search("Ivo");
                // The add button on Ivo's search row sends the request, and the server must then
                // hold it at Ivo.
                Assert.True(GameClient.WaitFor(() => Row(SearchGrid, "Ivo") != null), "Ivo found");
                ClickOn("FriendPanel", "OnAddFriendBtnClick", GuiManager.GetPanelObj(Row(SearchGrid, "Ivo"), "ButtonAddFriend"));
                AssertBox("*<28891>*");
                Assert.True(GameClient.WaitFor(() => { lock (W.Sync) return ivo.FriendRequests.Contains(Me.Guid); }), "the request waits at Ivo");

                // answer: Jory and Kell (second clients) ask; Jory is agreed, Kell refused
                using (SecondClient j = new SecondClient(jory))
                using (SecondClient k = new SecondClient(kell))
                {
                    // Both requests are sent through second clients; the client must show the tip
                    // on tab 3's button and list both rows.
                    j.Send(eMsgType.C2S_Friend_Req, new GameMsg.MsgC2S_Friend_Req { playerguid = Me.Guid });
                    k.Send(eMsgType.C2S_Friend_Req, new GameMsg.MsgC2S_Friend_Req { playerguid = Me.Guid });
                    Assert.True(GameClient.WaitFor(() => GameClient.UI("FriendPanel/ButtonMenu3/BackFriendTips") != null), "the request tip");
                    FriendTab(3);
                    Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Jory") != null && Row(RequestGrid, "Kell") != null), "the requests listed");
                    Assert.Equal("Lv21", Text(Row(RequestGrid, "Jory"), "LabelLv"));

                    // Agreeing links both sides on the server, and Jory's client receives the add
                    // message whose linkman is the main role.
                    ClickOn("FriendPanel", "OnAgreeBtnClick", GuiManager.GetPanelObj(Row(RequestGrid, "Jory"), "ButtonAgree"));
                    Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Jory") == null), "Jory's request answered");
                    Assert.True(Linked(Me, jory));
                    Assert.Equal(Me.Guid, j.Expect<GameMsg.MsgS2C_Friend_Add>(eMsgType.S2C_Friend_Add).linkman.player.guid);

                    // Refusing Kell leaves no link, and neither request remains in the server's
                    // list.
                    ClickOn("FriendPanel", "OnDisAgreeBtnClick", GuiManager.GetPanelObj(Row(RequestGrid, "Kell"), "ButtonDisAgree"));
                    Assert.True(GameClient.WaitFor(() => Row(RequestGrid, "Kell") == null), "Kell's request answered");
                    Assert.False(Linked(Me, kell));
                    lock (W.Sync)
                        Assert.Empty(Me.FriendRequests.Where(g => g == jory.Guid || g == kell.Guid));

                    // the new friend arrives in the friend list
                    FriendTab(1);
                    // The agreed friend must show in the friend list without logging in again.
                    Assert.True(GameClient.WaitFor(() => Row(FriendGrid, "Jory") != null), "Jory in the friend list");

                    // an existing friend is refused: no add button on his search row, and the press is refused
                    Search("Jory");
                    // An existing friend's search row hides its add button; pressing it anyway
                    // through its path must give a refusal box and store no request at Jory.
                    Assert.True(GameClient.WaitFor(() => Row(SearchGrid, "Jory") != null), "Jory found");
                    GameObject row = Row(SearchGrid, "Jory");
                    Assert.False(GuiManager.GetPanelObj(row, "ButtonAddFriend").activeSelf);
                    ClickOn("FriendPanel", "OnAddFriendBtnClick", GuiManager.GetPanelObj(row, "ButtonAddFriend"));
                    AssertBox("*<28901>*");
                    lock (W.Sync)
                        Assert.DoesNotContain(Me.Guid, jory.FriendRequests);
                }
            }
            finally
            {
                BackToCity("FriendPanel", "OnCloseFriendPanelBtnClick");
            }
        }
    }
}
