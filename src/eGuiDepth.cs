/// <summary>
/// Gives each panel an explicit int value, from HurtBloodPanel at -110 up to FpsPanel at 1000; many
/// panels share a value, and the order of the listing does not follow the numbers.
/// </summary>
public enum eGuiDepth : int
{

    ///////////////// Common panel will pop up when play card all /// if the panel set in main will not work /////////
    PropertyViewPanel = -100,
    HurtBloodPanel = -110,
    
    ////////////////////////////////////////// Main panel /////////////////////////
    MainPanel = -70,
	/// <summary>
	/// FullMaskPanel is -71, one less than MainPanel, even though it is listed after it.
	/// </summary>
	FullMaskPanel = -71,
    BagPanel = -50,

    ///////////////////////////////////// Second panel//////////////////////////
    BattleEndPanel = 0,
    BattlePanel = 0,
    DungeonAutoFightPanel = 0,
    BodyPartStrengthNewPanel = 0,
    EquipCastNewPanel = 0,
    EquipReCastNewPanel = 0,
    MercenaryPanel = 0,
    MercenaryMixPanel = 0,
    MercenaryStrengthPanel = 0,
    
    
    /// <summary>
    /// EquipCastPanel, GemMixAndMosaicPanel, ChatPanel and CampaignMapPanel are all -1, so they
    /// compare equal to each other.
    /// </summary>
    EquipCastPanel = -1,
    ExitDungeonPanel = 0,
    GemMixAndMosaicPanel = -1,
    LoginPanel = 0,
    NPCDialogPanel = 1,
    SelectChapterPanel = 0,
    SelectMainChapterPanel = 0,
    SingsPanel = 0,
    SkillPanel = 0,
       


    SettingPanel = 1,
    ChatPanel = -1,
    FriendPanel = 5,
    PVPPanel = 2,
    

    SecondaryBox = 10,
    CreatePlayerPanel = 0,
    TransferPanel = 0,
    ShopPanel = 10,
    LuckCardsPanel = 10,
    MailPanel = 0,
	LoaderPanel = 0,
    GuildPanel = 4,
    InputMailPanel = 40,
    RechargeActPanel = 10,
    PlayerInforPanel = 30,
    GuideTalkPanel = 80,
    GuideMaskPanel = 90,
    QuitTipPanel = 95,
    SceneChangePanel = 20,
    //////////////////////////////////////third Panel ///////////////////////////
    TipsPanel = 50,
    //////////////////////////////////////four Panel ///////////////////////////
    ReMsgPanel = 100,
    /// <summary>
    /// QueuingPanel is 69 yet follows ReMsgPanel at 100, and TitleInfoPanel sits at -69 among the
    /// high values.
    /// </summary>
    QueuingPanel = 69,
    MessageBoxPanel = 70,
    ShowRewardPanel = 72,
    TitleInfoPanel = -69,
    AnnoInfoPanel = 0,
    
    FpsPanel = 1000,
    CampaignMapPanel = -1,
    ResurgePanel = 40,
    ActivityDungeonPanel = 2, 

}
