/// <summary>
/// Six team-management sections, TEAM through UPGRADE, valued 0 to 5 in order.
/// </summary>
public enum TeamManageType
{
	TEAM,
	COACH,
	ACTION,
	CLOTHE,
	BALL,
	UPGRADE
}
