/// <summary>
/// Values fit in a byte; MAX is the count of real types and stays last.
/// </summary>
public enum eBufferType : byte
{
    //改变属性
    Propert,
    //攻击
    Attack,
    //控制
    Control,
    //嘲讽
    Taunt,
    //击退
    BKB,
    //吸收
    Absorb,
    MAX
}
