using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// The reward pond: the rewards of the reward table (rewardid.txt), looked up by id when the
/// activities show what a step gives. Each reward lists its gold, diamonds and love, then its
/// items (equipment, gems or goods, by the table their id is in).
/// </summary>
public class RewardPondSys : BaseSystem
{
    private List<tagRewardInfor> m_listRewardInfor = null;

    /// <summary>
    /// Built from the reward table the first time it is read, so the table must be loaded by then.
    /// </summary>
    public List<tagRewardInfor> itfListtagRewardInfor
    {
        get
        {
            if (m_listRewardInfor == null)
            {
                m_listRewardInfor = new List<tagRewardInfor>();
                if (DataManager.GetSingel().itfActivityRewardDataPropert != null)
                {
                    foreach (KeyValuePair<int, Property<eActivityRewardDataPropert>> pair in DataManager.GetSingel().itfActivityRewardDataPropert.GetDictionary())
                    {
                        m_listRewardInfor.Add(CreateRewardInfor(pair.Key, pair.Value));
                    }
                }
            }
            return m_listRewardInfor;
        }
    }

    private static tagRewardInfor CreateRewardInfor(int nRewardId, Property<eActivityRewardDataPropert> data)
    {
        tagRewardInfor reward = new tagRewardInfor();
        reward.nRewardId = nRewardId;
        AddItem(reward, eGiftPondType.E_Gold, 0, data.ToInt(eActivityRewardDataPropert.Gold_NUM));
        AddItem(reward, eGiftPondType.E_Diamond, 0, data.ToInt(eActivityRewardDataPropert.Diamond_NUM));
        AddItem(reward, eGiftPondType.E_Love, 0, data.ToInt(eActivityRewardDataPropert.love_NUM));
        // Item k has its id at column 2k+2 and its count right after it.
        for (eActivityRewardDataPropert eId = eActivityRewardDataPropert.Item1Id; eId < eActivityRewardDataPropert.Item5IdNum; eId += 2)
        {
            int nSid = data.ToInt(eId);
            eGiftPondType eType = eGiftPondType.E_None;
            switch (ItemManager.GetItemTypeBySid(nSid))
            {
                case eItemType.Equip: eType = eGiftPondType.E_Equip; break;
                case eItemType.Gem: eType = eGiftPondType.E_Gem; break;
                case eItemType.Goods: eType = eGiftPondType.E_Goods; break;
            }
            if (eType != eGiftPondType.E_None)
            {
                AddItem(reward, eType, nSid, data.ToInt(eId + 1));
            }
        }
        return reward;
    }

    private static void AddItem(tagRewardInfor reward, eGiftPondType eType, int nSid, int nNum)
    {
        tagRewardItemInfor item = new tagRewardItemInfor();
        item.itemType = eType;
        item.nSid = nSid;
        item.nNum = nNum;
        reward.m_ListItem.Add(item);
    }
}
