#pragma warning disable 1591

namespace GameDef
{
	#region Enum

	/// <summary>
	/// The attribute indexes fall into three numbered blocks with gaps between them: player values
	/// 0 to 20, occupation values 100 to 110, and goods values 1000 to 1040. A new index can go
	/// into a block's unused range without shifting any existing number. Renumbering a member
	/// changes the integer written to the wire, so data already serialized with the old number
	/// would read back as a different attribute.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eAttributeIndex")]
	public enum eAttributeIndex
	{
		/// <summary>
		/// The player block runs contiguously from 0 to 20 with no holes, so every integer in that
		/// range names a member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Guid", Value = 0)]
		eAttrIndex_Player_Guid = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Name", Value = 1)]
		eAttrIndex_Player_Name = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Gold", Value = 2)]
		eAttrIndex_Player_Gold = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Diam", Value = 3)]
		eAttrIndex_Player_Diam = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Love", Value = 4)]
		eAttrIndex_Player_Love = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Occu", Value = 5)]
		eAttrIndex_Player_Occu = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Title", Value = 6)]
		eAttrIndex_Player_Title = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Sex", Value = 7)]
		eAttrIndex_Player_Sex = 7,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Mobility", Value = 8)]
		eAttrIndex_Player_Mobility = 8,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_Consti", Value = 9)]
		eAttrIndex_Player_Consti = 9,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_CreateTime", Value = 10)]
		eAttrIndex_Player_CreateTime = 10,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_LoginTime", Value = 11)]
		eAttrIndex_Player_LoginTime = 11,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_PassNum", Value = 12)]
		eAttrIndex_Player_PassNum = 12,
		/// <summary>
		/// The eight EquipLv members from 13 to 20 follow the same slot order as eEquipPos (Main,
		/// Sub, Head, Body, Cloak, Neck, Ring, Art). Each index therefore equals 13 plus the slot
		/// value: Ring is slot 6 and 13 + 6 = 19, which is eAttrIndex_Player_EquipLv_Ring.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Main", Value = 13)]
		eAttrIndex_Player_EquipLv_Main = 13,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Sub", Value = 14)]
		eAttrIndex_Player_EquipLv_Sub = 14,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Head", Value = 15)]
		eAttrIndex_Player_EquipLv_Head = 15,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Body", Value = 16)]
		eAttrIndex_Player_EquipLv_Body = 16,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Cloak", Value = 17)]
		eAttrIndex_Player_EquipLv_Cloak = 17,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Neck", Value = 18)]
		eAttrIndex_Player_EquipLv_Neck = 18,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Ring", Value = 19)]
		eAttrIndex_Player_EquipLv_Ring = 19,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Player_EquipLv_Art", Value = 20)]
		eAttrIndex_Player_EquipLv_Art = 20,
		/// <summary>
		/// The occupation block starts at 100, leaving 21 to 99 unused between it and the player
		/// block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Exp", Value = 100)]
		eAttrIndex_Occu_Exp = 100,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Lev", Value = 101)]
		eAttrIndex_Occu_Lev = 101,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Id", Value = 102)]
		eAttrIndex_Occu_Id = 102,
		/// <summary>
		/// The eight skill indexes run from 103 to 110: A01 to A04 take 103 to 106, and P01 to P04
		/// take 107 to 110. So P01 sits four above A01, and the member with suffix n in either
		/// group is its group's first member plus n - 1.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_A01", Value = 103)]
		eAttrIndex_Occu_Skill_A01 = 103,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_A02", Value = 104)]
		eAttrIndex_Occu_Skill_A02 = 104,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_A03", Value = 105)]
		eAttrIndex_Occu_Skill_A03 = 105,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_A04", Value = 106)]
		eAttrIndex_Occu_Skill_A04 = 106,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_P01", Value = 107)]
		eAttrIndex_Occu_Skill_P01 = 107,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_P02", Value = 108)]
		eAttrIndex_Occu_Skill_P02 = 108,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_P03", Value = 109)]
		eAttrIndex_Occu_Skill_P03 = 109,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Occu_Skill_P04", Value = 110)]
		eAttrIndex_Occu_Skill_P04 = 110,
		/// <summary>
		/// The goods block starts at 1000 and runs contiguously to 1040.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Guid", Value = 1000)]
		eAttrIndex_Goods_Guid = 1000,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_OwnerID", Value = 1001)]
		eAttrIndex_Goods_OwnerID = 1001,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_TempID", Value = 1002)]
		eAttrIndex_Goods_TempID = 1002,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Type", Value = 1003)]
		eAttrIndex_Goods_Type = 1003,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Contain", Value = 1004)]
		eAttrIndex_Goods_Contain = 1004,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Pos", Value = 1005)]
		eAttrIndex_Goods_Pos = 1005,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Num", Value = 1006)]
		eAttrIndex_Goods_Num = 1006,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Stre", Value = 1007)]
		eAttrIndex_Goods_Stre = 1007,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Dext", Value = 1008)]
		eAttrIndex_Goods_Dext = 1008,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Inte", Value = 1009)]
		eAttrIndex_Goods_Inte = 1009,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Cons", Value = 1010)]
		eAttrIndex_Goods_Cons = 1010,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Hp", Value = 1011)]
		eAttrIndex_Goods_Hp = 1011,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_PhyAtk", Value = 1012)]
		eAttrIndex_Goods_PhyAtk = 1012,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_MagAtk", Value = 1013)]
		eAttrIndex_Goods_MagAtk = 1013,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_PhyDef", Value = 1014)]
		eAttrIndex_Goods_PhyDef = 1014,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_MagDef", Value = 1015)]
		eAttrIndex_Goods_MagDef = 1015,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Evade", Value = 1016)]
		eAttrIndex_Goods_Evade = 1016,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_CritRate", Value = 1017)]
		eAttrIndex_Goods_CritRate = 1017,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_CritAtk", Value = 1018)]
		eAttrIndex_Goods_CritAtk = 1018,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Rest", Value = 1019)]
		eAttrIndex_Goods_Rest = 1019,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_PhyImm", Value = 1020)]
		eAttrIndex_Goods_PhyImm = 1020,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_MagImm", Value = 1021)]
		eAttrIndex_Goods_MagImm = 1021,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_HitRate", Value = 1022)]
		eAttrIndex_Goods_HitRate = 1022,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Break", Value = 1023)]
		eAttrIndex_Goods_Break = 1023,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Resi", Value = 1024)]
		eAttrIndex_Goods_Resi = 1024,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_BlockRate", Value = 1025)]
		eAttrIndex_Goods_BlockRate = 1025,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_Block", Value = 1026)]
		eAttrIndex_Goods_Block = 1026,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_FirAtk", Value = 1027)]
		eAttrIndex_Goods_FirAtk = 1027,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_IceAtk", Value = 1028)]
		eAttrIndex_Goods_IceAtk = 1028,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_LgtAtk", Value = 1029)]
		eAttrIndex_Goods_LgtAtk = 1029,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_FirDef", Value = 1030)]
		eAttrIndex_Goods_FirDef = 1030,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_IceDef", Value = 1031)]
		eAttrIndex_Goods_IceDef = 1031,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_LgtDef", Value = 1032)]
		eAttrIndex_Goods_LgtDef = 1032,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_CDTime", Value = 1033)]
		eAttrIndex_Goods_CDTime = 1033,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_AtkSpeed", Value = 1034)]
		eAttrIndex_Goods_AtkSpeed = 1034,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_MovSpeed", Value = 1035)]
		eAttrIndex_Goods_MovSpeed = 1035,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_AllResi", Value = 1036)]
		eAttrIndex_Goods_AllResi = 1036,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_EquipGem", Value = 1037)]
		eAttrIndex_Goods_EquipGem = 1037,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_EquipForgeLev", Value = 1038)]
		eAttrIndex_Goods_EquipForgeLev = 1038,
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_EquipForgeExp", Value = 1039)]
		eAttrIndex_Goods_EquipForgeExp = 1039,
		/// <summary>
		/// This is the highest attribute index. A new goods entry added here at 1041 keeps the
		/// block contiguous.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eAttrIndex_Goods_EquipRandAttr", Value = 1040)]
		eAttrIndex_Goods_EquipRandAttr = 1040,
	}


