using System.Collections.Generic;

/// <summary>
/// One reward of the reward pond (RewardPondSys): its id and what it gives.
/// </summary>
public class tagRewardInfor
{
    public int nRewardId;
    public List<tagRewardItemInfor> m_ListItem = new List<tagRewardItemInfor>();
}
