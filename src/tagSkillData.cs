using AnyPlay;

/// <summary>
/// A skill an entity holds (SkillEntitySys): its table row and its cooldown.
/// </summary>
public class tagSkillData
{
    public Property<eSkillDataPropert> pptData;
    public int nIndex;
    public float fCD;       // seconds of cooldown left
    public float fAllCD;    // the whole cooldown in seconds
}
