/*
 * Supplies the ePVPReward_Day reward type and its rule, title and type description strings to
 * PVPRewardPage.
 */
using UnityEngine;

public class PVPDailyPage : PVPRewardPage
{
    public override string Regular()
    {
        return "*<48007>*";
    }

    public override GameDef.ePVPReward RewardType()
    {
        return GameDef.ePVPReward.ePVPReward_Day;
    }

    public override string Title()
    {
        return "*<28690>*";
    }

    public override string TypeDesc()
    {
        return "*<28691>*";
    }
}
