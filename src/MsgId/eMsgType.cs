/*
 * Defines eMsgType, the integer codes that name each message kind passed between the processes in
 * the section headings, with protobuf-net attributes so the enum can be used in ProtoBuf
 * contracts. Each member gives its number twice, once as the ProtoEnum Value and once as the C#
 * initializer, and gives its identifier again as the attribute Name; the two numbers must stay
 * equal, or the number on the wire and the value in code would differ. Members are grouped by
 * feature into numeric blocks, and a request and its replies usually sit at adjacent or nearby
 * numbers. No member is 0, so a default eMsgType value matches no member.
 */
namespace MsgId
{
	/// <summary>
	/// 协议类型
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="eMsgType")]
	public enum eMsgType
	{

		// ////////////////////////////////////////////////////////////////////////
		// 全局

		/// <summary>
		/// 错误提示，通过错误编号
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Error_ID", Value=10)]
		S2C_Error_ID = 10,

		/// <summary>
		/// 错误提示，通过字符串
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Error_Str", Value=11)]
		S2C_Error_Str = 11,

		// ////////////////////////////////////////////////////////////////////////
		// 客户端与服务器

		/// <summary>
		/// 请求服务器计算本地到服务器的时间
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PING", Value=12)]
		C2S_PING = 12,
		/// <summary>
		/// Reply code named as the counterpart of C2S_PING; it takes the next number, 12 + 1 = 13.
		/// It has no summary of its own, so the description above C2S_PING covers both directions.
		/// Both the attribute Value and the initializer read 13, and they must change together.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PING", Value=13)]
		S2C_PING = 13,

		// ////////////////////////////////////////////////////////////////////////
		// 客户端与登陆服务器

		/// <summary>
		/// 账号和密码
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2L_LOGIN_CDKey", Value=20)]
		C2L_LOGIN_CDKey = 20,

		/// <summary>
		/// 访客登陆，登陆时间必须在访客登陆持续时间以内
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2L_LOGIN_Visitor", Value=21)]
		C2L_LOGIN_Visitor = 21,

		/// <summary>
		/// 向登陆服务器请求选择服务器
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2L_LOGIN_ReqGameServ", Value=23)]
		C2L_LOGIN_ReqGameServ = 23,

		/// <summary>
		/// 返回服务器列表
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="L2C_LOGIN_GameServList", Value=30)]
		L2C_LOGIN_GameServList = 30,

		/// <summary>
		/// 返回服务器信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="L2C_LOGIN_GameServInfo", Value=31)]
		L2C_LOGIN_GameServInfo = 31,

		// ////////////////////////////////////////////////////////////////////////
		// 登陆服务器与游戏、数据服务器

		/// <summary>
		/// 向游戏服务器发送登陆CDKEY
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="L2S_LOGIN_CDKey", Value=40)]
		L2S_LOGIN_CDKey = 40,

		/// <summary>
		/// 踢下线
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="L2S_LOGIN_KickOut", Value=41)]
		L2S_LOGIN_KickOut = 41,

		/// <summary>
		/// 绑定账号，请求查看是否可以绑定
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_ACCOUNT_BindQuery", Value=43)]
		C2S_ACCOUNT_BindQuery = 43,
		/// <summary>
		/// Counterpart of C2S_ACCOUNT_BindQuery at 43 + 1 = 44. The bind flow uses four consecutive
		/// codes, 43 to 46: a query, its answer, an execute request, and its answer. Any new bind
		/// step would need a number outside 43 to 46.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_ACCOUNT_BindQuery", Value=44)]
		S2C_ACCOUNT_BindQuery = 44,

		/// <summary>
		/// 绑定账号，请求绑定账号
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_ACCOUNT_BindExec", Value=45)]
		C2S_ACCOUNT_BindExec = 45,
		/// <summary>
		/// Answer to C2S_ACCOUNT_BindExec, one above it at 46, which ends the four-code bind run
		/// that began at 43. The summary on 45 is the only description for both codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_ACCOUNT_BindExec", Value=46)]
		S2C_ACCOUNT_BindExec = 46,

		/// <summary>
		/// 绑定账号信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="L2S_LOGIN_BindAccount", Value=47)]
		L2S_LOGIN_BindAccount = 47,
		/// <summary>
		/// Counterpart of L2S_LOGIN_BindAccount (47), with the two prefix halves swapped, at 47 + 1
		/// = 48. Number 49 is not assigned, so the next member, S2L_LOGIN_CDKey, starts at 50.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2L_LOGIN_BindAccount", Value=48)]
		S2L_LOGIN_BindAccount = 48,

		/// <summary>
		/// 游戏服务器在线过载，不全部自动踢下线
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2L_LOGIN_CDKey", Value=50)]
		S2L_LOGIN_CDKey = 50,

		/// <summary>
		/// 玩家退出游戏，禁止登录任意游戏服务器
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2L_LOGOUT_CDKey", Value=51)]
		S2L_LOGOUT_CDKey = 51,

		/// <summary>
		/// 玩家退出游戏，允许登陆其他游戏服务器
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2L_LOGIN_Game", Value=52)]
		S2L_LOGIN_Game = 52,

		/// <summary>
		/// 通知数据库，玩家登录游戏服务器
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_LOGIN_Game", Value=60)]
		S2D_LOGIN_Game = 60,

		/// <summary>
		/// 数据服务器，请求创建角色
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_LOGIN_PlayerCreate", Value=62)]
		S2D_LOGIN_PlayerCreate = 62,

		/// <summary>
		/// 载入排行榜
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_LOAD_Ranking", Value=63)]
		D2S_LOAD_Ranking = 63,

		/// <summary>
		/// 载入拍卖行
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_LOAD_Vendue", Value=64)]
		D2S_LOAD_Vendue = 64,

		/// <summary>
		/// 数据服务器告知最大登陆个数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Setup_MaxLogin", Value=65)]
		D2S_Setup_MaxLogin = 65,

		/// <summary>
		/// 更新服务器
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_GAME_UpdateSvr", Value=66)]
		S2D_GAME_UpdateSvr = 66,

		/// <summary>
		/// 冻结玩家
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Game_FreezePlayer", Value=67)]
		D2S_Game_FreezePlayer = 67,

		/// <summary>
		/// 举报
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Game_Report", Value=68)]
		D2S_Game_Report = 68,

		/// <summary>
		/// 踢出所有人
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Game_KickOutAll", Value=69)]
		D2S_Game_KickOutAll = 69,


		// ////////////////////////////////////////////////////////////////////////
		// 客户端通讯登陆游戏服务器

		/// <summary>
		/// 请求进入游戏
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_LOGIN_EnterGame", Value=70)]
		C2S_LOGIN_EnterGame = 70,

		/// <summary>
		/// 请求创建角色
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_LOGIN_CreatePlayer", Value=71)]
		C2S_LOGIN_CreatePlayer = 71,

		/// <summary>
		/// 请求游戏配置文件
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_LOGIN_RequestGlobalSetup", Value=72)]
		C2S_LOGIN_RequestGlobalSetup = 72,

		/// <summary>
		/// 游戏配置文件
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_AnswerGlobalSetup", Value=73)]
		S2C_LOGIN_AnswerGlobalSetup = 73,

		/// <summary>
		/// 创建角色
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_LOGIN_PlayerCreate", Value=80)]
		D2S_LOGIN_PlayerCreate = 80,

		/// <summary>
		/// 通知游戏服务器数据进程错误
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_GAME_Err", Value=82)]
		D2S_GAME_Err = 82,

		/// <summary>
		/// 排队人数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_QueueNum", Value=89)]
		S2C_LOGIN_QueueNum = 89,

		/// <summary>
		/// 玩家数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_PlayerData", Value=90)]
		S2C_LOGIN_PlayerData = 90,

		/// <summary>
		/// 玩家物品数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_PlayerGoods", Value=91)]
		S2C_LOGIN_PlayerGoods = 91,

		/// <summary>
		/// 玩家关系链数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_PlayerLinkman", Value=92)]
		S2C_LOGIN_PlayerLinkman = 92,

		/// <summary>
		/// 玩家活动数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_PlayerActRecord", Value=93)]
		S2C_LOGIN_PlayerActRecord = 93,

		/// <summary>
		/// 进入游戏结束
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_PlayerOK", Value=94)]
		S2C_LOGIN_PlayerOK = 94,

		/// <summary>
		/// 全局活动数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_LOGIN_Activity", Value=95)]
		S2C_LOGIN_Activity = 95,

		// ////////////////////////////////////////////////////////////////////////
		// 游戏、数据服务器通用协议

		/// <summary>
		/// 玩家状态变成登录
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Player_Login", Value=96)]
		S2D_Player_Login = 96,

		/// <summary>
		/// 玩家状态变成登出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Player_Logout", Value=97)]
		S2D_Player_Logout = 97,

		/// <summary>
		/// 玩家状态变成挂机
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Player_Hangup", Value=98)]
		S2D_Player_Hangup = 98,

		/// <summary>
		/// 玩家状态变成离开代离开
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Player_Hangdown", Value=99)]
		S2D_Player_Hangdown = 99,

		/// <summary>
		/// 客户端请求改变玩家当前技能ID
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Skill_Change", Value=100)]
		C2S_Skill_Change = 100,

		/// <summary>
		/// 玩家请求改变当前位置
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_ChangeCity", Value=101)]
		C2S_Player_ChangeCity = 101,

		/// <summary>
		/// 玩家请求设置法宝状态
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_SetMagicFlag", Value=105)]
		C2S_Player_SetMagicFlag = 105,
		/// <summary>
		/// Answer to C2S_Player_SetMagicFlag at 105 + 1 = 106. Numbers 102 to 104 are not assigned
		/// between C2S_Player_ChangeCity (101) and this pair, and 108 to 114 are not assigned
		/// before the talk codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Player_SetMagicFlag", Value=106)]
		S2C_Player_SetMagicFlag = 106,

		/// <summary>
		/// 玩家选择新手引导的种族
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_GuideRoot", Value=107)]
		C2S_Player_GuideRoot = 107,

		/// <summary>
		/// 玩家说话信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_TalkText", Value=115)]
		C2S_Player_TalkText = 115,
		/// <summary>
		/// Counterpart of C2S_Player_TalkText (115) at 116. S2C_Talk_Message at 740 is a separate
		/// code, so a handler matched on 116 does not see messages sent as 740, and the reverse
		/// holds too.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Player_TalkText", Value=116)]
		S2C_Player_TalkText = 116,

		/// <summary>
		/// 玩家连接聊天
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_TalkLink", Value=117)]
		C2S_Player_TalkLink = 117,
		/// <summary>
		/// Counterpart of C2S_Player_TalkLink at 117 + 1 = 118. It is the last reply in this block;
		/// C2S_Player_ChangeOccu at 119 has no S2C member with a matching name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Player_TalkLink", Value=118)]
		S2C_Player_TalkLink = 118,

		/// <summary>
		/// 改变成员职业和性别
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Player_ChangeOccu", Value=119)]
		C2S_Player_ChangeOccu = 119,

		// ////////////////////////////////////////////////////////////////////////
		// 好友列表

		/// <summary>
		/// 好友列表
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_ReqFriendList", Value=120)]
		C2S_Friend_ReqFriendList = 120,
		/// <summary>
		/// Second code in the friend-list chain 120, 121, 122, 123. Each step adds one to the
		/// number, and each step changes the prefix. Here the request passes on from the C2S code
		/// at 120.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_ReqFriendList", Value=121)]
		S2D_Friend_ReqFriendList = 121,

		/// <summary>
		/// Third code in the friend-list chain, 121 + 1 = 122. Its prefix is the reverse of the S2D
		/// code before it, and it carries the list answer back before the final S2C step at 123.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_AnsFriendList", Value=122)]
		D2S_Friend_AnsFriendList = 122,
		/// <summary>
		/// Last code in the friend-list chain at 123. It closes the run begun by
		/// C2S_Friend_ReqFriendList at 120, three numbers earlier.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_AnsFriendList", Value=123)]
		S2C_Friend_AnsFriendList = 123,

		/// <summary>
		/// 查看好友
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_View", Value=124)]
		C2S_Friend_View = 124,
		/// <summary>
		/// Counterpart of C2S_Friend_View at 124 + 1 = 125. Number 126 is not assigned, so the
		/// friend-request chain starts at 127.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_View", Value=125)]
		S2C_Friend_View = 125,

		/// <summary>
		/// 添加好友请求
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_Req", Value=127)]
		C2S_Friend_Req = 127,
		/// <summary>
		/// Second code in the add-friend request chain 127 to 130, which follows the same four-step
		/// C2S, S2D, D2S, S2C order as the friend-list chain 120 to 123.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_Req", Value=128)]
		S2D_Friend_Req = 128,
		/// <summary>
		/// Third code in the add-friend request chain at 128 + 1 = 129. It comes back from the S2D
		/// side before the S2C step at 130.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_Req", Value=129)]
		D2S_Friend_Req = 129,
		/// <summary>
		/// Final code of the add-friend request chain at 130. The response chain that follows, 131
		/// to 134, uses the same prefix order, shifted by four: 127 + 4 = 131.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Req", Value=130)]
		S2C_Friend_Req = 130,

		/// <summary>
		/// 添加好友回应
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_Ans", Value=131)]
		C2S_Friend_Ans = 131,
		/// <summary>
		/// Second code in the add-friend response chain, mirroring S2D_Friend_Req (128) at 128 + 4
		/// = 132.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_Ans", Value=132)]
		S2D_Friend_Ans = 132,
		/// <summary>
		/// Third code in the add-friend response chain, 133. It matches D2S_Friend_Req at 129 + 4 =
		/// 133.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_Ans", Value=133)]
		D2S_Friend_Ans = 133,
		/// <summary>
		/// Final code in the add-friend response chain, 134. It matches S2C_Friend_Req at 130 + 4 =
		/// 134.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Ans", Value=134)]
		S2C_Friend_Ans = 134,

		/// <summary>
		/// 给通过好友请求的双方添加好友
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_Add", Value=135)]
		D2S_Friend_Add = 135,
		/// <summary>
		/// Outbound counterpart of D2S_Friend_Add at 135 + 1 = 136. No C2S_Friend_Add member exists
		/// in this enum, so this pair starts from the D2S code rather than from a client code.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Add", Value=136)]
		S2C_Friend_Add = 136,

		/// <summary>
		/// 删除好友
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_Del", Value=137)]
		C2S_Friend_Del = 137,
		/// <summary>
		/// Second code in the delete-friend chain 137 to 140. It uses the same four prefixes in the
		/// same order as the list, request and response chains above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_Del", Value=138)]
		S2D_Friend_Del = 138,
		/// <summary>
		/// Third code in the delete-friend chain, 138 + 1 = 139.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_Del", Value=139)]
		D2S_Friend_Del = 139,
		/// <summary>
		/// Final code in the delete-friend chain at 140. The next number, 141, begins the blacklist
		/// codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Del", Value=140)]
		S2C_Friend_Del = 140,

		/// <summary>
		/// 将玩家加入到黑名单
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_AddBacklist", Value=141)]
		C2S_Friend_AddBacklist = 141,

		/// <summary>
		/// 将玩家移除黑名单
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_DelBacklist", Value=142)]
		C2S_Friend_DelBacklist = 142,

		/// <summary>
		/// 黑名单通知
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_AddBacklist", Value=143)]
		S2C_Friend_AddBacklist = 143,
		/// <summary>
		/// Second of the two blacklist notices. The C2S add and remove codes at 141 and 142 are
		/// followed by S2C notices at 143 and 144 in the same add-then-remove order, so each notice
		/// sits two above its C2S code: 142 + 2 = 144.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_DelBacklist", Value=144)]
		S2C_Friend_DelBacklist = 144,

		/// <summary>
		/// 玩家使用爱的传递
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_SendLove", Value=145)]
		C2S_Friend_SendLove = 145,
		/// <summary>
		/// Reply to C2S_Friend_SendLove at 145 + 1 = 146. It is followed directly by the S2D code
		/// at 147, so one send request has two outbound codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_SendLove", Value=146)]
		S2C_Friend_SendLove = 146,
		/// <summary>
		/// Third code of the send-love run 145 to 147. Here the send is passed on with the S2D
		/// prefix, after the sender's reply at 146.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_SendLove", Value=147)]
		S2D_Friend_SendLove = 147,

		/// <summary>
		/// Start of the receive side of the same feature. The send side uses 145 to 147, and the
		/// receive side continues at 148 and 149. It comes in with the D2S prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Friend_RecvLove", Value=148)]
		D2S_Friend_RecvLove = 148,
		/// <summary>
		/// Receive-side notice at 148 + 1 = 149. Its name uses RecvLove, not SendLove, which keeps
		/// it apart from S2C_Friend_SendLove at 146.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_RecvLove", Value=149)]
		S2C_Friend_RecvLove = 149,

		/// <summary>
		/// 好友的查看通用接口
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_Update", Value=150)]
		S2D_Friend_Update = 150,

		/// <summary>
		/// 客户端刷新好友数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_Update", Value=151)]
		C2S_Friend_Update = 151,
		/// <summary>
		/// Counterpart of C2S_Friend_Update at 151 + 1 = 152. S2D_Friend_Update at 150 is a
		/// separate code with its own summary and is not part of this pair.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Update", Value=152)]
		S2C_Friend_Update = 152,

		/// <summary>
		/// 好友上下线状态改变
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_Onoffline", Value=153)]
		S2C_Friend_Onoffline = 153,

		/// <summary>
		/// 记录开打时间
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Friend_StartFight", Value=154)]
		S2D_Friend_StartFight = 154,

		/// <summary>
			/// 请求好友列表社交值排序
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="C2S_Friend_ElectList", Value=155)]
		C2S_Friend_ElectList = 155,
		/// <summary>
		/// Counterpart of C2S_Friend_ElectList at 155 + 1 = 156. Numbers 157 to 163 are not
		/// assigned, so the title pair that follows starts at 164.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Friend_ElectList", Value=156)]
		S2C_Friend_ElectList = 156,

		/// <summary>
		/// 请求头衔点亮列表
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Title_Change", Value=164)]
		C2S_Title_Change = 164,
		/// <summary>
		/// Counterpart of C2S_Title_Change at 164 + 1 = 165. Numbers 166 to 169 are not assigned
		/// before the mail block starts at 170.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Title_Change", Value=165)]
		S2C_Title_Change = 165,

		// ////////////////////////////////////////////////////////////////////////
		// 邮件列表

		/// <summary>
		/// 请求获得邮箱
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mail_ReqMailBox", Value=170)]
		C2S_Mail_ReqMailBox = 170,

		/// <summary>
		/// Middle step of the mailbox fetch. The request is 170 and this answer is 172. Number 171
		/// is not assigned, so no S2D mailbox-request member sits between them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Mail_AnsMailBox", Value=172)]
		D2S_Mail_AnsMailBox = 172,
		/// <summary>
		/// Final step of the mailbox fetch at 172 + 1 = 173. It is named as the S2C form of the D2S
		/// answer above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mail_AnsMailBox", Value=173)]
		S2C_Mail_AnsMailBox = 173,

		/// <summary>
		/// 发送邮件
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mail_Send", Value=174)]
		C2S_Mail_Send = 174,
		/// <summary>
		/// Second code of the mail-send run 174, 175, 176, one number per step, like the friend
		/// chains.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mail_Send", Value=175)]
		S2D_Mail_Send = 175,
		/// <summary>
		/// Third code of the mail-send run at 176. It returns the send result with the D2S prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Mail_Send", Value=176)]
		D2S_Mail_Send = 176,
		/// <summary>
		/// Start of the recipient side at 177: a D2S code here, then the S2C delivery at 178. This
		/// keeps receiving apart from the sender's codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Mail_Recv", Value=177)]
		D2S_Mail_Recv = 177,
		/// <summary>
		/// Delivery code for the recipient at 177 + 1 = 178. The sender's own result is a different
		/// code, S2C_Mail_Send at 180.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mail_Recv", Value=178)]
		S2C_Mail_Recv = 178,
		/// <summary>
		/// Sender's reply for a mail send. It sits at 180, not next to C2S_Mail_Send at 174,
		/// because 177 and 178 belong to the recipient side and 179 is not assigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mail_Send", Value=180)]
		S2C_Mail_Send = 180,

		/// <summary>
		/// 读取邮件
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mail_Read", Value=181)]
		C2S_Mail_Read = 181,
		/// <summary>
		/// Reply to C2S_Mail_Read at 184, three above the request (181 + 3). Numbers 182 and 183
		/// are not assigned, so the usual plus-one pairing does not hold here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mail_Read", Value=184)]
		S2C_Mail_Read = 184,

		/// <summary>
		/// 删除邮箱中的邮件
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mail_Del", Value=190)]
		C2S_Mail_Del = 190,
		/// <summary>
		/// Counterpart of C2S_Mail_Del at 190 + 1 = 191. Numbers 185 to 189 are not assigned
		/// between the read and delete pairs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mail_Del", Value=191)]
		S2C_Mail_Del = 191,
		/// <summary>
		/// S2D code at 192 with no C2S member of the same name. It sits right after the delete pair
		/// and comes before S2D_Mail_Delete at 193.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mail_Update", Value=192)]
		S2D_Mail_Update = 192,
		/// <summary>
		/// S2D code at 193 whose name ends in Delete, not Del. It is a different code from
		/// S2C_Mail_Del at 191 and ends the mail block; the goods block starts at 200.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mail_Delete", Value=193)]
		S2D_Mail_Delete = 193,

		// ////////////////////////////////////////////////////////////////////////
		// 物品

		/// <summary>
		/// 使用物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_ItemUse", Value=200)]
		C2S_Goods_ItemUse = 200,
		/// <summary>
		/// Counterpart of C2S_Goods_ItemUse at 200 + 1 = 201. In this block each C2S request takes
		/// an even number and its reply the odd number after it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_ItemUse", Value=201)]
		S2C_Goods_ItemUse = 201,

		/// <summary>
		/// 出售物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_ItemSell", Value=202)]
		C2S_Goods_ItemSell = 202,
		/// <summary>
		/// Counterpart of C2S_Goods_ItemSell at 202 + 1 = 203. Numbers 204 to 209 are not assigned
		/// before the auction block at 210.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_ItemSell", Value=203)]
		S2C_Goods_ItemSell = 203,

		// ////////////////////////////////////////////////////////////////////////
		// 拍卖行

		/// <summary>
		/// 查看
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Vendue_View", Value=210)]
		C2S_Vendue_View = 210,
		/// <summary>
		/// Counterpart of C2S_Vendue_View at 210 + 1 = 211. It follows the even-request, odd-reply
		/// pattern used for View, Sell and Buy (210 to 215).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Vendue_View", Value=211)]
		S2C_Vendue_View = 211,

		/// <summary>
		/// 拍卖
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Vendue_Sell", Value=212)]
		C2S_Vendue_Sell = 212,
		/// <summary>
		/// Counterpart of C2S_Vendue_Sell at 212 + 1 = 213.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Vendue_Sell", Value=213)]
		S2C_Vendue_Sell = 213,

		/// <summary>
		/// 购买
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Vendue_Buy", Value=214)]
		C2S_Vendue_Buy = 214,
		/// <summary>
		/// Counterpart of C2S_Vendue_Buy at 214 + 1 = 215. It is followed by the S2D codes 216 to
		/// 218, which have no C2S members of the same names.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Vendue_Buy", Value=215)]
		S2C_Vendue_Buy = 215,
		/// <summary>
		/// First of three S2D codes, 216 to 218, for add, delete and update on auction entries.
		/// Loading at login uses a different code, D2S_LOAD_Vendue at 64.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Vendue_Add", Value=216)]
		S2D_Vendue_Add = 216,
		/// <summary>
		/// Delete counterpart within the S2D auction trio at 217, between add (216) and update
		/// (218).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Vendue_Del", Value=217)]
		S2D_Vendue_Del = 217,
		/// <summary>
		/// Update code that closes the S2D auction trio at 218. The cancel pair resumes the
		/// plus-one pattern at 219 and 220.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Vendue_Update", Value=218)]
		S2D_Vendue_Update = 218,

		/// <summary>
		/// 撤销记录
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Vendue_Cancel", Value=219)]
		C2S_Vendue_Cancel = 219,
		/// <summary>
		/// Counterpart of C2S_Vendue_Cancel at 219 + 1 = 220. Here the request takes the odd number
		/// and the reply the even one, the reverse of the 210 to 215 pairs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Vendue_Cancel", Value=220)]
		S2C_Vendue_Cancel = 220,

		/// <summary>
		/// 撤销所有
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Vendue_CancelAll", Value=221)]
		C2S_Vendue_CancelAll = 221,
		/// <summary>
		/// Counterpart of C2S_Vendue_CancelAll at 221 + 1 = 222. Numbers 223 to 249 are not
		/// assigned before the PVP block at 250.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Vendue_CancelAll", Value=222)]
		S2C_Vendue_CancelAll = 222,

		// ////////////////////////////////////////////////////////////////////////
		// PVP

		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_OpenWindows", Value=250)]
		C2S_PVP_OpenWindows = 250,
		/// <summary>
		/// Counterpart of C2S_PVP_OpenWindows at 250 + 1 = 251. Neither code has a summary, so the
		/// section heading is their only label.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_OpenWindows", Value=251)]
		S2C_PVP_OpenWindows = 251,

		/// <summary>
		/// 竞技场
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_OpenSport", Value=252)]
		C2S_PVP_OpenSport = 252,
		/// <summary>
		/// Counterpart of C2S_PVP_OpenSport at 252 + 1 = 253. The S2D code at 254 follows, so one
		/// request has two outbound codes with different prefixes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_OpenSport", Value=253)]
		S2C_PVP_OpenSport = 253,
		/// <summary>
		/// Second outbound code for opening the arena at 254, beside the S2C reply at 253. It
		/// carries the open with the S2D prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_PVP_OpenSport", Value=254)]
		S2D_PVP_OpenSport = 254,

		/// <summary>
		/// 劫富济贫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_OpenPlunder", Value=255)]
		C2S_PVP_OpenPlunder = 255,
		/// <summary>
		/// Counterpart of C2S_PVP_OpenPlunder at 255 + 1 = 256.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_OpenPlunder", Value=256)]
		S2C_PVP_OpenPlunder = 256,

		/// <summary>
		/// S2C code at 257 with no C2S member of the same name. It sits between the plunder pair
		/// and C2S_PVP_Close at 258, which itself has no S2C reply member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_TimeOut", Value=257)]
		S2C_PVP_TimeOut = 257,

		/// <summary>
		/// 关闭pvp
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_Close", Value=258)]
		C2S_PVP_Close = 258,

		/// <summary>
		/// 领取竞技场奖励
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_SportRewardGet", Value=259)]
		C2S_PVP_SportRewardGet = 259,
		/// <summary>
		/// Counterpart of C2S_PVP_SportRewardGet at 259 + 1 = 260.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_SportRewardGet", Value=260)]
		S2C_PVP_SportRewardGet = 260,

		/// <summary>
		/// Request code at 261 for collecting all arena rewards. It has no summary, and it comes
		/// right after the single-reward pair 259 and 260.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_SportRewardGetAll", Value=261)]
		C2S_PVP_SportRewardGetAll = 261,
		/// <summary>
		/// Counterpart of C2S_PVP_SportRewardGetAll at 261 + 1 = 262. C2S_PVP_SportJoinTickBuy at
		/// 263 follows, with no S2C reply member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PVP_SportRewardGetAll", Value=262)]
		S2C_PVP_SportRewardGetAll = 262,

		/// <summary>
		/// 竞技场报名交付门票
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PVP_SportJoinTickBuy", Value=263)]
		C2S_PVP_SportJoinTickBuy = 263,

		/// <summary>
		/// S2D code at 278. Numbers 264 to 277 are not assigned, so it sits directly before its D2S
		/// counterpart at 279.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_PVP_LoadLinkman", Value=278)]
		S2D_PVP_LoadLinkman = 278,

		/// <summary>
		/// Counterpart of S2D_PVP_LoadLinkman at 278 + 1 = 279. It is the last PVP code; the
		/// ranking block starts at 280.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_PVP_LoadLinkman", Value=279)]
		D2S_PVP_LoadLinkman = 279,

		// ////////////////////////////////////////////////////////////////////////
		// 排行榜

		/// <summary>
		/// 刷新排行榜
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Ranking_Update", Value=280)]
		C2S_Ranking_Update = 280,
		/// <summary>
		/// Counterpart of C2S_Ranking_Update at 280 + 1 = 281.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Ranking_Update", Value=281)]
		S2C_Ranking_Update = 281,
		/// <summary>
		/// S2C reset code at 282 with no C2S member of the same name. S2D_Ranking_Reset at 643 is a
		/// separate code in the demon section.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Ranking_Reset", Value=282)]
		S2C_Ranking_Reset = 282,

		/// <summary>
		/// 玩家搜索
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Linkman_Search", Value=283)]
		C2S_Linkman_Search = 283,
		/// <summary>
		/// Reply to C2S_Linkman_Search at 283 + 1 = 284. Its number comes before the S2D and D2S
		/// search codes at 285 and 286, so here numeric order does not follow the order of the
		/// steps.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Linkman_Search", Value=284)]
		S2C_Linkman_Search = 284,

		/// <summary>
		/// S2D search code at 285. It follows the S2C reply at 284 in number, even though by prefix
		/// it is an intermediate step.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Linkman_Search", Value=285)]
		S2D_Linkman_Search = 285,

		/// <summary>
		/// Counterpart of S2D_Linkman_Search at 285 + 1 = 286. It ends the four search codes, 283
		/// to 286.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Linkman_Search", Value=286)]
		D2S_Linkman_Search = 286,

		/// <summary>
		/// 请求更多玩家信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Linkman_Request", Value=287)]
		S2D_Linkman_Request = 287,

		/// <summary>
		/// Named answer for S2D_Linkman_Request at 287 + 1 = 288. Here the name changes from
		/// Request to Answer instead of keeping the same suffix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Linkman_Answer", Value=288)]
		D2S_Linkman_Answer = 288,

		/// <summary>
		/// 请求玩家的状态数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Request_PlayerData", Value=289)]
		S2D_Request_PlayerData = 289,
		/// <summary>
		/// Named answer for S2D_Request_PlayerData at 289 + 1 = 290. The verb comes before the
		/// subject in both names, unlike most members. Numbers 291 to 299 are not assigned before
		/// the field block at 300.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Answer_PlayerData", Value=290)]
		D2S_Answer_PlayerData = 290,

		// ////////////////////////////////////////////////////////////////////////
		// 野外

		/// <summary>
		/// 进入野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Open", Value=300)]
		C2S_Region_Open = 300,

		/// <summary>
		/// 野外刷新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Refresh", Value=301)]
		C2S_Region_Refresh = 301,

		/// <summary>
		/// 野外杀怪
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_KillMonster", Value=302)]
		C2S_Region_KillMonster = 302,

		/// <summary>
		///野外拾取物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_PickUp", Value=303)]
		C2S_Region_PickUp = 303,

		/// <summary>
		/// 野外切换视图
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Change", Value=304)]
		C2S_Region_Change = 304,

		/// <summary>
		/// 关闭野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Close", Value=305)]
		C2S_Region_Close = 305,

		/// <summary>
		/// 退出野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Exit", Value=306)]
		C2S_Region_Exit = 306,

		/// <summary>
		/// 野外复活
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Region_Revive", Value=307)]
		C2S_Region_Revive = 307,


		/// <summary>
		/// 打开野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Open", Value=310)]
		S2C_Region_Open = 310,

		/// <summary>
		/// 野外刷新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Refrsh", Value=311)]
		S2C_Region_Refrsh = 311,

		/// <summary>
		/// 关闭野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Close", Value=312)]
		S2C_Region_Close = 312,

		/// <summary>
		/// 野外杀怪
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_KillMonster", Value=313)]
		S2C_Region_KillMonster = 313,

		/// <summary>
		/// 野外切换视图
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Change", Value=314)]
		S2C_Region_Change = 314,

		/// <summary>
		/// 退出野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Exit", Value=315)]
		S2C_Region_Exit = 315,

		/// <summary>
		/// 野外复活
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Region_Revive", Value=316)]
		S2C_Region_Revive = 316,

		/// <summary>
		/// 请求进入野外
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Region_OpenForFriendLinkman", Value=317)]
		S2D_Region_OpenForFriendLinkman = 317,

		/// <summary>
		/// Counterpart of S2D_Region_OpenForFriendLinkman at 317 + 1 = 318. Number 319 and 320 are
		/// not assigned, so the equipment block starts at 321.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Region_BackFriendLinkForOpen", Value=318)]
		D2S_Region_BackFriendLinkForOpen = 318,

		// ////////////////////////////////////////////////////////////////////////
		// 装备

		/// <summary>
		/// 功能位打开复活界面
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_ReliveOpen", Value=321)]
		C2S_Equip_ReliveOpen = 321,

		/// <summary>
		/// 打开复活界面
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Equip_ReliveOpen", Value=322)]
		S2C_Equip_ReliveOpen = 322,

		/// <summary>
		/// 锻造
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_Forge", Value=323)]
		C2S_Equip_Forge = 323,

		/// <summary>
		/// 单个部位复活
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_ReliveOne", Value=324)]
		C2S_Equip_ReliveOne = 324,

		/// <summary>
		/// 所有部位复活
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_ReliveAll", Value=325)]
		C2S_Equip_ReliveAll = 325,

		/// <summary>
		/// 装备部位镶嵌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_GemAdd", Value=326)]
		C2S_Equip_GemAdd = 326,

		/// <summary>
		/// 装备部位摘除
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Equip_GemDel", Value=327)]
		C2S_Equip_GemDel = 327,

		/// <summary>
		/// 请求元素金合成
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_GEM_SyntByGold", Value=328)]
		C2S_GEM_SyntByGold = 328,

		/// <summary>
		/// 请求元素金卡合成
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_GEM_SyntByDiam", Value=329)]
		C2S_GEM_SyntByDiam = 329,

		/// <summary>
		/// 打开元素金合成界面
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_GEM_SyntOpen", Value=330)]
		C2S_GEM_SyntOpen = 330,

		/// <summary>
		/// 回应元素金合成界面
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GEM_SyntOpen", Value=331)]
		S2C_GEM_SyntOpen = 331,

		/// <summary>
		/// 装备祝福(称号)
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_EquipPart_Bless", Value=332)]
		C2S_EquipPart_Bless = 332,

		/// <summary>
		/// 装备穿上
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_EquipPut", Value=333)]
		C2S_Goods_EquipPut = 333,

		/// <summary>
		/// 装备脱下
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_EquipOut", Value=335)]
		C2S_Goods_EquipOut = 335,

		/// <summary>
		/// 装备部位仓库提取
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_DepotPickup", Value=336)]
		C2S_Goods_DepotPickup = 336,

		/// <summary>
		/// 装备部位部位仓库全部提取
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Goods_DepotPickupAll", Value=337)]
		C2S_Goods_DepotPickupAll = 337,

		/// <summary>
		/// 仓库已存的装备部位
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_DepotPickup", Value=338)]
		S2C_Goods_DepotPickup = 338,

		// ////////////////////////////////////////////////////////////////////////
		// 劫富济贫

		/// <summary>
		/// 请求劫富济贫数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_RequestData", Value=360)]
		C2S_Rob_RequestData = 360,

		/// <summary>
		/// 开始劫富济贫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_StartRob", Value=361)]
		C2S_Rob_StartRob = 361,

		/// <summary>
		/// 完成劫富济贫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_EndRob", Value=362)]
		C2S_Rob_EndRob = 362,

		/// <summary>
		/// 劫富济贫换一批
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_RefreshTarget", Value=363)]
		C2S_Rob_RefreshTarget = 363,

		/// <summary>
		/// 购买劫富济贫次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_RefreshRobTimes", Value=364)]
		C2S_Rob_RefreshRobTimes = 364,

		/// <summary>
		/// 换卡
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Rob_ChangeTeammer", Value=365)]
		C2S_Rob_ChangeTeammer = 365,

		/// <summary>
		/// 返回劫富济贫数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_PlayerRobData", Value=380)]
		S2C_Rob_PlayerRobData = 380,

		/// <summary>
		/// 开始劫富济贫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_StartGame", Value=381)]
		S2C_Rob_StartGame = 381,

		/// <summary>
		/// 完成劫富济贫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_EndGame", Value=382)]
		S2C_Rob_EndGame = 382,

		/// <summary>
		/// 劫富济贫换一批
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_RefreshTarget", Value=383)]
		S2C_Rob_RefreshTarget = 383,

		/// <summary>
		/// 购买劫富济贫次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_RefreshRobTimes", Value=384)]
		S2C_Rob_RefreshRobTimes = 384,

		/// <summary>
		/// 换卡
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_ChangeTeammer", Value=385)]
		S2C_Rob_ChangeTeammer = 385,

		/// <summary>
		/// 更新劫富济贫数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_Update", Value=386)]
		S2C_Rob_Update = 386,

		/// <summary>
		/// 删除劫富济贫幸存者
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_DelReport", Value=387)]
		S2C_Rob_DelReport = 387,

		/// <summary>
		/// 正在被打劫
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Rob_BeingRob", Value=388)]
		S2C_Rob_BeingRob = 388,

		/// <summary>
		/// 开启劫富济贫系统
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_ActRobSystem", Value=400)]
		S2D_Rob_ActRobSystem = 400,

		/// <summary>
		/// 请求更多数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_RequestRobData", Value=401)]
		S2D_Rob_RequestRobData = 401,
		/// <summary>
		/// Second S2D code after the summarised S2D_Rob_RequestRobData (401), at 402. It has no D2S
		/// member with a matching name in the 420 to 423 block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_UpdateRobData", Value=402)]
		S2D_Rob_UpdateRobData = 402,
		/// <summary>
		/// S2D code at 403. Its named answer, D2S_Rob_AnswerRobDataForStart, is at 422, which is
		/// 403 + 19, not 403 + 20.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_RequestRobDataForStart", Value=403)]
		S2D_Rob_RequestRobDataForStart = 403,
		/// <summary>
		/// S2D code at 404. Its named answer, D2S_Rob_AnswerRefleshRobTarget, is at 423 = 404 + 19.
		/// The D2S name spells the word differently, so a search for one name does not find the
		/// other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_RefreshRobTarget", Value=404)]
		S2D_Rob_RefreshRobTarget = 404,
		/// <summary>
		/// Last S2D code of the rob block at 405. There is no D2S member for it, and numbers 406 to
		/// 419 are not assigned before the D2S block at 420.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Rob_ProtectTarget", Value=405)]
		S2D_Rob_ProtectTarget = 405,



		/// <summary>
		/// 开启劫富济贫系统
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Rob_ActRobSystem", Value=420)]
		D2S_Rob_ActRobSystem = 420,

		/// <summary>
		/// D2S answer at 421 named for S2D_Rob_RequestRobData at 401. The offset is 20 here (401 +
		/// 20 = 421), as it is for ActRobSystem (400 to 420), but it is 19 for the two codes after
		/// it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Rob_AnswerRobData", Value=421)]
		D2S_Rob_AnswerRobData = 421,
		/// <summary>
		/// D2S answer at 422 named for S2D_Rob_RequestRobDataForStart (403): 403 + 19 = 422. A
		/// fixed offset of 20 would wrongly give 423.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Rob_AnswerRobDataForStart", Value=422)]
		D2S_Rob_AnswerRobDataForStart = 422,
		/// <summary>
		/// D2S answer at 423 named for S2D_Rob_RefreshRobTarget (404), with the name as spelled
		/// here. It ends the rob block; the mercenary block starts at 440.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Rob_AnswerRefleshRobTarget", Value=423)]
		D2S_Rob_AnswerRefleshRobTarget = 423,

		// ////////////////////////////////////////////////////////////////////////
		// 佣兵之证

		/// <summary>
		/// 请求佣兵数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_RequestData", Value=440)]
		C2S_Mercenary_RequestData = 440,

		/// <summary>
		/// 切换出战队伍
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_ChangeFightTeam", Value=441)]
		C2S_Mercenary_ChangeFightTeam = 441,

		/// <summary>
		/// 丢弃佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_Del", Value=442)]
		C2S_Mercenary_Del = 442,

		/// <summary>
		/// 丢弃所有佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_Del_All", Value=443)]
		C2S_Mercenary_Del_All = 443,

		/// <summary>
		/// 吞噬佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_Swallow", Value=444)]
		C2S_Mercenary_Swallow = 444,

		/// <summary>
		/// 合成佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Mercenary_Compose", Value=445)]
		C2S_Mercenary_Compose = 445,

		/// <summary>
		/// 返回佣兵数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_AnswerData", Value=460)]
		S2C_Mercenary_AnswerData = 460,

		/// <summary>
		/// 返回切换出战队伍
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_ChangeFightTeam", Value=461)]
		S2C_Mercenary_ChangeFightTeam = 461,

		/// <summary>
		/// 返回删除佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_Del", Value=462)]
		S2C_Mercenary_Del = 462,

		/// <summary>
		/// 返回更新佣兵之证
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_Update", Value=463)]
		S2C_Mercenary_Update = 463,

		/// <summary>
		/// 返回新增佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_Add", Value=464)]
		S2C_Mercenary_Add = 464,

		/// <summary>
		/// 返回吞噬佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_Swallow", Value=465)]
		S2C_Mercenary_Swallow = 465,

		/// <summary>
		/// 返回合成
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Mercenary_Compose", Value=466)]
		S2C_Mercenary_Compose = 466,

		/// <summary>
		/// 更新佣兵
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mercenary_Update", Value=481)]
		S2D_Mercenary_Update = 481,
		/// <summary>
		/// S2D insert code at 482, between the summarised update (481) and delete (483). Number 480
		/// is not assigned, so the S2D mercenary run starts at 481, not 480.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mercenary_Insert", Value=482)]
		S2D_Mercenary_Insert = 482,
		/// <summary>
		/// S2D delete code at 483 that ends the S2D mercenary run. The D2S answer jumps to 500, and
		/// numbers 484 to 499 are not assigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Mercenary_Del", Value=483)]
		S2D_Mercenary_Del = 483,



		/// <summary>
		/// 返回佣兵数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Mercenary_AnswerData", Value=500)]
		D2S_Mercenary_AnswerData = 500,

		// ////////////////////////////////////////////////////////////////////////
		// 商店招募

		/// <summary>
		/// 请求招募数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Shop_RequestRecruitData", Value=520)]
		C2S_Shop_RequestRecruitData = 520,

		/// <summary>
		/// 招募
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Shop_Recruit", Value=521)]
		C2S_Shop_Recruit = 521,

		/// <summary>
		/// 回应招募数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Shop_AnswerRecruitData", Value=540)]
		S2C_Shop_AnswerRecruitData = 540,

		/// <summary>
		/// 回应招募
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Shop_Recruit", Value=541)]
		S2C_Shop_Recruit = 541,

		/// <summary>
		/// 开启唯一招募活动
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Recruit_Active", Value=560)]
		S2D_Recruit_Active = 560,

		/// <summary>
		/// 更新唯一招募活动
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Recruit_Update", Value=561)]
		S2D_Recruit_Update = 561,
		/// <summary>
		/// S2D code at 562 with no summary, between the recruit update (561) and
		/// D2S_Recruit_LoadData (563). No D2S member carries the QuestData name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Recruit_QuestData", Value=562)]
		S2D_Recruit_QuestData = 562,

		/// <summary>
		/// 载入唯一招募数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Recruit_LoadData", Value=563)]
		D2S_Recruit_LoadData = 563,

		// ////////////////////////////////////////////////////////////////////////
		// 商店

		/// <summary>
		/// 请求商店数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Shop_RequestData", Value=580)]
		C2S_Shop_RequestData = 580,

		/// <summary>
		/// 购买商店物品和服务
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Shop_Buy", Value=581)]
		C2S_Shop_Buy = 581,

		/// <summary>
		/// 请求最后更新时间
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Shop_RequestFlag", Value=582)]
		C2S_Shop_RequestFlag = 582,

		/// <summary>
		/// 回应商店数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Shop_AnswerData", Value=590)]
		S2C_Shop_AnswerData = 590,

		/// <summary>
		/// 回应商店物品的购买结果
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Shop_Buy", Value=591)]
		S2C_Shop_Buy = 591,

		/// <summary>
		/// 最后更新时间
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Shop_AnswerFlag", Value=592)]
		S2C_Shop_AnswerFlag = 592,



		/// <summary>
		/// 商店增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Shop_Insert", Value=600)]
		S2D_Shop_Insert = 600,

		/// <summary>
		/// 商店更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Shop_Update", Value=601)]
		S2D_Shop_Update = 601,


		/// <summary>
		/// 请求商店
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Shop_RequestData", Value=602)]
		S2D_Shop_RequestData = 602,

		/// <summary>
		/// 返回商店
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Shop_AnswerData", Value=610)]
		D2S_Shop_AnswerData = 610,

		// ////////////////////////////////////////////////////////////////////////
		// 恶魔试炼

		/// <summary>
		/// 请求恶魔试炼
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Demon_RequestData", Value=620)]
		C2S_Demon_RequestData = 620,

		/// <summary>
		/// 请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Demon_OpenFight", Value=621)]
		C2S_Demon_OpenFight = 621,

		/// <summary>
		/// 请求通过
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Demon_FinishFloor", Value=622)]
		C2S_Demon_FinishFloor = 622,

		/// <summary>
		/// 请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Demon_Exit", Value=623)]
		C2S_Demon_Exit = 623,

		/// <summary>
		/// 购买恶魔试炼次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Demon_AddTimes", Value=624)]
		C2S_Demon_AddTimes = 624,

		/// <summary>
		/// 回应恶魔试炼数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Demon_AnswerData", Value=630)]
		S2C_Demon_AnswerData = 630,

		/// <summary>
		/// 回应请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Demon_OpenFight", Value=631)]
		S2C_Demon_OpenFight = 631,

		/// <summary>
		/// 回应请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Demon_Exit", Value=632)]
		S2C_Demon_Exit = 632,

		/// <summary>
		/// 48秒过去
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Demon_48sOut", Value=633)]
		S2C_Demon_48sOut = 633,

		/// <summary>
		/// 回应购买次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Demon_AddTimes", Value=634)]
		S2C_Demon_AddTimes = 634,

		/// <summary>
		/// 恶魔试炼新增
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Demon_Insert", Value=640)]
		S2D_Demon_Insert = 640,

		/// <summary>
		/// 恶魔试炼更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Demon_Update", Value=641)]
		S2D_Demon_Update = 641,

		/// <summary>
		/// 请求恶魔试炼
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Demon_RequestData", Value=642)]
		S2D_Demon_RequestData = 642,

		/// <summary>
		/// 重设排行榜
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Ranking_Reset", Value=643)]
		S2D_Ranking_Reset = 643,

		/// <summary>
		/// 恶魔试炼重设
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Demon_Reset", Value=644)]
		S2D_Demon_Reset = 644,

		/// <summary>
		/// 返回数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Demon_AnswerData", Value=650)]
		D2S_Demon_AnswerData = 650,

		// ////////////////////////////////////////////////////////////////////////
		// 幻境副本

		/// <summary>
		/// 请求幻境副本
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_RequestData", Value=660)]
		C2S_Defense_RequestData = 660,

		/// <summary>
		/// 请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_OpenFight", Value=661)]
		C2S_Defense_OpenFight = 661,

		/// <summary>
		/// 请求通过
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_FinishFloor", Value=662)]
		C2S_Defense_FinishFloor = 662,

		/// <summary>
		/// 请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_Exit", Value=663)]
		C2S_Defense_Exit = 663,

		/// <summary>
		/// 购买幻境副本次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_AddTimes", Value=664)]
		C2S_Defense_AddTimes = 664,

		/// <summary>
		/// 幻境副本加成
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Defense_AddBuff", Value=665)]
		C2S_Defense_AddBuff = 665,

		/// <summary>
		/// 回应幻境副本数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Defense_AnswerData", Value=670)]
		S2C_Defense_AnswerData = 670,

		/// <summary>
		/// 回应请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Defense_OpenFight", Value=671)]
		S2C_Defense_OpenFight = 671,

		/// <summary>
		/// 回应请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Defense_Exit", Value=672)]
		S2C_Defense_Exit = 672,

		/// <summary>
		/// 回应购买次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Defense_AddTimes", Value=673)]
		S2C_Defense_AddTimes = 673,

		/// <summary>
		/// 确认通关
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Defense_FinishFloor", Value=674)]
		S2C_Defense_FinishFloor = 674,

		/// <summary>
		/// 幻境副本增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Defense_Insert", Value=680)]
		S2D_Defense_Insert = 680,

		/// <summary>
		/// 幻境副本更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Defense_Update", Value=681)]
		S2D_Defense_Update = 681,

		/// <summary>
		/// 请求幻境副本
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Defense_RequestData", Value=682)]
		S2D_Defense_RequestData = 682,

		/// <summary>
		/// 幻境副本重设
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Defense_Reset", Value=683)]
		S2D_Defense_Reset = 683,

		/// <summary>
		/// 返回数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Defense_AnswerData", Value=690)]
		D2S_Defense_AnswerData = 690,

		// ////////////////////////////////////////////////////////////////////////
		// 塔罗牌占卜

		/// <summary>
		/// 请求塔罗牌占卜
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_RequestData", Value=700)]
		C2S_Tarot_RequestData = 700,

		/// <summary>
		/// 请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_StartDeal", Value=701)]
		C2S_Tarot_StartDeal = 701,

		/// <summary>
		/// 请求打乱
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_Shuffle", Value=702)]
		C2S_Tarot_Shuffle = 702,

		/// <summary>
		/// 请求选中牌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_Choose", Value=703)]
		C2S_Tarot_Choose = 703,

		/// <summary>
		/// 确认牌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_EnsureCard", Value=704)]
		C2S_Tarot_EnsureCard = 704,

		/// <summary>
		/// 重新发牌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Tarot_ReDeal", Value=705)]
		C2S_Tarot_ReDeal = 705,

		/// <summary>
		/// 回应塔罗牌占卜数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Tarot_AnswerData", Value=710)]
		S2C_Tarot_AnswerData = 710,

		/// <summary>
		/// 回应发牌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Tarot_CardData", Value=711)]
		S2C_Tarot_CardData = 711,

		/// <summary>
		/// 回应选择的牌
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Tarot_ChooseResult", Value=712)]
		S2C_Tarot_ChooseResult = 712,

		/// <summary>
		/// 回应占卜增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Tarot_AddLeftTimes", Value=713)]
		S2C_Tarot_AddLeftTimes = 713,

		/// <summary>
		/// 回应占卜成功
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Tarot_EnsureResult", Value=714)]
		S2C_Tarot_EnsureResult = 714,

		/// <summary>
		/// 塔罗牌占卜增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Tarot_Insert", Value=720)]
		S2D_Tarot_Insert = 720,

		/// <summary>
		/// 塔罗牌占卜更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Tarot_Update", Value=721)]
		S2D_Tarot_Update = 721,

		/// <summary>
		/// 请求塔罗牌占卜
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Tarot_RequestData", Value=722)]
		S2D_Tarot_RequestData = 722,

		/// <summary>
		/// 返回数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Tarot_AnswerData", Value=730)]
		D2S_Tarot_AnswerData = 730,

		/// <summary>
		/// 返回聊天消息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Talk_Message", Value=740)]
		S2C_Talk_Message = 740,

		// ////////////////////////////////////////////////////////////////////////
		// 30秒佣兵王

		/// <summary>
		/// 请求30秒佣兵王
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Hero30s_RequestData", Value=750)]
		C2S_Hero30s_RequestData = 750,

		/// <summary>
		/// 请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Hero30s_OpenFight", Value=751)]
		C2S_Hero30s_OpenFight = 751,

		/// <summary>
		/// 请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Hero30s_Exit", Value=752)]
		C2S_Hero30s_Exit = 752,

		/// <summary>
		/// 购买30秒佣兵王次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Hero30s_AddTimes", Value=753)]
		C2S_Hero30s_AddTimes = 753,

		/// <summary>
		/// 回应30秒佣兵王数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Hero30s_AnswerData", Value=760)]
		S2C_Hero30s_AnswerData = 760,

		/// <summary>
		/// 回应请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Hero30s_OpenFight", Value=761)]
		S2C_Hero30s_OpenFight = 761,

		/// <summary>
		/// 回应请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Hero30s_Exit", Value=762)]
		S2C_Hero30s_Exit = 762,

		/// <summary>
		/// 回应购买次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Hero30s_AddTimes", Value=763)]
		S2C_Hero30s_AddTimes = 763,

		/// <summary>
		/// 30秒佣兵王新增
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Hero30s_Insert", Value=770)]
		S2D_Hero30s_Insert = 770,

		/// <summary>
		/// 30秒佣兵王更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Hero30s_Update", Value=771)]
		S2D_Hero30s_Update = 771,

		/// <summary>
		/// 请求30秒佣兵王
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Hero30s_RequestData", Value=772)]
		S2D_Hero30s_RequestData = 772,

		/// <summary>
		/// 30秒佣兵王重设
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Hero30s_Reset", Value=773)]
		S2D_Hero30s_Reset = 773,

		/// <summary>
		/// 返回数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Hero30s_AnswerData", Value=780)]
		D2S_Hero30s_AnswerData = 780,

		// ////////////////////////////////////////////////////////////////////////
		// 帮派

		/// <summary>
		/// 申请创建帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Create", Value=790)]
		C2S_Guild_Create = 790,

		/// <summary>
		/// 申请加入帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestJoin", Value=791)]
		C2S_Guild_RequestJoin = 791,

		/// <summary>
		/// 帮派升级
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Lvup", Value=792)]
		C2S_Guild_Lvup = 792,

		/// <summary>
		/// 解散帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Dismiss", Value=793)]
		C2S_Guild_Dismiss = 793,

		/// <summary>
		/// 修改帮派公告
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Notice", Value=794)]
		C2S_Guild_Notice = 794,

		/// <summary>
		/// 帮派捐献
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Donate", Value=795)]
		C2S_Guild_Donate = 795,

		/// <summary>
		/// 申请帮主移交
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ChangeLeader", Value=796)]
		C2S_Guild_ChangeLeader = 796,

		/// <summary>
		/// 请求入帮请求
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestList", Value=797)]
		C2S_Guild_RequestList = 797,

		/// <summary>
		/// 帮主职位增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_AddRight", Value=798)]
		C2S_Guild_AddRight = 798,

		/// <summary>
		/// 职位任命
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Appoint", Value=799)]
		C2S_Guild_Appoint = 799,

		/// <summary>
		/// 踢出帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_KickMember", Value=800)]
		C2S_Guild_KickMember = 800,

		/// <summary>
		/// 玩家通过请求
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_AddMember", Value=801)]
		C2S_Guild_AddMember = 801,

		/// <summary>
		/// 获取弹劾数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestVoteData", Value=802)]
		C2S_Guild_RequestVoteData = 802,

		/// <summary>
		/// 弹劾
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Vote", Value=803)]
		C2S_Guild_Vote = 803,

		/// <summary>
		/// 帮派退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ExitGuild", Value=804)]
		C2S_Guild_ExitGuild = 804,

		/// <summary>
		/// 帮派信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestGuildData", Value=805)]
		C2S_Guild_RequestGuildData = 805,

		/// <summary>
		/// 请求帮派权限信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestMemberRight", Value=806)]
		C2S_Guild_RequestMemberRight = 806,

		/// <summary>
		/// 技能升级
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Skillup", Value=807)]
		C2S_Guild_Skillup = 807,

		/// <summary>
		/// 请求帮派技能信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestSkillData", Value=808)]
		C2S_Guild_RequestSkillData = 808,

		/// <summary>
		/// 帮主获取权限信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestRightSetup", Value=809)]
		C2S_Guild_RequestRightSetup = 809,

		/// <summary>
		/// 帮派探险
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_Explore", Value=810)]
		C2S_Guild_Explore = 810,

		/// <summary>
		/// 帮派日志
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestLog", Value=811)]
		C2S_Guild_RequestLog = 811,

		/// <summary>
		/// 请求帮派移交数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestChangeLeaderData", Value=812)]
		C2S_Guild_RequestChangeLeaderData = 812,

		/// <summary>
		/// 删除权限
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_DelRight", Value=813)]
		C2S_Guild_DelRight = 813,

		/// <summary>
		/// 修改自定义权限
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ChangeRight", Value=814)]
		C2S_Guild_ChangeRight = 814,

		/// <summary>
		/// 取消移交
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ChangeLeader_Stop", Value=815)]
		C2S_Guild_ChangeLeader_Stop = 815,

		/// <summary>
		/// 请求帮派成员信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestMemberList", Value=816)]
		C2S_Guild_RequestMemberList = 816,

		/// <summary>
		/// 玩家通过部分请求
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_PlayerRequestRight", Value=817)]
		C2S_Guild_PlayerRequestRight = 817,

		/// <summary>
		/// 玩家取消加入帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_PlayerCancelJoin", Value=818)]
		C2S_Guild_PlayerCancelJoin = 818,

		/// <summary>
		/// 获取帮派活动
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestActivityData", Value=819)]
		C2S_Guild_RequestActivityData = 819,

		/// <summary>
		/// 获取帮派战斗数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestDropData", Value=820)]
		C2S_Guild_RequestDropData = 820,

		/// <summary>
		/// 帮派战进入战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_EnterActivityBattle", Value=821)]
		C2S_Guild_EnterActivityBattle = 821,

		/// <summary>
		/// 帮派战退出战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ExitActivityBattle", Value=822)]
		C2S_Guild_ExitActivityBattle = 822,

		/// <summary>
		/// 帮派战进中立区域
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_MoveInActivity", Value=823)]
		C2S_Guild_MoveInActivity = 823,

		/// <summary>
		/// 帮派战增加DKP
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_BuyDrop", Value=824)]
		C2S_Guild_BuyDrop = 824,

		/// <summary>
		/// 帮派战返回自身坐标地图
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestMoveData", Value=825)]
		C2S_Guild_RequestMoveData = 825,

		/// <summary>
		/// 帮派战退出场景
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ExitActivity", Value=826)]
		C2S_Guild_ExitActivity = 826,

		/// <summary>
		/// 修改帮主权限名称
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_ChangeLeaderRightName", Value=827)]
		C2S_Guild_ChangeLeaderRightName = 827,

		/// <summary>
		/// 请求帮派PVP信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_RequestPvpData", Value=828)]
		C2S_Guild_RequestPvpData = 828,

		/// <summary>
		/// 帮派PVP开始战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_PvpOpenFight", Value=829)]
		C2S_Guild_PvpOpenFight = 829,

		/// <summary>
		/// 帮派PVP关闭战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_PvpCloseFight", Value=830)]
		C2S_Guild_PvpCloseFight = 830,

		/// <summary>
		/// 帮派PVP购买次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_PvpBuyTimes", Value=831)]
		C2S_Guild_PvpBuyTimes = 831,

		/// <summary>
		/// 取消帮派解散
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_Guild_CancelDismiss", Value=832)]
		C2S_Guild_CancelDismiss = 832,

		/// <summary>
		/// 帮派创建
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Create", Value=860)]
		S2C_Guild_Create = 860,

		/// <summary>
		/// 回应加入帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerJoin", Value=861)]
		S2C_Guild_AnswerJoin = 861,

		/// <summary>
		/// 帮派升级成功
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Lvup", Value=862)]
		S2C_Guild_Lvup = 862,

		/// <summary>
		/// 帮派开始解散倒计时
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Dismiss_Start", Value=863)]
		S2C_Guild_Dismiss_Start = 863,

		/// <summary>
		/// 帮派解散取消
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Dismiss_Stop", Value=864)]
		S2C_Guild_Dismiss_Stop = 864,

		/// <summary>
		/// 帮派解散更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Dismiss_End", Value=865)]
		S2C_Guild_Dismiss_End = 865,

		/// <summary>
		/// 帮派公告更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Notice", Value=866)]
		S2C_Guild_Notice = 866,

		/// <summary>
		/// 帮派捐献成功
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Donate", Value=867)]
		S2C_Guild_Donate = 867,

		/// <summary>
		/// 帮派移交开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ChangeLeader_Start", Value=868)]
		S2C_Guild_ChangeLeader_Start = 868,

		/// <summary>
		/// 帮派移交回应
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerChangeLeader", Value=869)]
		S2C_Guild_AnswerChangeLeader = 869,

		/// <summary>
		/// 帮派移交成功
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ChangeLeader_End", Value=870)]
		S2C_Guild_ChangeLeader_End = 870,

		/// <summary>
		/// 申请入会回应
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerRequestList", Value=871)]
		S2C_Guild_AnswerRequestList = 871,

		/// <summary>
		/// 响应帮主权限数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerRightSetup", Value=872)]
		S2C_Guild_AnswerRightSetup = 872,

		/// <summary>
		/// 增加职位
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AddRight", Value=873)]
		S2C_Guild_AddRight = 873,

		/// <summary>
		/// 删除职位
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_DelRight", Value=874)]
		S2C_Guild_DelRight = 874,

		/// <summary>
		/// 修改职位
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ChangeRight", Value=875)]
		S2C_Guild_ChangeRight = 875,

		/// <summary>
		/// 任命成功
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Appoint", Value=876)]
		S2C_Guild_Appoint = 876,

		/// <summary>
		/// 返回权限
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerMemberRight", Value=877)]
		S2C_Guild_AnswerMemberRight = 877,

		/// <summary>
		/// 响应帮派弹劾数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerVoteData", Value=878)]
		S2C_Guild_AnswerVoteData = 878,

		/// <summary>
		/// 弹劾更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Vote", Value=879)]
		S2C_Guild_Vote = 879,

		/// <summary>
		/// 帮派退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ExitGuild", Value=880)]
		S2C_Guild_ExitGuild = 880,

		/// <summary>
		/// 帮派踢出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_KickMember", Value=881)]
		S2C_Guild_KickMember = 881,

		/// <summary>
		/// 玩家加入
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AddMember", Value=882)]
		S2C_Guild_AddMember = 882,

		/// <summary>
		/// 响应帮派数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerGuildData", Value=883)]
		S2C_Guild_AnswerGuildData = 883,

		/// <summary>
		/// 响应个人帮派数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PlayerGuildData", Value=884)]
		S2C_Guild_PlayerGuildData = 884,

		/// <summary>
		/// 帮派基础数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_BaseGuildData", Value=885)]
		S2C_Guild_BaseGuildData = 885,

		/// <summary>
		/// 帮派技能信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerSkillData", Value=886)]
		S2C_Guild_AnswerSkillData = 886,

		/// <summary>
		/// 返回帮派技能升级
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Skillup", Value=887)]
		S2C_Guild_Skillup = 887,

		/// <summary>
		/// 返回帮派探险
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Explore", Value=888)]
		S2C_Guild_Explore = 888,

		/// <summary>
		/// 帮派日志
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerLog", Value=889)]
		S2C_Guild_AnswerLog = 889,

		/// <summary>
		/// 移交取消
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ChangeLeader_Stop", Value=890)]
		S2C_Guild_ChangeLeader_Stop = 890,

		/// <summary>
		/// 发起弹劾通知
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Vote_Start", Value=891)]
		S2C_Guild_Vote_Start = 891,

		/// <summary>
		/// 弹劾失败通知
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_Vote_Stop", Value=892)]
		S2C_Guild_Vote_Stop = 892,

		/// <summary>
		/// 帮派建设度变更
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_GuildHonorChange", Value=893)]
		S2C_Guild_GuildHonorChange = 893,

		/// <summary>
		/// 帮派贡献度变更
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PlayerHonorChange", Value=894)]
		S2C_Guild_PlayerHonorChange = 894,

		/// <summary>
		/// 帮派成员信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerMemberList", Value=895)]
		S2C_Guild_AnswerMemberList = 895,

		/// <summary>
		/// 帮派成员权限变化
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PlayerRightChange", Value=896)]
		S2C_Guild_PlayerRightChange = 896,

		/// <summary>
		/// 回应帮派成员权限
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerPlayerRight", Value=897)]
		S2C_Guild_AnswerPlayerRight = 897,

		/// <summary>
		/// 取消加入帮派
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PlayerCancelJoin", Value=898)]
		S2C_Guild_PlayerCancelJoin = 898,

		/// <summary>
		/// 回应帮派活动
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerActivityData", Value=899)]
		S2C_Guild_AnswerActivityData = 899,

		/// <summary>
		/// 回应帮派战斗数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerActivityDrop", Value=900)]
		S2C_Guild_AnswerActivityDrop = 900,

		/// <summary>
		/// 帮派战进入战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_EnterActivityBattle", Value=901)]
		S2C_Guild_EnterActivityBattle = 901,

		/// <summary>
		/// 帮派战退出战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ExitActivityBattle", Value=902)]
		S2C_Guild_ExitActivityBattle = 902,

		/// <summary>
		/// 帮派战进入中立区域
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_MoveInActivity", Value=903)]
		S2C_Guild_MoveInActivity = 903,

		/// <summary>
		/// 帮派战DKP增加
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_BuyDrop", Value=904)]
		S2C_Guild_BuyDrop = 904,

		/// <summary>
		/// 帮派战更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ActivityDataChange", Value=905)]
		S2C_Guild_ActivityDataChange = 905,

		/// <summary>
		/// 帮派战返回自身坐标地图
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerMoveData", Value=906)]
		S2C_Guild_AnswerMoveData = 906,

		/// <summary>
		/// DEMO脚本添加战斗日志
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AddEvent", Value=907)]
		S2C_Guild_AddEvent = 907,

		/// <summary>
		/// 修改帮主权限名称
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_ChangeLeaderRightName", Value=908)]
		S2C_Guild_ChangeLeaderRightName = 908,

		/// <summary>
		/// 返回DKP更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_DkpChange", Value=909)]
		S2C_Guild_DkpChange = 909,

		/// <summary>
		/// 帮派PVP数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AnswerPvpData", Value=910)]
		S2C_Guild_AnswerPvpData = 910,

		/// <summary>
		/// 帮派PVP开始战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PvpOpenFight", Value=911)]
		S2C_Guild_PvpOpenFight = 911,

		/// <summary>
		/// 帮派比武关闭战斗
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PvpCloseFight", Value=912)]
		S2C_Guild_PvpCloseFight = 912,

		/// <summary>
		/// 帮派比武购买次数
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PvpBuyTimes", Value=913)]
		S2C_Guild_PvpBuyTimes = 913,

		/// <summary>
		/// PVP帮派结果
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_AddPvpFightInfo", Value=914)]
		S2C_Guild_AddPvpFightInfo = 914,

		/// <summary>
		/// 帮派徽章变化
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Guild_PlayerBadgeChange", Value=915)]
		S2C_Guild_PlayerBadgeChange = 915,

		// ////////////////////////////////////////////////////////////////////////
		// 个人物品数据变化

		/// <summary>
		/// 增加物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_Add", Value=1000)]
		S2C_Goods_Add = 1000,
		/// <summary>
		/// S2D twin of S2C_Goods_Add at 1000 + 1 = 1001. In this block each goods change has an
		/// even S2C code followed by an odd S2D code: 1000/1001, 1002/1003, 1004/1005.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Goods_Add", Value=1001)]
		S2D_Goods_Add = 1001,

		/// <summary>
		/// 删除物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_Del", Value=1002)]
		S2C_Goods_Del = 1002,
		/// <summary>
		/// S2D twin of S2C_Goods_Del at 1002 + 1 = 1003. It keeps the even-S2C, odd-S2D order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Goods_Del", Value=1003)]
		S2D_Goods_Del = 1003,

		/// <summary>
		/// 更新物品
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Goods_Update", Value=1004)]
		S2C_Goods_Update = 1004,
		/// <summary>
		/// S2D twin of S2C_Goods_Update at 1004 + 1 = 1005. Numbers 1006 to 1008 are not assigned
		/// before S2C_Player_ExpGet at 1009.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Goods_Update", Value=1005)]
		S2D_Goods_Update = 1005,

		/// <summary>
		/// 玩家增加经验
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Player_ExpGet", Value=1009)]
		S2C_Player_ExpGet = 1009,

		/// <summary>
		/// 玩家属性更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Player_Update", Value=1010)]
		S2C_Player_Update = 1010,
		/// <summary>
		/// S2D twin of S2C_Player_Update at 1010 + 1 = 1011. Here the S2C code is even and the S2D
		/// code odd, the same order as the goods codes above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Player_Update", Value=1011)]
		S2D_Player_Update = 1011,

		/// <summary>
		/// 获得游戏货币
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Plyaer_MoneyGet", Value=1012)]
		S2C_Plyaer_MoneyGet = 1012,

		/// <summary>
		/// 删除游戏活动信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GameAct_Del", Value=1099)]
		S2C_GameAct_Del = 1099,

		/// <summary>
		/// 请求游戏活动更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_GameAct_Update", Value=1100)]
		C2S_GameAct_Update = 1100,
		/// <summary>
		/// Counterpart of C2S_GameAct_Update at 1100 + 1 = 1101. S2C_GameAct_Del at 1099 sits just
		/// below the request, outside this pair.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GameAct_Update", Value=1101)]
		S2C_GameAct_Update = 1101,

		/// <summary>
		/// 游戏活动更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GameAct_Change", Value=1102)]
		S2C_GameAct_Change = 1102,

		/// <summary>
		/// 游戏活动开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GameAct_Add", Value=1103)]
		S2C_GameAct_Add = 1103,

		/// <summary>
		/// 请求活动领奖
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_GameAct_Reward", Value=1104)]
		C2S_GameAct_Reward = 1104,

		/// <summary>
		/// 活动领奖结果
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_GameAct_Reward", Value=1105)]
		S2C_GameAct_Reward = 1105,

		/// <summary>
		/// 游戏活动开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_GameAct_Add", Value=1106)]
		S2D_GameAct_Add = 1106,

		/// <summary>
		/// 游戏活动开始更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_GameAct_Update", Value=1107)]
		S2D_GameAct_Update = 1107,

		/// <summary>
		/// 游戏活动开始删除
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_GameAct_Del", Value=1108)]
		S2D_GameAct_Del = 1108,

		// ////////////////////////////////////////////////////////////////////////
		// 载入游戏完成

		/// <summary>
		/// 载入游戏完成
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_Load_GameRes", Value=1200)]
		S2C_Load_GameRes = 1200,

		// ////////////////////////////////////////////////////////////////////////
		// 与日志服务器共用

		/// <summary>
		/// 回应游戏服务器的配置信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="LOG2S_SetupInfo", Value=1300)]
		LOG2S_SetupInfo = 1300,

		/// <summary>
		/// 记录日志
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2LOG_LOG", Value=1301)]
		S2LOG_LOG = 1301,

		/// <summary>
		/// 玩家登陆和退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2LOG_LOGIN_Game", Value=1302)]
		S2LOG_LOGIN_Game = 1302,

		// ////////////////////////////////////////////////////////////////////////
		// 游戏服务器和数据库服务器之间的协议

		/// <summary>
		/// 请求单个帮派的帮众数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_RequestGuildMember", Value=1400)]
		S2D_Guild_RequestGuildMember = 1400,
		/// <summary>
		/// S2D insert code for guild members at 1401, right after the member request at 1400. No
		/// summary, so the section heading is its only label.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_InsertGuildMember", Value=1401)]
		S2D_Guild_InsertGuildMember = 1401,
		/// <summary>
		/// S2D update code for guild members at 1402. It completes the request, insert, update
		/// order for members before the guild-level codes start at 1403.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_UpdateGuildMember", Value=1402)]
		S2D_Guild_UpdateGuildMember = 1402,
		/// <summary>
		/// S2D request code for a guild at 1403. Its named answer, D2S_Guild_AnswerGuild, is at
		/// 1501, which is 98 above it, not 100.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_RequestGuild", Value=1403)]
		S2D_Guild_RequestGuild = 1403,
		/// <summary>
		/// S2D insert code for a guild at 1404, following the same request, insert, update order as
		/// the member codes 1400 to 1402.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_InsertGuild", Value=1404)]
		S2D_Guild_InsertGuild = 1404,
		/// <summary>
		/// S2D update code for a guild at 1405.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_UpdateGuild", Value=1405)]
		S2D_Guild_UpdateGuild = 1405,
		/// <summary>
		/// S2D delete code for a guild at 1406. Members have no matching delete code in 1400 to
		/// 1402.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_DelGuild", Value=1406)]
		S2D_Guild_DelGuild = 1406,

		/// <summary>
		/// 玩家关系链信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_RequestMemberLinkman", Value=1407)]
		S2D_Guild_RequestMemberLinkman = 1407,

		/// <summary>
		/// S2D insert code for guild activity at 1408, right after the summarised linkman request
		/// at 1407.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_InsertGuildActivity", Value=1408)]
		S2D_Guild_InsertGuildActivity = 1408,
		/// <summary>
		/// S2D update code for guild activity at 1409. Its bulk D2S counterpart is
		/// D2S_Guild_AnswerGsAllGuildActivityData at 1505.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_UpdateGuildActivity", Value=1409)]
		S2D_Guild_UpdateGuildActivity = 1409,

		/// <summary>
		/// S2D code at 1410 whose name has no feature part, placed inside the guild run. The
		/// D2S_GetGsSetup code for setup lives at 1506.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_AnswerDBSetup", Value=1410)]
		S2D_AnswerDBSetup = 1410,

		/// <summary>
		/// 请求最大玩家的关系链信息
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_LinkmanList_Request", Value=1411)]
		S2D_LinkmanList_Request = 1411,

		/// <summary>
		/// 帮派PVP
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_Guild_GetPvpTarget", Value=1412)]
		S2D_Guild_GetPvpTarget = 1412,

		/// <summary>
		/// D2S answer at 1500 named for S2D_Guild_RequestGuildMember (1400), an offset of exactly
		/// 100. That offset does not hold for the other answers in this run.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerGuildMember", Value=1500)]
		D2S_Guild_AnswerGuildMember = 1500,

		/// <summary>
		/// D2S answer at 1501 named for S2D_Guild_RequestGuild (1403), an offset of 98. Answers are
		/// packed one after another from 1500 rather than placed 100 above their requests.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerGuild", Value=1501)]
		D2S_Guild_AnswerGuild = 1501,

		/// <summary>
		/// D2S code at 1502 for all guild data at once. It has no S2D member with a matching name,
		/// and it sits between the single-guild answer (1501) and the all-members code (1503).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerGsAllGuildData", Value=1502)]
		D2S_Guild_AnswerGsAllGuildData = 1502,

		/// <summary>
		/// D2S code at 1503 for all guild-member data at once, the bulk form next to the
		/// single-member answer at 1500.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerGsAllGuildMemberData", Value=1503)]
		D2S_Guild_AnswerGsAllGuildMemberData = 1503,

		/// <summary>
		/// D2S answer at 1504 named for S2D_Guild_RequestMemberLinkman (1407), an offset of 97.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerMemberLinkman", Value=1504)]
		D2S_Guild_AnswerMemberLinkman = 1504,

		/// <summary>
		/// D2S bulk code at 1505 for guild activity data. It pairs by name with the S2D insert and
		/// update activity codes at 1408 and 1409, not with a request.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerGsAllGuildActivityData", Value=1505)]
		D2S_Guild_AnswerGsAllGuildActivityData = 1505,

		/// <summary>
		/// 获取GS配置
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_GetGsSetup", Value=1506)]
		D2S_GetGsSetup = 1506,

		/// <summary>
		/// 下载关系链列表
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Answer_LinkmanList", Value=1507)]
		D2S_Answer_LinkmanList = 1507,

		/// <summary>
		/// 每周清零
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Week_Reset", Value=1508)]
		D2S_Week_Reset = 1508,

		/// <summary>
		/// 每月清零
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Month_Reset", Value=1509)]
		D2S_Month_Reset = 1509,

		/// <summary>
		/// 帮派PVP清零
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_PvpReset", Value=1510)]
		D2S_Guild_PvpReset = 1510,

		/// <summary>
		/// D2S code at 1511 with no summary and no S2D member named for it. It sits between the
		/// guild PVP reset (1510) and D2S_Guild_GetPvpTarget (1512), whose S2D namesake is 1412,
		/// 100 below.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_AnswerPvpRecord", Value=1511)]
		D2S_Guild_AnswerPvpRecord = 1511,

		/// <summary>
		/// 去数据库找匹配的目标
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_Guild_GetPvpTarget", Value=1512)]
		D2S_Guild_GetPvpTarget = 1512,

		// ////////////////////////////////////////////////////////////////////////
		// 世界BOSS

		/// <summary>
		/// 请求世界BOSS数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_WorldBoss_RequestData", Value=1600)]
		C2S_WorldBoss_RequestData = 1600,

		/// <summary>
		/// 请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_WorldBoss_OpenFight", Value=1601)]
		C2S_WorldBoss_OpenFight = 1601,

		/// <summary>
		/// 请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_WorldBoss_Exit", Value=1602)]
		C2S_WorldBoss_Exit = 1602,

		/// <summary>
		/// 加入离线挂机
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_WorldBoss_JoinOffline", Value=1603)]
		C2S_WorldBoss_JoinOffline = 1603,

		/// <summary>
		/// 响应世界BOSS数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_WorldBoss_AnswerData", Value=1610)]
		S2C_WorldBoss_AnswerData = 1610,

		/// <summary>
		/// 响应请求开始
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_WorldBoss_OpenFight", Value=1611)]
		S2C_WorldBoss_OpenFight = 1611,

		/// <summary>
		/// 响应请求退出
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_WorldBoss_Exit", Value=1612)]
		S2C_WorldBoss_Exit = 1612,

		/// <summary>
		/// 离线挂机标志位
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_WorldBoss_JoinOffline", Value=1613)]
		S2C_WorldBoss_JoinOffline = 1613,

		/// <summary>
		/// 世界BOSS更新
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_WorldBoss_Update", Value=1620)]
		S2D_WorldBoss_Update = 1620,

		/// <summary>
		/// 世界BOSS重设
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2D_WorldBoss_Reset", Value=1621)]
		S2D_WorldBoss_Reset = 1621,

		/// <summary>
		/// 返回数据
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="D2S_WorldBoss_AnswerData", Value=1630)]
		D2S_WorldBoss_AnswerData = 1630,

		//支付访问服务器协议
		/// <summary>
		/// 订单信息下发
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PayOrder_OrderInfo", Value=1640)]
		S2C_PayOrder_OrderInfo = 1640,


		/// <summary>
		/// 验证订单
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PayOrder_VerifyOrder", Value=1641)]
		C2S_PayOrder_VerifyOrder = 1641,

		/// <summary>
		/// 验证订单结果
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PayOrder_VerifyOrderResult", Value=1642)]
		S2C_PayOrder_VerifyOrderResult = 1642,

		/// <summary>
		/// 订单确认
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="C2S_PayOrder_EnsureOrder", Value=1643)]
		C2S_PayOrder_EnsureOrder = 1643,

		/// <summary>
		/// 订单确认结果
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PayOrder_EnsureOrderResult", Value=1644)]
		S2C_PayOrder_EnsureOrderResult = 1644,

		/// <summary>
		/// 将尚未完成的交易单下发
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="S2C_PayOrder_TradingOrderWhenPlayerLogin", Value=1645)]
		S2C_PayOrder_TradingOrderWhenPlayerLogin = 1645,

		//取消订单(主动点击，被动取消不需要协议)
		[global::ProtoBuf.ProtoEnum(Name="C2S_PayOrder_CancelOrder", Value=1646)]
		C2S_PayOrder_CancelOrder = 1646,

		//回到消息
		[global::ProtoBuf.ProtoEnum(Name="S2C_PayOrder_CancelOrder", Value=1647)]
		S2C_PayOrder_CancelOrder = 1647,
	}

}
