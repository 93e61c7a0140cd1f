/// <summary>
/// Byte-backed. None is 0, the value of an unset MapType.
/// </summary>
public enum MapType : byte
{
    None,           // 无地图
    Dungeon,        // 副本
    MajorCity,      // 城镇（随机地图）
    PVP,            // PVP
    Demon,          // 修罗场
    Defense,        // 守卫（修罗场之前的）
    Hero,           // 英雄（跨服PVP）
    Boss,           // 关底BOSS
    TaskEvent,      // 任务事件
    Guild,          // 公会查看界面
    GuildPVP,       // 公会对抗界面
}
