public enum MissionType
{
	/// <summary>
	/// Numbering starts at 1, so 0 is not a member; the rest count up.
	/// </summary>
	WIN = 1, //赢
	SCORE, //得分
	DUNK, //灌篮
	THREE, //3+1
	PASS, //助攻
	STEAL, //抢断
	BLOCK, //盖帽
	GREATSCORE,	//得分大于 X 
	QUARTERSCORE, //每节比分大于 X
}
