/// <summary>
/// Three phone categories, LOW, MIDDLE and HIGH, valued 0 to 2.
/// </summary>
public enum PhoneType
{
	LOW,
	MIDDLE,
	HIGH
}
