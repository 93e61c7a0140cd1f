/// <summary>
/// The summed additions to one stat: the flat part and the percent part kept apart.
/// </summary>
public class tagAddPropert
{
    public string strPptName;
    public float fNumberVal;
    public float fPercentVal;
}
