/*
 * Supplies the ePVPReward_Join reward type and its rule, title and type description strings to
 * PVPRewardPage.
 */
using UnityEngine;

public class PVPJoinPage : PVPRewardPage
{
    public override string Regular()
    {
        return "*<48008>*";
    }

    public override GameDef.ePVPReward RewardType()
    {
        return GameDef.ePVPReward.ePVPReward_Join;
    }

    public override string Title()
    {
        return "*<28697>*";
    }

    public override string TypeDesc()
    {
        return "*<28695>*";
    }
}
