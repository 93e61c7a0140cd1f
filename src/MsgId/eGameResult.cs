/*
 * Defines the integer result codes that messages carry as a protobuf-net enum, so a reply can
 * report success or which check stopped a request. Each member pairs a ProtoEnum attribute with a
 * C# constant that repeats the same name and number. Only the number is written on the wire. Codes
 * are grouped into numeric ranges by name prefix, with unassigned gaps between the ranges. A
 * separate block from 10000 holds the order codes.
 */
using ProtoBuf;

namespace MsgId
{
    /// <summary>
    /// The Name given here is the enum's name in protobuf-net's contract, so it does not follow the
    /// C# namespace. The underlying type is the default int, and every value below fits within it.
    /// </summary>
    [ProtoContract(Name="eGameResult")]
    public enum eGameResult 
    {
        /// <summary>
        /// Zero is the success code. A protobuf enum field that was never set reads back as zero,
        /// so a message whose result field is absent decodes as eGR_OK rather than as any error.
        /// Its varint encoding is the single byte 0x00.
        /// </summary>
        [ProtoEnum(Name="eGR_OK", Value=0)]
        eGR_OK = 0,
        /// <summary>
        /// Codes 1 through 19 mostly carry a LOGIN tag. Codes 6 through 10 are spelled eGT_ rather
        /// than eGR_, but only the number is encoded, so sender and receiver match on the value and
        /// never on the prefix.
        /// </summary>
        [ProtoEnum(Name="eGR_LOGIN_DBErr", Value=1)]
        eGR_LOGIN_DBErr = 1,
        [ProtoEnum(Name="eGR_LOGIN_CDKeyErr", Value=2)]
        eGR_LOGIN_CDKeyErr = 2,
        [ProtoEnum(Name="eGR_LOGIN_PassErr", Value=3)]
        eGR_LOGIN_PassErr = 3,
        [ProtoEnum(Name="eGR_LOGIN_ServBusy", Value=4)]
        eGR_LOGIN_ServBusy = 4,
        [ProtoEnum(Name="eGR_LOGIN_AccID", Value=5)]
        eGR_LOGIN_AccID = 5,
        [ProtoEnum(Name="eGT_LOGIN_TimeOut", Value=6)]
        eGT_LOGIN_TimeOut = 6,
        [ProtoEnum(Name="eGT_LOGIN_CharNull", Value=7)]
        eGT_LOGIN_CharNull = 7,
        [ProtoEnum(Name="eGT_LOGIN_CreateMore", Value=8)]
        eGT_LOGIN_CreateMore = 8,
        [ProtoEnum(Name="eGT_LOGIN_NameUsed", Value=9)]
        eGT_LOGIN_NameUsed = 9,
        [ProtoEnum(Name="eGT_LOGIN_NameTooLong", Value=10)]
        eGT_LOGIN_NameTooLong = 10,
        [ProtoEnum(Name="eGR_Friend_AnsTimeout", Value=11)]
        eGR_Friend_AnsTimeout = 11,
        /// <summary>
        /// Codes 11 through 13 have no LOGIN tag but sit inside the login numbers. A numeric range
        /// test such as 1 to 19 for login results would include them as well.
        /// </summary>
        [ProtoEnum(Name="eGR_Failed", Value=12)]
        eGR_Failed = 12,
        [ProtoEnum(Name="eGR_Player_NoMobility", Value=13)]
        eGR_Player_NoMobility = 13,
        [ProtoEnum(Name="eGR_LOGIN_Err_Name", Value=14)]
        eGR_LOGIN_Err_Name = 14,
        [ProtoEnum(Name="eGR_Player_BeenFreeze", Value=15)]
        eGR_Player_BeenFreeze = 15,
        [ProtoEnum(Name="eGR_LOGIN_AccountFreeze", Value=16)]
        eGR_LOGIN_AccountFreeze = 16,
        [ProtoEnum(Name="eGR_LOGIN_AddrFreeze", Value=17)]
        eGR_LOGIN_AddrFreeze = 17,
        [ProtoEnum(Name="eGR_LOGIN_UserIDErr", Value=18)]
        eGR_LOGIN_UserIDErr = 18,
        [ProtoEnum(Name="eGR_LOGIN_UserChannelErr", Value=19)]
        eGR_LOGIN_UserChannelErr = 19,
        /// <summary>
        /// The Map codes stop at 26 and the next member is 100. Numbers 27 through 99 have no named
        /// member, so such a value read from the wire casts to an unnamed enum value.
        /// </summary>
        [ProtoEnum(Name="eGR_Map_Unknown", Value=20)]
        eGR_Map_Unknown = 20,
        [ProtoEnum(Name="eGR_Map_GateUnlock", Value=21)]
        eGR_Map_GateUnlock = 21,
        [ProtoEnum(Name="eGR_Map_GateLev", Value=22)]
        eGR_Map_GateLev = 22,
        [ProtoEnum(Name="eGR_Map_GateLevErr", Value=23)]
        eGR_Map_GateLevErr = 23,
        [ProtoEnum(Name="eGR_Map_GateRgnEmpty", Value=24)]
        eGR_Map_GateRgnEmpty = 24,
        [ProtoEnum(Name="eGR_Map_MobilityLeft", Value=25)]
        eGR_Map_MobilityLeft = 25,
        [ProtoEnum(Name="eGR_Map_RoleOccuLv", Value=26)]
        eGR_Map_RoleOccuLv = 26,
        /// <summary>
        /// The block from 100 opens the GAME codes. Here the prefix switches to eGT_ for most
        /// members that follow, up to the order codes.
        /// </summary>
        [ProtoEnum(Name="eGT_GAME_GateNull", Value=100)]
        eGT_GAME_GateNull = 100,
        [ProtoEnum(Name="eGT_GAME_RgnOpen", Value=101)]
        eGT_GAME_RgnOpen = 101,
        [ProtoEnum(Name="eGT_GAME_RgnPassNum", Value=102)]
        eGT_GAME_RgnPassNum = 102,
        [ProtoEnum(Name="eGT_GAME_Money", Value=103)]
        eGT_GAME_Money = 103,
        [ProtoEnum(Name="eGT_GAME_Diam", Value=104)]
        eGT_GAME_Diam = 104,
        [ProtoEnum(Name="eGT_GAME_NO_Such_Friend", Value=105)]
        eGT_GAME_NO_Such_Friend = 105,
        [ProtoEnum(Name="eGT_GAME_Friend_In_FightCD", Value=106)]
        eGT_GAME_Friend_In_FightCD = 106,
        [ProtoEnum(Name="eGT_GAME_Max_Friend_In_Fight", Value=107)]
        eGT_GAME_Max_Friend_In_Fight = 107,
        [ProtoEnum(Name="eGT_GAME_Invalid_Revive_Target", Value=108)]
        eGT_GAME_Invalid_Revive_Target = 108,
        [ProtoEnum(Name="eGT_GAME_Cannot_Revive_In_Pvp", Value=109)]
        eGT_GAME_Cannot_Revive_In_Pvp = 109,
        [ProtoEnum(Name="eGT_GAME_EquipPos_Bless", Value=110)]
        eGT_GAME_EquipPos_Bless = 110,
        /// <summary>
        /// The SPORT, SHOP and GOODS codes from 111 to 119 share the run that starts at 100 with
        /// GAME members instead of having a range of their own. Their numbers alone do not separate
        /// them from the GAME codes.
        /// </summary>
        [ProtoEnum(Name="eGT_SPORT_GetTarget_Err", Value=111)]
        eGT_SPORT_GetTarget_Err = 111,
        [ProtoEnum(Name="eGT_SPORT_Lv", Value=112)]
        eGT_SPORT_Lv = 112,
        [ProtoEnum(Name="eGT_SPORT_Not_Enough_Times", Value=113)]
        eGT_SPORT_Not_Enough_Times = 113,
        [ProtoEnum(Name="eGT_SPORT_In_Other_Fight", Value=114)]
        eGT_SPORT_In_Other_Fight = 114,
        [ProtoEnum(Name="eGT_SHOP_Err_Flag", Value=115)]
        eGT_SHOP_Err_Flag = 115,
        [ProtoEnum(Name="eGT_GAME_Love", Value=116)]
        eGT_GAME_Love = 116,
        [ProtoEnum(Name="eGT_SHOP_No_Item", Value=117)]
        eGT_SHOP_No_Item = 117,
        [ProtoEnum(Name="eGT_GOODS_No_Enough_Free_Grid", Value=118)]
        eGT_GOODS_No_Enough_Free_Grid = 118,
        [ProtoEnum(Name="eGT_GOODS_Sold_Out", Value=119)]
        eGT_GOODS_Sold_Out = 119,
        /// <summary>
        /// The ROB codes fill 120 through 131 as one unbroken run of twelve. One more Rob code sits
        /// far away at 501, so a range test over 120 to 131 does not cover every Rob result.
        /// </summary>
        [ProtoEnum(Name="eGT_GAME_ROB_NO_SUCH_TARGET", Value=120)]
        eGT_GAME_ROB_NO_SUCH_TARGET = 120,
        [ProtoEnum(Name="eGT_GAME_ROB_TARGET_UNDERPROTECT", Value=121)]
        eGT_GAME_ROB_TARGET_UNDERPROTECT = 121,
        [ProtoEnum(Name="eGT_GAME_ROB_NOT_ENOUGH_ROBTIMES", Value=122)]
        eGT_GAME_ROB_NOT_ENOUGH_ROBTIMES = 122,
        [ProtoEnum(Name="eGT_GAME_ROB_STILL_IN_ROB", Value=123)]
        eGT_GAME_ROB_STILL_IN_ROB = 123,
        [ProtoEnum(Name="eGT_GAME_ROB_NO_TARGET_DATA", Value=124)]
        eGT_GAME_ROB_NO_TARGET_DATA = 124,
        [ProtoEnum(Name="eGT_GAME_ROB_NOT_ACTTED", Value=125)]
        eGT_GAME_ROB_NOT_ACTTED = 125,
        [ProtoEnum(Name="eGT_GAME_ROB_NO_ROB_DATA", Value=126)]
        eGT_GAME_ROB_NO_ROB_DATA = 126,
        [ProtoEnum(Name="eGT_GAME_ROB_NOT_START_YET", Value=127)]
        eGT_GAME_ROB_NOT_START_YET = 127,
        /// <summary>
        /// 128 is the first code whose varint takes two bytes. 127 encodes as 0x7F, while 128
        /// encodes as 0x80 0x01. The same boundary falls again at 16384, above every value here.
        /// </summary>
        [ProtoEnum(Name="eGT_GAME_ROB_DEFENSE_SUC", Value=128)]
        eGT_GAME_ROB_DEFENSE_SUC = 128,
        [ProtoEnum(Name="eGT_GAME_ROB_MAX_TIMES", Value=129)]
        eGT_GAME_ROB_MAX_TIMES = 129,
        [ProtoEnum(Name="eGT_GAME_ROB_NOT_FRIEND", Value=130)]
        eGT_GAME_ROB_NOT_FRIEND = 130,
        [ProtoEnum(Name="eGT_GAME_ROB_MAX_TEAMNUM", Value=131)]
        eGT_GAME_ROB_MAX_TEAMNUM = 131,
        /// <summary>
        /// The Mercenary codes run 132 to 134 and then resume at 140 to 149. Numbers 135 through
        /// 139 have no member.
        /// </summary>
        [ProtoEnum(Name="eGT_Mercenary_Evo_EqualLv", Value=132)]
        eGT_Mercenary_Evo_EqualLv = 132,
        [ProtoEnum(Name="eGT_Mercenary_Evo_EqualLv_High", Value=133)]
        eGT_Mercenary_Evo_EqualLv_High = 133,
        [ProtoEnum(Name="eGT_Mercenary_Evo_Rate_0", Value=134)]
        eGT_Mercenary_Evo_Rate_0 = 134,
        [ProtoEnum(Name="eGT_Mercenary_No_Such_Mer", Value=140)]
        eGT_Mercenary_No_Such_Mer = 140,
        [ProtoEnum(Name="eGT_Mercenary_No_Data", Value=141)]
        eGT_Mercenary_No_Data = 141,
        [ProtoEnum(Name="eGT_Mercenary_Max_FightNum", Value=142)]
        eGT_Mercenary_Max_FightNum = 142,
        [ProtoEnum(Name="eGT_Mercenary_Max_Num", Value=143)]
        eGT_Mercenary_Max_Num = 143,
        [ProtoEnum(Name="eGT_Mercenary_Fighting", Value=144)]
        eGT_Mercenary_Fighting = 144,
        [ProtoEnum(Name="eGT_Mercenary_Not_Fighting", Value=145)]
        eGT_Mercenary_Not_Fighting = 145,
        [ProtoEnum(Name="eGT_Mercenary_Compose_Failded", Value=146)]
        eGT_Mercenary_Compose_Failded = 146,
        [ProtoEnum(Name="eGT_Mercenary_Not_Enough_Patch", Value=147)]
        eGT_Mercenary_Not_Enough_Patch = 147,
        [ProtoEnum(Name="eGT_Mercenary_Cannot_Swallow_Myself", Value=148)]
        eGT_Mercenary_Cannot_Swallow_Myself = 148,
        [ProtoEnum(Name="eGT_Mercenary_Strenth_Full", Value=149)]
        eGT_Mercenary_Strenth_Full = 149,
        /// <summary>
        /// From 140 to 210 each group starts on a multiple of ten and stays inside its ten slots.
        /// Mercenary starts at 140, Mail at 150, Demon at 160, Vendue at 170, Defense at 180, Tarot
        /// at 190, Occu at 200 and Hero30s at 210. New codes for one of these groups have only the
        /// free slots of its own ten to use.
        /// </summary>
        [ProtoEnum(Name="eGT_Mail_NoTarget", Value=150)]
        eGT_Mail_NoTarget = 150,
        [ProtoEnum(Name="eGT_Mail_MaxNum", Value=151)]
        eGT_Mail_MaxNum = 151,
        [ProtoEnum(Name="eGT_Demon_Not_Enough_Times", Value=160)]
        eGT_Demon_Not_Enough_Times = 160,
        [ProtoEnum(Name="eGT_Demon_Setup_Err", Value=161)]
        eGT_Demon_Setup_Err = 161,
        [ProtoEnum(Name="eGT_Demon_Max_Floors", Value=162)]
        eGT_Demon_Max_Floors = 162,
        [ProtoEnum(Name="eGT_Demon_No_RegionData", Value=163)]
        eGT_Demon_No_RegionData = 163,
        [ProtoEnum(Name="eGT_Demon_Have_Other_Monster", Value=164)]
        eGT_Demon_Have_Other_Monster = 164,
        [ProtoEnum(Name="eGT_Demon_Max_Times", Value=165)]
        eGT_Demon_Max_Times = 165,
        [ProtoEnum(Name="eGT_Demon_Cannot_Revive", Value=166)]
        eGT_Demon_Cannot_Revive = 166,
        [ProtoEnum(Name="eGT_Vendue_OtherBuy", Value=170)]
        eGT_Vendue_OtherBuy = 170,
        [ProtoEnum(Name="eGT_Vendue_Diam", Value=171)]
        eGT_Vendue_Diam = 171,
        [ProtoEnum(Name="eGT_Vendue_Num", Value=172)]
        eGT_Vendue_Num = 172,
        /// <summary>
        /// Defense repeats the member kinds of the Demon group, but in a different order.
        /// Not_Enough_Times is 160, the base of Demon, yet 182, base plus two, in Defense.
        /// Setup_Err is 161 against 180. Adding 20 to a Demon code therefore does not give the
        /// matching Defense code.
        /// </summary>
        [ProtoEnum(Name="eGT_Defense_Setup_Err", Value=180)]
        eGT_Defense_Setup_Err = 180,
        [ProtoEnum(Name="eGT_Defense_Max_Times", Value=181)]
        eGT_Defense_Max_Times = 181,
        [ProtoEnum(Name="eGT_Defense_Not_Enough_Times", Value=182)]
        eGT_Defense_Not_Enough_Times = 182,
        [ProtoEnum(Name="eGT_Defense_Max_Floors", Value=183)]
        eGT_Defense_Max_Floors = 183,
        [ProtoEnum(Name="eGT_Defense_No_RegionData", Value=184)]
        eGT_Defense_No_RegionData = 184,
        [ProtoEnum(Name="eGT_Defense_Have_Other_Monster", Value=185)]
        eGT_Defense_Have_Other_Monster = 185,
        /// <summary>
        /// Tarot uses 190 through 198, nine of its ten slots, leaving 199 unassigned.
        /// </summary>
        [ProtoEnum(Name="eGT_Tarot_Not_Acted", Value=190)]
        eGT_Tarot_Not_Acted = 190,
        [ProtoEnum(Name="eGT_Tarot_Data_Err", Value=191)]
        eGT_Tarot_Data_Err = 191,
        [ProtoEnum(Name="eGT_Tarot_Not_Enough_Times", Value=192)]
        eGT_Tarot_Not_Enough_Times = 192,
        [ProtoEnum(Name="eGT_Tarot_Have_Dealed", Value=193)]
        eGT_Tarot_Have_Dealed = 193,
        [ProtoEnum(Name="eGT_Tarot_Have_Not_Dealed", Value=194)]
        eGT_Tarot_Have_Not_Dealed = 194,
        [ProtoEnum(Name="eGT_Tarot_Choose_Err", Value=195)]
        eGT_Tarot_Choose_Err = 195,
        [ProtoEnum(Name="eGT_Tarot_Choosed", Value=196)]
        eGT_Tarot_Choosed = 196,
        [ProtoEnum(Name="eGT_Tarot_GameTimes_Out", Value=197)]
        eGT_Tarot_GameTimes_Out = 197,
        [ProtoEnum(Name="eGT_Tarot_Max_ChooseTimes", Value=198)]
        eGT_Tarot_Max_ChooseTimes = 198,
        /// <summary>
        /// Occu uses only 200 to 202 of its block, so 203 through 209 stay unassigned.
        /// </summary>
        [ProtoEnum(Name="eGT_Occu_Cannot_Virgin", Value=200)]
        eGT_Occu_Cannot_Virgin = 200,
        [ProtoEnum(Name="eGT_Occu_Same_Occu", Value=201)]
        eGT_Occu_Same_Occu = 201,
        [ProtoEnum(Name="eGT_Occu_Err_Occu", Value=202)]
        eGT_Occu_Err_Occu = 202,
        /// <summary>
        /// Hero30s reuses four of the Demon and Defense member kinds in yet another order.
        /// Setup_Err is 210, Max_Times 211, Not_Enough_Times 212 and No_RegionData 213, so offsets
        /// from the base differ from both other groups.
        /// </summary>
        [ProtoEnum(Name="eGT_Hero30s_Setup_Err", Value=210)]
        eGT_Hero30s_Setup_Err = 210,
        [ProtoEnum(Name="eGT_Hero30s_Max_Times", Value=211)]
        eGT_Hero30s_Max_Times = 211,
        [ProtoEnum(Name="eGT_Hero30s_Not_Enough_Times", Value=212)]
        eGT_Hero30s_Not_Enough_Times = 212,
        [ProtoEnum(Name="eGT_Hero30s_No_RegionData", Value=213)]
        eGT_Hero30s_No_RegionData = 213,
        /// <summary>
        /// Unlike the ten-slot groups, Guild begins at 220 and keeps going past 229. Guild-prefixed
        /// members run to 262, and the block resumes at 280 to 282. A name test for Guild_ and a
        /// numeric test for 220 to 282 therefore select different sets.
        /// </summary>
        [ProtoEnum(Name="eGT_Guild_GuildNotExist", Value=220)]
        eGT_Guild_GuildNotExist = 220,
        [ProtoEnum(Name="eGT_Guild_GuildFull", Value=221)]
        eGT_Guild_GuildFull = 221,
        [ProtoEnum(Name="eGT_Guild_RequestJoinAlready", Value=222)]
        eGT_Guild_RequestJoinAlready = 222,
        [ProtoEnum(Name="eGT_Guild_StillInGuild", Value=223)]
        eGT_Guild_StillInGuild = 223,
        [ProtoEnum(Name="eGT_Guild_NameErr", Value=224)]
        eGT_Guild_NameErr = 224,
        [ProtoEnum(Name="eGT_Guild_No_GuildMemberData", Value=225)]
        eGT_Guild_No_GuildMemberData = 225,
        [ProtoEnum(Name="eGT_Guild_No_GuildData", Value=226)]
        eGT_Guild_No_GuildData = 226,
        [ProtoEnum(Name="eGT_Guild_PlayerRequest_Too_Much", Value=227)]
        eGT_Guild_PlayerRequest_Too_Much = 227,
        [ProtoEnum(Name="eGT_Guild_In_LeaveGuild_CD", Value=228)]
        eGT_Guild_In_LeaveGuild_CD = 228,
        [ProtoEnum(Name="eGT_Guild_Request_Too_Much", Value=229)]
        eGT_Guild_Request_Too_Much = 229,
        [ProtoEnum(Name="eGT_Guild_Not_Leader", Value=230)]
        eGT_Guild_Not_Leader = 230,
        [ProtoEnum(Name="eGT_Guild_Lv_Setup_Err", Value=231)]
        eGT_Guild_Lv_Setup_Err = 231,
        [ProtoEnum(Name="eGT_Guild_In_ChangeLeader", Value=232)]
        eGT_Guild_In_ChangeLeader = 232,
        [ProtoEnum(Name="eGT_Guild_In_Vote", Value=233)]
        eGT_Guild_In_Vote = 233,
        [ProtoEnum(Name="eGT_Guild_In_NoticeCD", Value=234)]
        eGT_Guild_In_NoticeCD = 234,
        [ProtoEnum(Name="eGT_Guild_Not_Member", Value=235)]
        eGT_Guild_Not_Member = 235,
        [ProtoEnum(Name="eGT_Guild_Cannot_ChangeLeader_To_Myself", Value=236)]
        eGT_Guild_Cannot_ChangeLeader_To_Myself = 236,
        [ProtoEnum(Name="eGT_Guild_No_Guild", Value=237)]
        eGT_Guild_No_Guild = 237,
        [ProtoEnum(Name="eGT_Guild_Max_Donate", Value=238)]
        eGT_Guild_Max_Donate = 238,
        [ProtoEnum(Name="eGT_Guild_Not_In_ChangeLeader", Value=239)]
        eGT_Guild_Not_In_ChangeLeader = 239,
        [ProtoEnum(Name="eGT_Guild_GuildData_Err", Value=240)]
        eGT_Guild_GuildData_Err = 240,
        [ProtoEnum(Name="eGT_Guild_No_Right", Value=241)]
        eGT_Guild_No_Right = 241,
        [ProtoEnum(Name="eGT_Guild_Not_RequestJoinGuild", Value=242)]
        eGT_Guild_Not_RequestJoinGuild = 242,
        [ProtoEnum(Name="eGT_Guild_Already_Join", Value=243)]
        eGT_Guild_Already_Join = 243,
        [ProtoEnum(Name="eGT_Guild_Have_RightLv", Value=244)]
        eGT_Guild_Have_RightLv = 244,
        [ProtoEnum(Name="eGT_Guild_Have_No_RightLv", Value=245)]
        eGT_Guild_Have_No_RightLv = 245,
        [ProtoEnum(Name="eGT_Guild_Max_RightNum", Value=246)]
        eGT_Guild_Max_RightNum = 246,
        [ProtoEnum(Name="eGT_Guild_Cannot_Del_Such_RightLv", Value=247)]
        eGT_Guild_Cannot_Del_Such_RightLv = 247,
        [ProtoEnum(Name="eGT_Guild_Leader", Value=248)]
        eGT_Guild_Leader = 248,
        [ProtoEnum(Name="eGT_Guild_In_Diff_Guild", Value=249)]
        eGT_Guild_In_Diff_Guild = 249,
        [ProtoEnum(Name="eGT_Guild_Being_Appointer_High_Lv", Value=250)]
        eGT_Guild_Being_Appointer_High_Lv = 250,
        [ProtoEnum(Name="eGT_Guild_Appointer_low_Lv", Value=251)]
        eGT_Guild_Appointer_low_Lv = 251,
        [ProtoEnum(Name="eGT_Guild_Kicker_Not_In_Same_Guild", Value=252)]
        eGT_Guild_Kicker_Not_In_Same_Guild = 252,
        [ProtoEnum(Name="eGT_Guild_Kicker_Lv_High", Value=253)]
        eGT_Guild_Kicker_Lv_High = 253,
        [ProtoEnum(Name="eGT_Guild_Not_In_Vote", Value=254)]
        eGT_Guild_Not_In_Vote = 254,
        /// <summary>
        /// Codes from 256 upward no longer fit in a byte. A narrowing cast to byte keeps only the
        /// low eight bits, so 256 would become 0, which is eGR_OK.
        /// </summary>
        [ProtoEnum(Name="eGT_Guild_Only_One_Votes", Value=255)]
        eGT_Guild_Only_One_Votes = 255,
        [ProtoEnum(Name="eGT_Guild_Can_Only_Vote_Voter", Value=256)]
        eGT_Guild_Can_Only_Vote_Voter = 256,
        [ProtoEnum(Name="eGT_Guild_Leader_Cannot_Exit", Value=257)]
        eGT_Guild_Leader_Cannot_Exit = 257,
        [ProtoEnum(Name="eGT_Guild_No_GuildSkill", Value=258)]
        eGT_Guild_No_GuildSkill = 258,
        [ProtoEnum(Name="eGT_Guild_Skill_Cannot_Lvup", Value=259)]
        eGT_Guild_Skill_Cannot_Lvup = 259,
        [ProtoEnum(Name="eGT_Guild_Not_Enough_Honor", Value=260)]
        eGT_Guild_Not_Enough_Honor = 260,
        [ProtoEnum(Name="eGT_Guild_Not_Enough_PlayerHonor", Value=261)]
        eGT_Guild_Not_Enough_PlayerHonor = 261,
        [ProtoEnum(Name="eGT_Guild_Not_RequestJoin", Value=262)]
        eGT_Guild_Not_RequestJoin = 262,
        /// <summary>
        /// GuildActivity (263 to 274) and GuildPvp (275 to 279) are nested inside the guild
        /// numbers, with their own name prefixes.
        /// </summary>
        [ProtoEnum(Name="eGT_GuildActivity_Not_Enough_Monster", Value=263)]
        eGT_GuildActivity_Not_Enough_Monster = 263,
        [ProtoEnum(Name="eGT_GuildActivity_Teamer_Not_Myself", Value=264)]
        eGT_GuildActivity_Teamer_Not_Myself = 264,
        [ProtoEnum(Name="eGT_GuildActivity_Teamer_Not_In_MyGuild", Value=265)]
        eGT_GuildActivity_Teamer_Not_In_MyGuild = 265,
        [ProtoEnum(Name="eGT_GuildActivity_Teamer_In_Fight", Value=266)]
        eGT_GuildActivity_Teamer_In_Fight = 266,
        [ProtoEnum(Name="eGT_GuildActivity_Failed", Value=267)]
        eGT_GuildActivity_Failed = 267,
        [ProtoEnum(Name="eGT_GuildActivity_Failed_Pickup", Value=268)]
        eGT_GuildActivity_Failed_Pickup = 268,
        [ProtoEnum(Name="eGT_GuildActivity_Cannot_Move_Dir", Value=269)]
        eGT_GuildActivity_Cannot_Move_Dir = 269,
        [ProtoEnum(Name="eGT_GuildActivity_No_Such_Drop", Value=270)]
        eGT_GuildActivity_No_Such_Drop = 270,
        [ProtoEnum(Name="eGT_GuildActivity_Drop_Out_Date", Value=271)]
        eGT_GuildActivity_Drop_Out_Date = 271,
        [ProtoEnum(Name="eGT_GuildActivity_Price_Low", Value=272)]
        eGT_GuildActivity_Price_Low = 272,
        [ProtoEnum(Name="eGT_GuildActivity_Not_Enough_DKP", Value=273)]
        eGT_GuildActivity_Not_Enough_DKP = 273,
        [ProtoEnum(Name="eGT_GuildActivity_Not_Open", Value=274)]
        eGT_GuildActivity_Not_Open = 274,
        [ProtoEnum(Name="eGT_GuildPvp_Not_Enough_Times", Value=275)]
        eGT_GuildPvp_Not_Enough_Times = 275,
        [ProtoEnum(Name="eGT_GuildPvp_In_Service", Value=276)]
        eGT_GuildPvp_In_Service = 276,
        [ProtoEnum(Name="eGT_GuildPvp_Not_In_Pvp", Value=277)]
        eGT_GuildPvp_Not_In_Pvp = 277,
        [ProtoEnum(Name="eGT_GuildPvp_Max_Buy_Times", Value=278)]
        eGT_GuildPvp_Max_Buy_Times = 278,
        [ProtoEnum(Name="eGT_GuildPvp_Get_Target_Err", Value=279)]
        eGT_GuildPvp_Get_Target_Err = 279,
        /// <summary>
        /// After the GuildPvp run, the plain Guild_ prefix returns for 280 to 282. These are the
        /// last codes before the jump to 500.
        /// </summary>
        [ProtoEnum(Name="eGT_Guild_Have_RightName", Value=280)]
        eGT_Guild_Have_RightName = 280,
        [ProtoEnum(Name="eGT_Guild_Not_In_Dismiss", Value=281)]
        eGT_Guild_Not_In_Dismiss = 281,
        [ProtoEnum(Name="eGT_Guild_Have_Such_Name", Value=282)]
        eGT_Guild_Have_Such_Name = 282,
        /// <summary>
        /// Numbers 283 through 499 have no member. The codes from 500 appear in small groups with
        /// wide gaps between them.
        /// </summary>
        [ProtoEnum(Name="eGT_TreasureID_Err", Value=500)]
        eGT_TreasureID_Err = 500,
        [ProtoEnum(Name="eGR_Rob_No_RefleshTar", Value=501)]
        eGR_Rob_No_RefleshTar = 501,
        /// <summary>
        /// WorldBoss holds 510 and 511. Numbers 502 to 509 and 512 to 599 are unassigned.
        /// </summary>
        [ProtoEnum(Name="eGT_WorldBoss_Not_Open", Value=510)]
        eGT_WorldBoss_Not_Open = 510,
        [ProtoEnum(Name="eGT_WorldBoss_Already_join", Value=511)]
        eGT_WorldBoss_Already_join = 511,
        /// <summary>
        /// 600 and 700 each hold a single code in an otherwise empty hundred.
        /// </summary>
        [ProtoEnum(Name="eGR_Friend_Deleteing", Value=600)]
        eGR_Friend_Deleteing = 600,
        [ProtoEnum(Name="eGR_Product_Null", Value=700)]
        eGR_Product_Null = 700,
        /// <summary>
        /// The Account binding codes fill 800 through 806 consecutively.
        /// </summary>
        [ProtoEnum(Name="eGR_Account_SameAccountBind", Value=800)]
        eGR_Account_SameAccountBind = 800,
        [ProtoEnum(Name="eGR_Account_AlreadyBind", Value=801)]
        eGR_Account_AlreadyBind = 801,
        [ProtoEnum(Name="eGR_Account_BindUnknow", Value=802)]
        eGR_Account_BindUnknow = 802,
        [ProtoEnum(Name="eGR_Account_BindNotOnline", Value=803)]
        eGR_Account_BindNotOnline = 803,
        [ProtoEnum(Name="eGR_Account_BindTokenError", Value=804)]
        eGR_Account_BindTokenError = 804,
        [ProtoEnum(Name="eGR_Account_BindDBAbnormal", Value=805)]
        eGR_Account_BindDBAbnormal = 805,
        [ProtoEnum(Name="eGR_Account_BindInvalidChar", Value=806)]
        eGR_Account_BindInvalidChar = 806,
        /// <summary>
        /// This second success value is 10000, not 0. A test against eGR_OK alone will treat
        /// eOrderCode_OK as a failure code. On the wire it is the two varint bytes 0x90 0x4E.
        /// </summary>
        [ProtoEnum(Name="eOrderCode_OK", Value=10000)]
        eOrderCode_OK = 10000,
        [ProtoEnum(Name="eOrderCode_Order_NotFound", Value=10001)]
        eOrderCode_Order_NotFound = 10001,
        [ProtoEnum(Name="eOrderCode_Product_NotFound", Value=10002)]
        eOrderCode_Product_NotFound = 10002,
        [ProtoEnum(Name="eOrderCode_Product_NotPay", Value=10003)]
        eOrderCode_Product_NotPay = 10003,
        [ProtoEnum(Name="eOrderCode_Order_InVerify", Value=10004)]
        eOrderCode_Order_InVerify = 10004,
        [ProtoEnum(Name="eOrderCode_Order_Canceled", Value=10005)]
        eOrderCode_Order_Canceled = 10005,
        [ProtoEnum(Name="eOrderCode_Order_Payed", Value=10006)]
        eOrderCode_Order_Payed = 10006,
        [ProtoEnum(Name="eOrderCode_Order_NoPay", Value=10007)]
        eOrderCode_Order_NoPay = 10007,
        /// <summary>
        /// 10008 is the largest member and encodes as 0x98 0x4E. Changing an existing number would
        /// change what every already encoded value means. A new code therefore takes an unused
        /// number, set the same in the attribute's Value and in the constant.
        /// </summary>
        [ProtoEnum(Name="eOrderCode_Order_MoreVerify", Value=10008)]
        eOrderCode_Order_MoreVerify = 10008,
    }
}
