/*
 * Weekly variant of the PVP reward entry, supplying the week reward type and fixed title, rule and
 * type-description texts.
 */
using UnityEngine;

/// <summary>
/// 本周激烈
/// </summary>
public class PVPWeekPage : PVPRewardPage
{
    public override string Regular()
    {
        return "*<48006>*";
    }

    public override GameDef.ePVPReward RewardType()
    {
        return GameDef.ePVPReward.ePVPReward_Week;
    }

    public override string Title()
    {
        return "*<28696>*";
    }

    public override string TypeDesc()
    {
        return "*<28695>*";
    }

}
