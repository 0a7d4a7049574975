/// <summary>
/// Four shop sections, TEAM, COINS, GEMS and PHYSICAL, valued 0 to 3.
/// </summary>
public enum ShopType
{
	TEAM,
	COINS,
	GEMS,
	PHYSICAL
}
