using System.Collections.Generic;

/// <summary>
/// One page (child panel) of a shop: the shop it belongs to, its page type, the language id of its
/// name and its goods (null until the page's goods have arrived).
/// </summary>
public class tagShopChildPanelItem
{
    public eShopType itfPanelShopType;
    public int itfChildType;
    public int itfNameLanguage;
    public List<tagShopItem> itfItemList;

    public tagShopChildPanelItem(eShopType panelShopType, int childType, int nameLanguage, List<tagShopItem> itemList)
    {
        itfPanelShopType = panelShopType;
        itfChildType = childType;
        itfNameLanguage = nameLanguage;
        itfItemList = itemList;
    }
}
