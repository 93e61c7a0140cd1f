/// <summary>
/// Six strategy kinds numbered 0 to 5; HP is the default value.
/// </summary>
public enum StrategyType
{
    HP,
    Hatred,
    Focus,
    Distance,
    NearDistance,
    Weakness
}
