/// <summary>
/// One reward to show: what kind it is, its table id (for items and mercenaries) and how many.
/// </summary>
public class tagRewardItemInfor
{
    public eGiftPondType itemType;
    public int nSid;
    public int nNum;
}
