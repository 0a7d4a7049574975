/// <summary>
/// Two team sides: USER is 0 and COMPUTER is 1.
/// </summary>
public enum TeamType
{
    USER,
    COMPUTER
}
