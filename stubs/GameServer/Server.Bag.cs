// Stand-in for the game's login and game server: the bag, depot, appearance flag and title requests.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    public sealed partial class Server
    {
        /// <summary>The room of each bag container (equipment, gems, goods), as the client counts it (BagPanel: n/80).</summary>
        public const int BagRoom = 80;

        /// <summary>The table a goods' table id is in: 2 equipment (equip), 3 gems (gem), 4 goods (item); 0 none.</summary>
        static int BagContainerOf(int tempId)
        {
            if (DataTable.Get("equip").Has(tempId))
                return (int)eGoodsContainer.eGoodsContai_PackEquip;
            if (DataTable.Get("gem").Has(tempId))
                return (int)eGoodsContainer.eGoodsContai_PackGem;
            if (DataTable.Get("item").Has(tempId))
                return (int)eGoodsContainer.eGoodsContai_PackItem;
            return 0;
        }

        static string BagTableOf(int container)
        {
            return container == (int)eGoodsContainer.eGoodsContai_PackGem ? "gem" : container == (int)eGoodsContainer.eGoodsContai_PackItem ? "item" : "equip";
        }

        static void SendBagContainer(Session s, Goods g)
        {
            s.Send(eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = g.guid, container = g.container } });
        }

        /// <summary>Takes NUM from a stack: the new count (Update), or Del when none is left.</summary>
        void TakeFromStack(Session s, Goods g, int num)
        {
            g.num -= num;
            if (g.num > 0)
                s.Send(eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = g.guid, num = g.num } });
            else
            {
                s.Player.Goods.Remove(g);
                s.Send(eMsgType.S2C_Goods_Del, new MsgS2C_Goods_Del { goodsguid = g.guid });
            }
        }

        void SendBagPlayer(Session s, DBPlayer part)
        {
            s.Send(eMsgType.S2C_Player_Update, new MsgS2C_Player_Update { playerguid = s.Player.Guid, gsplayer = new GSPlayer { dbplayer = part } });
        }

        [Handles(eMsgType.C2S_Goods_EquipPut)]
        void OnGoodsEquipPut(Session s, MsgC2S_Goods_EquipPut msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = FindGoods(p, msg.equipguid, (int)eGoodsContainer.eGoodsContai_PackEquip);
            if (g == null)
                return;
            DataTable equip = DataTable.Get("equip");
            int slot = equip.Int(g.tempid, "EquipType");
            // The piece worn in that slot goes back to the bag first, then the new one is worn.
            Goods worn = p.Goods.Find(x => x.container == (int)eGoodsContainer.eGoodsContai_Equip && equip.Int(x.tempid, "EquipType") == slot);
            if (worn != null)
            {
                worn.container = (int)eGoodsContainer.eGoodsContai_PackEquip;
                SendBagContainer(s, worn);
            }
            g.container = (int)eGoodsContainer.eGoodsContai_Equip;
            SendBagContainer(s, g);
        }

        [Handles(eMsgType.C2S_Goods_EquipOut)]
        void OnGoodsEquipOut(Session s, MsgC2S_Goods_EquipOut msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = FindGoods(p, msg.equipguid, (int)eGoodsContainer.eGoodsContai_Equip);
            if (g == null)
                return;
            if (p.Goods.Count(x => x.container == (int)eGoodsContainer.eGoodsContai_PackEquip) >= BagRoom)
            {
                s.SendError(eGameResult.eGT_GOODS_No_Enough_Free_Grid);
                return;
            }
            g.container = (int)eGoodsContainer.eGoodsContai_PackEquip;
            SendBagContainer(s, g);
        }

        [Handles(eMsgType.C2S_Goods_ItemUse)]
        void OnGoodsItemUse(Session s, MsgC2S_Goods_ItemUse msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = FindGoods(p, msg.goodsguid, (int)eGoodsContainer.eGoodsContai_PackItem);
            if (g == null || g.num <= 0)
                return;
            TakeFromStack(s, g, 1);
            s.Send(eMsgType.S2C_Goods_ItemUse, new MsgS2C_Goods_ItemUse { goodsguid = g.guid });
        }

        [Handles(eMsgType.C2S_Goods_ItemSell)]
        void OnGoodsItemSell(Session s, MsgC2S_Goods_ItemSell msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = FindGoods(p, msg.goodsguid, (int)eGoodsContainer.eGoodsContai_PackEquip, (int)eGoodsContainer.eGoodsContai_PackGem, (int)eGoodsContainer.eGoodsContai_PackItem);
            if (g == null || msg.goodsnum <= 0 || msg.goodsnum > g.num)
                return;
            // The table's ShopMoney is what one piece sells for (TipsPanel.SetPriceVal shows it as the sale price).
            int price = DataTable.Get(BagTableOf(g.container)).Int(g.tempid, "ShopMoney");
            TakeFromStack(s, g, msg.goodsnum);
            p.Db.gold += price * msg.goodsnum;
            SendBagPlayer(s, new DBPlayer { gold = p.Db.gold });
        }

        /// <summary>Moves depot goods into the bag containers their tables name while there is room; the moved ones.</summary>
        List<Goods> PickupFromDepot(Session s, IEnumerable<Goods> depot)
        {
            PlayerState p = s.Player;
            List<Goods> moved = new List<Goods>();
            foreach (Goods g in depot.ToList())
            {
                int container = BagContainerOf(g.tempid);
                if (container == 0 || p.Goods.Count(x => x.container == container) >= BagRoom)
                    continue;
                g.container = container;
                if (container == (int)eGoodsContainer.eGoodsContai_PackEquip && g.equip == null)
                    g.equip = new GoodsProperty { forgelev = 0, forgeexp = 0, attrlist = RollAttrs(g.tempid) };
                moved.Add(g);
            }
            if (moved.Count > 0)
            {
                MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
                add.goods.AddRange(moved);
                s.Send(eMsgType.S2C_Goods_Add, add);
            }
            MsgS2C_Goods_DepotPickup ans = new MsgS2C_Goods_DepotPickup();
            ans.goodsguid.AddRange(moved.Select(g => g.guid));
            s.Send(eMsgType.S2C_Goods_DepotPickup, ans);
            return moved;
        }

        [Handles(eMsgType.C2S_Goods_DepotPickup)]
        void OnGoodsDepotPickup(Session s, MsgC2S_Goods_DepotPickup msg)
        {
            if (s.Player == null)
                return;
            Goods g = FindGoods(s.Player, msg.goodsguid, (int)eGoodsContainer.eGoodsContai_PackDepot);
            PickupFromDepot(s, g != null ? new[] { g } : new Goods[0]);
        }

        [Handles(eMsgType.C2S_Goods_DepotPickupAll)]
        void OnGoodsDepotPickupAll(Session s)
        {
            if (s.Player == null)
                return;
            PickupFromDepot(s, s.Player.Goods.Where(g => g.container == (int)eGoodsContainer.eGoodsContai_PackDepot));
        }

        [Handles(eMsgType.C2S_Player_SetMagicFlag)]
        void OnPlayerSetMagicFlag(Session s, MsgC2S_Player_SetMagicFlag msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            p.Db.magic = msg.trunon ? 1 : 0;
            s.Send(eMsgType.S2C_Player_SetMagicFlag, new MsgS2C_Player_SetMagicFlag { trunon = msg.trunon });
            SendBagPlayer(s, new DBPlayer { magic = p.Db.magic });
        }

        [Handles(eMsgType.C2S_Title_Change)]
        void OnTitleChange(Session s, MsgC2S_Title_Change msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            int id = (int)msg.title_id;
            if (p.Db.titlelist == null || !p.Db.titlelist.title.Exists(t => t.id == id))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            p.Db.title = id;
            s.Send(eMsgType.S2C_Title_Change, new MsgS2C_Title_Change { title_id = (uint)id });
            SendBagPlayer(s, new DBPlayer { title = id });
        }
    }
}
