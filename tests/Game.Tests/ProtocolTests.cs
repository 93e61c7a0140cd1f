/*
 * Sends a goods message with a two-item nested list through the client's MsgManager to a loopback
 * listener, reads the raw bytes back with ByteBuffer, and decodes them to check the id and the
 * nested list.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using AnyPlay;
using GameDef;
using GameMsg;
using MsgId;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void AMessageSentByTheClientIsReadBackWithItsNestedList()
        {
            GameClient.Restart();
            // Port 0 lets the operating system pick a free port, which is then read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                bool connected = false;
                MsgManager.GetSingel().StartNetWork("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), ok => connected = ok);
                // Blocks until the client connects. The connect callback sets `connected`
                // separately, so the test waits for that too.
                Socket peer = listener.AcceptSocket();
                Assert.True(GameClient.WaitFor(() => connected));

                MsgS2C_LOGIN_PlayerGoods sent = new MsgS2C_LOGIN_PlayerGoods { goodslist = new GoodsList() };
                sent.goodslist.goods.Add(new GameDef.Goods { guid = "g1", tempid = 1001, container = 2, num = 1 });
                sent.goodslist.goods.Add(new GameDef.Goods { guid = "g2", tempid = 3001, container = 4, num = 7 });
                MsgManager.GetSingel().SendMessage(eMsgType.S2C_LOGIN_PlayerGoods, sent);

                List<KeyValuePair<System.Enum, byte[]>> read = new List<KeyValuePair<System.Enum, byte[]>>();
                ByteBuffer<eMsgType> buffer = new ByteBuffer<eMsgType>();
                // For each complete message read, the callback receives its id and body bytes.
                buffer.SetPostFuc((id, body) => read.Add(new KeyValuePair<System.Enum, byte[]>(id, body)));
                // ReadMsg is called only when bytes are waiting, so the wait loop never blocks on
                // an empty socket.
                Assert.True(GameClient.WaitFor(() => { if (peer.Available > 0) buffer.ReadMsg(peer); return read.Count > 0; }));

                Assert.Equal(eMsgType.S2C_LOGIN_PlayerGoods, read[0].Key);
                MsgS2C_LOGIN_PlayerGoods got = new tagProtoMsg { msg = read[0].Value }.GetMsg<MsgS2C_LOGIN_PlayerGoods>();
                Assert.Equal(new[] { "g1", "g2" }, got.goodslist.goods.ConvertAll(g => g.guid));
                // Checks the second goods entry's template id (3001) and count (7).
                Assert.Equal(new[] { 3001, 7 }, new[] { got.goodslist.goods[1].tempid, got.goodslist.goods[1].num });
                peer.Close();
            }
            finally { listener.Stop(); }
        }
    }
}
