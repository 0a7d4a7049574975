/// <summary>
/// Three card categories, OFFENSIVE, CONTROL and BALANCE, valued 0 to 2.
/// </summary>
public enum CardType
{
    OFFENSIVE,
    CONTROL,
    BALANCE
}