	/// <summary>
	/// Equipment slots are numbered 0 to 7 with no gaps.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eEquipPos")]
	public enum eEquipPos
	{
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Main", Value = 0)]
		eEquipPos_Main = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Sub", Value = 1)]
		eEquipPos_Sub = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Head", Value = 2)]
		eEquipPos_Head = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Body", Value = 3)]
		eEquipPos_Body = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Cloak", Value = 4)]
		eEquipPos_Cloak = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Neck", Value = 5)]
		eEquipPos_Neck = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Ring", Value = 6)]
		eEquipPos_Ring = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Art", Value = 7)]
		eEquipPos_Art = 7,
		/// <summary>
		/// eEquipPos_Max equals the count of the real slots before it (0 through 7, which is
		/// eight). It can size a per-slot array or bound a loop such as i &lt; 8, but it is not
		/// itself a slot.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eEquipPos_Max", Value = 8)]
		eEquipPos_Max = 8,
	}


	/// <summary>
	/// Fight kinds run from 1 to 11, and the first named member is eFightType_NULL with value 1.
	/// The C# default of an eFightType field is 0, which matches no named member, so a zero value
	/// has to be handled separately from eFightType_NULL.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eFightType")]
	public enum eFightType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_NULL", Value = 1)]
		eFightType_NULL = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Gate", Value = 2)]
		eFightType_Gate = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Sport", Value = 3)]
		eFightType_Sport = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Rob", Value = 4)]
		eFightType_Rob = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Friend", Value = 5)]
		eFightType_Friend = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Demon48", Value = 6)]
		eFightType_Demon48 = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Defense", Value = 7)]
		eFightType_Defense = 7,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_Hero30s", Value = 8)]
		eFightType_Hero30s = 8,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_GuildActivity", Value = 9)]
		eFightType_GuildActivity = 9,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_WorldBoss", Value = 10)]
		eFightType_WorldBoss = 10,
		[global::ProtoBuf.ProtoEnum(Name = "eFightType_GuildPvp", Value = 11)]
		eFightType_GuildPvp = 11,
	}


	/// <summary>
	/// Game events are numbered 0 to 4 contiguously, followed by a terminating count.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGameEvent")]
	public enum eGameEvent
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_Login", Value = 0)]
		eGameEvent_Login = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_Cost", Value = 1)]
		eGameEvent_Cost = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_Coin", Value = 2)]
		eGameEvent_Coin = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_OccuUplv", Value = 3)]
		eGameEvent_OccuUplv = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_KillMonster", Value = 4)]
		eGameEvent_KillMonster = 4,
		/// <summary>
		/// eGameEvent_Max is 5, which is the number of real events 0 to 4. It can size a per-event
		/// array.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eGameEvent_Max", Value = 5)]
		eGameEvent_Max = 5,
	}


	/// <summary>
	/// Gate levels use the powers of two 1, 2, 4 and 8 rather than their level numbers, so they can
	/// be combined into one integer. For example, eGateLv1 | eGateLv3 gives 5. Casting a plain
	/// level number does not give the matching member: (eGateLv)3 has no name, and eGateLv3 is 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGateLv")]
	public enum eGateLv
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGateLv1", Value = 1)]
		eGateLv1 = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGateLv2", Value = 2)]
		eGateLv2 = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGateLv3", Value = 4)]
		eGateLv3 = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGateLv4", Value = 8)]
		eGateLv4 = 8,
	}


	/// <summary>
	/// Gem colors are a plain contiguous sequence from 0 to 4. The default value 0 is
	/// eGemType_Green.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGemType")]
	public enum eGemType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGemType_Green", Value = 0)]
		eGemType_Green = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eGemType_Red", Value = 1)]
		eGemType_Red = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGemType_Yellow", Value = 2)]
		eGemType_Yellow = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGemType_Purple", Value = 3)]
		eGemType_Purple = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGemType_White", Value = 4)]
		eGemType_White = 4,
	}


	/// <summary>
	/// eGlobal holds two unrelated numeric limits as enum members rather than a sequence or a set
	/// of flags. The values are 999 and 30, and they are listed out of ascending order.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGlobal")]
	public enum eGlobal
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGlobal_MaxLove", Value = 999)]
		eGlobal_MaxLove = 999,
		[global::ProtoBuf.ProtoEnum(Name = "eGlobal_MaxMobility", Value = 30)]
		eGlobal_MaxMobility = 30,
	}


	/// <summary>
	/// Container values 0 to 6 are contiguous, but 7 to 9 are unused before eGoodsContai_Vendue
	/// (10) and eGoodsContai_Mail (11). The default value 0 is eGoodsContai_Unknow.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGoodsContainer")]
	public enum eGoodsContainer
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_Unknow", Value = 0)]
		eGoodsContai_Unknow = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_Equip", Value = 1)]
		eGoodsContai_Equip = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_PackEquip", Value = 2)]
		eGoodsContai_PackEquip = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_PackGem", Value = 3)]
		eGoodsContai_PackGem = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_PackItem", Value = 4)]
		eGoodsContai_PackItem = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_PackDepot", Value = 5)]
		eGoodsContai_PackDepot = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_Player", Value = 6)]
		eGoodsContai_Player = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_Vendue", Value = 10)]
		eGoodsContai_Vendue = 10,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsContai_Mail", Value = 11)]
		eGoodsContai_Mail = 11,
	}


	/// <summary>
	/// Goods qualities run from 0 to 4, in the order White, Green, Blue, Purple, Golden.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGoodsQuality")]
	public enum eGoodsQuality
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_White", Value = 0)]
		eGoodsQuality_White = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_Green", Value = 1)]
		eGoodsQuality_Green = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_Blue", Value = 2)]
		eGoodsQuality_Blue = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_Purple", Value = 3)]
		eGoodsQuality_Purple = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_Golden", Value = 4)]
		eGoodsQuality_Golden = 4,
		/// <summary>
		/// eGoodsQuality_Max is 5, which is the count of the real qualities 0 to 4. It can size a
		/// per-quality table.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsQuality_Max", Value = 5)]
		eGoodsQuality_Max = 5,
	}


	/// <summary>
	/// Goods types use the powers of two 1, 2 and 4, so a mask such as eGoodsType_Equip |
	/// eGoodsType_Gem (3) can cover several types. Value 3 matches no single member, and 0 is not
	/// named.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGoodsType")]
	public enum eGoodsType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsType_Equip", Value = 1)]
		eGoodsType_Equip = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsType_Gem", Value = 2)]
		eGoodsType_Gem = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGoodsType_Item", Value = 4)]
		eGoodsType_Item = 4,
	}


	/// <summary>
	/// Shop goods categories run contiguously from 1 to 9 and are not powers of two. Combining them
	/// with | would produce values that belong to other members, for example 1 | 2 = 3, which is
	/// eGTFS_Love.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGoodsTypeForShop")]
	public enum eGoodsTypeForShop
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Money", Value = 1)]
		eGTFS_Money = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Diam", Value = 2)]
		eGTFS_Diam = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Love", Value = 3)]
		eGTFS_Love = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Vit", Value = 4)]
		eGTFS_Vit = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Gem", Value = 5)]
		eGTFS_Gem = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Item", Value = 6)]
		eGTFS_Item = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Equip", Value = 7)]
		eGTFS_Equip = 7,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_BackFashion", Value = 8)]
		eGTFS_BackFashion = 8,
		[global::ProtoBuf.ProtoEnum(Name = "eGTFS_Illusion", Value = 9)]
		eGTFS_Illusion = 9,
	}


	/// <summary>
	/// Guild cell kinds are a plain sequence from 1 to 3.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildCellType")]
	public enum eGuildCellType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGCT_Normal", Value = 1)]
		eGCT_Normal = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGCT_Elite", Value = 2)]
		eGCT_Elite = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGCT_Boss", Value = 3)]
		eGCT_Boss = 3,
	}


	/// <summary>
	/// Guild directions are the four single bits 1, 2, 4 and 8, so several can be stored in one
	/// integer. All four together give 15.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildDir")]
	public enum eGuildDir
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_North", Value = 1)]
		eGMD_North = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_South", Value = 2)]
		eGMD_South = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_West", Value = 4)]
		eGMD_West = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_East", Value = 8)]
		eGMD_East = 8,
	}


	/// <summary>
	/// Guild event effect kinds are a plain sequence from 1 to 4, not bit values.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildEventEffectType")]
	public enum eGuildEventEffectType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGEET_Around", Value = 1)]
		eGEET_Around = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGEET_AroundMe", Value = 2)]
		eGEET_AroundMe = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGEET_Rand", Value = 3)]
		eGEET_Rand = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGEET_All", Value = 4)]
		eGEET_All = 4,
	}


	/// <summary>
	/// Guild event trigger kinds are a plain sequence from 1 to 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildEventTriggleType")]
	public enum eGuildEventTriggleType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGETT_Win", Value = 1)]
		eGETT_Win = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGETT_Lose", Value = 2)]
		eGETT_Lose = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGETT_BossDie", Value = 3)]
		eGETT_BossDie = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGETT_TeamWin", Value = 4)]
		eGETT_TeamWin = 4,
	}


	/// <summary>
	/// Guild event kinds are a plain sequence from 1 to 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildEventType")]
	public enum eGuildEventType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGET_CallMonster", Value = 1)]
		eGET_CallMonster = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGET_UnityPower", Value = 2)]
		eGET_UnityPower = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGET_ResetActivity", Value = 3)]
		eGET_ResetActivity = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eGET_ACECriss", Value = 4)]
		eGET_ACECriss = 4,
	}


	/// <summary>
	/// Guild move directions use the same bit values 1, 2, 4 and 8 as eGuildDir under different
	/// names. The two enums share the numbers but remain separate C# types, so converting between
	/// them needs a cast.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildMoveDir")]
	public enum eGuildMoveDir
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_Befor", Value = 1)]
		eGMD_Befor = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_Back", Value = 2)]
		eGMD_Back = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_Left", Value = 4)]
		eGMD_Left = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGMD_Right", Value = 8)]
		eGMD_Right = 8,
	}


	/// <summary>
	/// Guild rights are six distinct bits from 1 to 32, so a set of rights fits in one integer. For
	/// example, eGR_AddMember | eGR_KickMember is 3, and all six rights together are 63. To test
	/// for one right, check (rights &amp; right) != 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eGuildRight")]
	public enum eGuildRight
	{
		[global::ProtoBuf.ProtoEnum(Name = "eGR_AddMember", Value = 1)]
		eGR_AddMember = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eGR_KickMember", Value = 2)]
		eGR_KickMember = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eGR_EditNotice", Value = 4)]
		eGR_EditNotice = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eGR_VoteLeader", Value = 8)]
		eGR_VoteLeader = 8,
		[global::ProtoBuf.ProtoEnum(Name = "eGR_Appoint", Value = 16)]
		eGR_Appoint = 16,
		[global::ProtoBuf.ProtoEnum(Name = "eGR_SkillUp", Value = 32)]
		eGR_SkillUp = 32,
	}


	/// <summary>
	/// Contact flags are the single bits 1 to 64, plus eLinkmanFlag_All with value 0. Because All
	/// is zero, (flags &amp; eLinkmanFlag_All) is always 0, so All has to be tested with equality
	/// rather than with a bit test.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eLinkmanFlag")]
	public enum eLinkmanFlag
	{
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_All", Value = 0)]
		eLinkmanFlag_All = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_Svr", Value = 1)]
		eLinkmanFlag_Svr = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_Self", Value = 2)]
		eLinkmanFlag_Self = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_Talk", Value = 4)]
		eLinkmanFlag_Talk = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_PVPSport", Value = 8)]
		eLinkmanFlag_PVPSport = 8,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_Friend", Value = 16)]
		eLinkmanFlag_Friend = 16,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_Rob", Value = 32)]
		eLinkmanFlag_Rob = 32,
		[global::ProtoBuf.ProtoEnum(Name = "eLinkmanFlag_DemonRank", Value = 64)]
		eLinkmanFlag_DemonRank = 64,
	}


	/// <summary>
	/// Mail reward kinds run contiguously from 1 to 7, and the default value 0 is not named.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eMailRewardType")]
	public enum eMailRewardType
	{
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_Demon48", Value = 1)]
		eMRT_Demon48 = 1,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_Defense", Value = 2)]
		eMRT_Defense = 2,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_Hero30s", Value = 3)]
		eMRT_Hero30s = 3,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_WorldBossRank", Value = 4)]
		eMRT_WorldBossRank = 4,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_KillWorldBoss", Value = 5)]
		eMRT_KillWorldBoss = 5,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_GuildPvp", Value = 6)]
		eMRT_GuildPvp = 6,
		[global::ProtoBuf.ProtoEnum(Name = "eMRT_FirstCharge", Value = 7)]
		eMRT_FirstCharge = 7,
	}


	/// <summary>
	/// Mail state has two values, and the default 0 is eMailState_New.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "eMailState")]
	public enum eMailState
	{
		[global::ProtoBuf.ProtoEnum(Name = "eMailState_New", Value = 0)]
		eMailState_New = 0,
		[global::ProtoBuf.ProtoEnum(Name = "eMailState_Read", Value = 1)]
		eMailState_Read = 1,
	}
	#endregion
}
#pragma warning restore 1591
