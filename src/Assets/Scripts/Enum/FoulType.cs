/// <summary>
/// Five foul kinds, BACKCOURT through OUTSIDE, valued 0 to 4 in order.
/// </summary>
public enum FoulType
{
    BACKCOURT,
    CHARGING,
    STEAL,
    BLOCK,
    OUTSIDE
}
