/// <summary>
/// One stat an item adds: the stat's name (a stat column name, see eEquipProperty), whether it is
/// a number or a percent, and its value.
/// </summary>
public class tagItemAddPropert
{
    public string strPptName;
    public eItemAddStyle eStly;
    public float fVal;
}
