using GameDef;

/// <summary>
/// One goods entry of a shop page, as ShopSys builds it from the server's ShopData (or for the
/// tavern's fixed recruit entries).
/// </summary>
public class tagShopItem
{
    public ShopData data;               // the server entry it was built from
    public int flag;                    // the page flag of the answer that carried it
    public int itfItemId;
    public string itfItemPic;
    public string itfDescriptionId;
    public eShopMoneyType itfConsumeType;
    public int itfConsumeNum;
    public eShopType itfBelongShopType;
    public int itfCanBuyCount;
    public int itfBuyOneCount;
    public int itfCountDwon;
    public string itfNameId;
    public int itfItemLevel;
    public bool itfDiscount;
    public int itfDescLanId;
    public int itfQuality;

    public tagShopItem(int itemId, string itemPic, string descriptionId, eShopMoneyType consumeType, int consumeNum,
        eShopType belongShopType, int canBuyCount, int buyOneCount, int countDwon, string nameId,
        int itemLevel = 0, bool discount = false, int descLanId = 0, int quality = 0)
    {
        itfItemId = itemId;
        itfItemPic = itemPic;
        itfDescriptionId = descriptionId;
        itfConsumeType = consumeType;
        itfConsumeNum = consumeNum;
        itfBelongShopType = belongShopType;
        itfCanBuyCount = canBuyCount;
        itfBuyOneCount = buyOneCount;
        itfCountDwon = countDwon;
        itfNameId = nameId;
        itfItemLevel = itemLevel;
        itfDiscount = discount;
        itfDescLanId = descLanId;
        itfQuality = quality;
    }

    /// <summary>
    /// The sprite of the money the entry costs (the game's gold, diamond and love icons); money
    /// paid outside the game has none.
    /// </summary>
    public string itfConsumePic
    {
        get
        {
            switch (itfConsumeType)
            {
                case eShopMoneyType.eSMT_Gold: return "icon_gold";
                case eShopMoneyType.eSMT_Diam: return "icon_diamond";
                case eShopMoneyType.eSMT_Love: return "icon_heart";
            }
            return string.Empty;
        }
    }
}
