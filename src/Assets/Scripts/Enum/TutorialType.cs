/// <summary>
/// Tutorial steps with explicit values 0 to 9, plus NULL set to -1.
/// </summary>
public enum TutorialType
{
    NULL = -1,
    Main_Welcome = 0,
    Game_JumpBall = 1,
    Game_Move = 2,
    Game_Pass = 3,
    Game_Shoot = 4,
    Game_Steal = 5,
    Game_LayUp = 6,
    Game_RealGame = 7,
    Main_GetCard = 8,
    Main_League = 9
}
