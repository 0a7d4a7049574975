/// <summary>
/// Holds the game's fixed tables and tuning values as members of one static-only class. These cover
/// scene ids, court geometry, per-team court colours, player and ball positions for each half, and
/// camera, player and referee figures. They also cover economy tables, achievement tiers, costume
/// data and UI text. Many positions come in left and right versions on opposite sides of z = 0.
/// Static initialisers run in declaration order when the class is first used, and several fields
/// are computed from fields declared above them. Every non-const field is a writable static shared
/// by all callers, so an assignment anywhere changes it for everyone; the one method turns a
/// mission-type number and a parameter into a mission caption.
/// </summary>
public class Global {
	/// <summary>
	/// A const is compiled into each place that uses it, so changing it takes a rebuild rather than
	/// a runtime assignment.
	/// </summary>
	public const bool isLog = true;
	/// <summary>
	/// Unlike the consts around it, this is a writable static that starts as false and keeps
	/// whatever was last assigned to it for the rest of the run.
	/// </summary>
	public static bool isAndroid = false;
	public const int TeamCount = 32;
	/// <summary>
	/// Nine distinct ids from 0 to 8; code that compares a scene against them depends on each value
	/// staying unique.
	/// </summary>
	public const int sceneLoading = 0;
	public const int sceneMainmenu = 1;
	public const int sceneChooseTeam = 2;
	public const int sceneChooseClothe = 3;
	public const int sceneGame = 4;
	public const int sceneChooseMode = 5;
	public const int sceneTeamManage = 6;
	public const int sceneShop = 7;
	public const int sceneChooseLevel = 8;
	/// <summary>
	/// A fixed 800 by 480 reference size, a 5:3 ratio; being const, it does not track the real
	/// screen.
	/// </summary>
	public const float SCREEN_WIDTH = 800f;
	public const float SCREEN_HEIGHT = 480f;


	/// <summary>
	/// -28/2 is integer division and gives -14, so the rect spans -14 to 14 on its first axis and
	/// -7.5 to 7.5 on its second (28 by 15), centred on the origin.
	/// </summary>
	public static UnityEngine.Rect rectCourt = new UnityEngine.Rect(-28/2,-15f/2,28,15);
	public static UnityEngine.Vector3 posBaseLineRight = new UnityEngine.Vector3(0,0,-14.5f);
	/// <summary>
	/// Built from posBaseLineRight, giving (0, 0, 14.5). Static initialisers run top to bottom, so
	/// posBaseLineRight must stay declared above this line; otherwise its z would still be 0 here.
	/// </summary>
	public static UnityEngine.Vector3 posBaseLineLeft = new UnityEngine.Vector3(0,0,-posBaseLineRight.z);
	public const float ThreePointRadius = 7.25f;
	/// <summary>
	/// Two points mirrored across x = 0, at x = 8.3 for index 0 and x = -8.3 for index 1.
	/// </summary>
	public static UnityEngine.Vector3[] posSideLine = new UnityEngine.Vector3[2]{new UnityEngine.Vector3(8.3f,0,0),new UnityEngine.Vector3(-8.3f,0,0)};
	
	/// <summary>
	/// The eight indexColor groups together hold every number from 0 to 38 exactly once. Each
	/// number therefore belongs to one group, and moving a number means removing it from its old
	/// group as well.
	/// </summary>
	public static int[] indexColor_BlackYellow = new int[8]{19, 17, 15, 25, 24, 0, 21, 4};
	public static int[] indexColor_BlackBlue = new int[3]{13, 6, 1};
	public static int[] indexColor_YellowBlue = new int[3]{3,30,5};
	public static int[] indexColor_BlackRed = new int[5]{8, 16, 7, 23, 14};
	public static int[] indexColor_RedBlue = new int[6]{20, 31, 29, 11, 18, 2};
	
	public static int[] indexColor_Green = new int[10]{32, 33, 34, 35, 36, 37, 38, 10, 9, 22};
	public static int[] indexColor_Yellow = new int[2]{27, 28};
	public static int[] indexColor_Brown = new int[2]{12, 26};
	
	/// <summary>
	/// Every colour group has the same four values, Basketry, Bench, SecondFloor and Billboard,
	/// declared as writable statics rather than consts.
	/// </summary>
	public static int BlackYellow_Basketry_Index = 3;
	public static int BlackYellow_Bench_Index = 3;
	public static int BlackYellow_SecondFloor_index = 2;
	public static int BlackYellow_Billboard_index = 1;
	
	public static int BlackBlue_Basketry_Index = 1;
	public static int BlackBlue_Bench_Index = 2;
	public static int BlackBlue_SecondFloor_index = 2;
	public static int BlackBlue_Billboard_index = 3;
	
	public static int YellowBlue_Basketry_Index = 4;
	public static int YellowBlue_Bench_Index = 3;
	public static int YellowBlue_SecondFloor_index = 2;
	public static int YellowBlue_Billboard_index = 3;
	
	public static int BlackRed_Basketry_Index = 2;
	public static int BlackRed_Bench_Index = 1;
	public static int BlackRed_SecondFloor_index = 1;
	public static int BlackRed_Billboard_index = 1;
	
	public static int RedBlue_Basketry_Index = 5;
	public static int RedBlue_Bench_Index = 1;
	public static int RedBlue_SecondFloor_index = 1;
	public static int RedBlue_Billboard_index = 2;
	
	/// <summary>
	/// Green gets its own colours instead of slots in the 30-entry tables below. Ground and both
	/// three-second colours are the same (60, 130, 60)/255, about (0.235, 0.510, 0.235), with alpha
	/// 220/255, about 0.863. The line colour is opaque white.
	/// </summary>
	public static UnityEngine.Color Green_GroundColor = new UnityEngine.Color(60f/255,130f/255,60f/255,220f/255);
	public static UnityEngine.Color Green_LineColor = new UnityEngine.Color(1f,1f,1f,1f);
	public static UnityEngine.Color Green_ThreeSecondColor_Out = new UnityEngine.Color(60f/255,130f/255,60f/255,220f/255);
	public static UnityEngine.Color Green_ThreeSecondColor_in = new UnityEngine.Color(60f/255,130f/255,60f/255,220f/255);
	/// <summary>
	/// Green, Yellow and Brown all repeat BlackYellow's 3, 3, 2, 1.
	/// </summary>
	public static int Green_Basketry_Index = 3;
	public static int Green_Bench_Index = 3;
	public static int Green_SecondFloor_index = 2;
	public static int Green_Billboard_index = 1;
	
	public static int Yellow_Basketry_Index = 3;
	public static int Yellow_Bench_Index = 3;
	public static int Yellow_SecondFloor_index = 2;
	public static int Yellow_Billboard_index = 1;
	
	public static int Brown_Basketry_Index = 3;
	public static int Brown_Bench_Index = 3;
	public static int Brown_SecondFloor_index = 2;
	public static int Brown_Billboard_index = 1;
	
	/// <summary>
	/// Thirty entries, indexed 0 to 29. Each channel is a 0–255 value divided by 255 to fit Color's
	/// 0–1 range, and every entry uses alpha 220/255. GroundColor, LineColor, ThreeSecondColor_Out
	/// and ThreeSecondColor_In all hold 30 entries, so one index is valid in all four, and an entry
	/// inserted in one table shifts every later index unless the others get one too.
	/// </summary>
	public static UnityEngine.Color[] GroundColor = new UnityEngine.Color[30]{
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(11f/255,20f/255,48f/255,220f/255),
			new UnityEngine.Color(11f/255,20f/255,48f/255,220f/255),
			new UnityEngine.Color(15f/255,133f/255,150f/255,220f/255),
			new UnityEngine.Color(36f/255,92f/255,160f/255,220f/255),
			new UnityEngine.Color(221f/255,181f/255,72f/255,220f/255),
			new UnityEngine.Color(17f/255,27f/255,57f/255,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(28f/255,95f/255,62f/255,220f/255),
			new UnityEngine.Color(11f/255,105f/255,85f/255,220f/255),
			new UnityEngine.Color(49f/255,83f/255,107f/255,220f/255),
			new UnityEngine.Color(58f/255,105f/255,175f/255,220f/255),
			new UnityEngine.Color(35f/255,45f/255,51f/255,220f/255),
			new UnityEngine.Color(27f/255,5f/255,5f/255,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(17f/255,33f/255,57f/255,220f/255),
			new UnityEngine.Color(7f/255,43f/255,86f/255,220f/255),
			new UnityEngine.Color(200f/255,162f/255,104f/255,220f/255),
			new UnityEngine.Color(14f/255,32f/255,69f/255,220f/255),
			new UnityEngine.Color(14f/255,32f/255,69f/255,220f/255),
			new UnityEngine.Color(14f/255,32f/255,69f/255,220f/255),
			new UnityEngine.Color(14f/255,32f/255,69f/255,220f/255),
			new UnityEngine.Color(10f/255,3f/255,9f/255,220f/255),
			new UnityEngine.Color(26f/255,117f/255,183f/255,220f/255),
			new UnityEngine.Color(93f/255,23f/255,133f/255,220f/255),
			new UnityEngine.Color(34f/255,28f/255,38f/255,220f/255),
			new UnityEngine.Color(219f/255,169f/255,33f/255,220f/255),
			new UnityEngine.Color(228f/255,186f/255,50f/255,220f/255),
			new UnityEngine.Color(219f/255,33f/255,83f/255,220f/255),
		};
	
	/// <summary>
	/// Most entries are white (1, 1, 1); entries 0 and 26 are black, and a few others use specific
	/// tints.
	/// </summary>
	public static UnityEngine.Color[] LineColor = new UnityEngine.Color[30]{
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(14f/255,16f/255,74f/255,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,198f/255,0f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(166f/255,175f/255,181f/255,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(143f/255,12f/255,12f/255,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(125f/255,135f/255,156f/255,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(1f,1f,1f,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color( 70f/255, 10f/255, 99f/255,220f/255),
			new UnityEngine.Color(0f, 9f/255, 94f/255,220f/255),
			new UnityEngine.Color( 1f, 1f, 1f,220f/255),
		};
	
	/// <summary>
	/// Paired by index with ThreeSecondColor_In. Many rows are equal in both tables, for example
	/// index 1 is (29, 55, 135)/255 in each. Others differ, for example index 0 is (105, 0, 0) here
	/// and (234, 174, 0) there.
	/// </summary>
	public static UnityEngine.Color[] ThreeSecondColor_Out = new UnityEngine.Color[30]{
			new UnityEngine.Color(105f/255,0,0,220f/255),
			new UnityEngine.Color(29f/255,55f/255,135f/255,220f/255),
			new UnityEngine.Color(154f/255,9f/255,43f/255,220f/255),
			new UnityEngine.Color(154f/255,9f/255,43f/255,220f/255),
			new UnityEngine.Color(39f/255,41f/255,101f/255,220f/255),
			new UnityEngine.Color(183f/255,14f/255,60f/255,220f/255),
			new UnityEngine.Color(3f/255,35f/255,72f/255,220f/255),
			new UnityEngine.Color(93f/255,19f/255,19f/255,220f/255),
			new UnityEngine.Color(160f/255,27f/255,17f/255,220f/255),
			new UnityEngine.Color(37f/255,107f/255,72f/255,220f/255),
			new UnityEngine.Color(11f/255,105f/255,85f/255,220f/255),
			new UnityEngine.Color(145f/255,25f/255,25f/255,220f/255),
			new UnityEngine.Color(253f/255,113f/255,31f/255,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(186f/255,13f/255,53f/255,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(213f/255,190f/255,45f/255,220f/255),
			new UnityEngine.Color(19f/255,113f/255,169f/255,220f/255),
			new UnityEngine.Color(200f/255,162f/255,104f/255,220f/255),
			new UnityEngine.Color(148f/255,131f/255,71f/255,220f/255),
			new UnityEngine.Color(16f/255,115f/255,200f/255,220f/255),
			new UnityEngine.Color(64f/255,141f/255,196f/255,220f/255),
			new UnityEngine.Color(14f/255,86f/255,41f/255,220f/255),
			new UnityEngine.Color(215f/255,59f/255,48f/255,220f/255),
			new UnityEngine.Color(26f/255,117f/255,183f/255,220f/255),
			new UnityEngine.Color(93f/255,23f/255,133f/255,220f/255),
			new UnityEngine.Color(207f/255,90f/255,22f/255,220f/255),
			new UnityEngine.Color(100f/255,20f/255,120f/255,220f/255),
			new UnityEngine.Color(228f/255,186f/255,50f/255,220f/255),
			new UnityEngine.Color(37f/255,96f/255,166f/255,220f/255),
		};
	
	public static UnityEngine.Color[] ThreeSecondColor_In = new UnityEngine.Color[30]{
			new UnityEngine.Color(234f/255,174f/255,0,220f/255),
			new UnityEngine.Color(29f/255,55f/255,135f/255,220f/255),
			new UnityEngine.Color(154f/255,9f/255,43f/255,220f/255),
			new UnityEngine.Color(154f/255,9f/255,43f/255,220f/255),
			new UnityEngine.Color(38f/255,184f/255,206f/255,220f/255),
			new UnityEngine.Color(18f/255,77f/255,137f/255,220f/255),
			new UnityEngine.Color(3f/255,35f/255,72f/255,220f/255),
			new UnityEngine.Color(93f/255,19f/255,19f/255,220f/255),
			new UnityEngine.Color(160f/255,27f/255,17f/255,220f/255),
			new UnityEngine.Color(154f/255,16f/255,60f/255,220f/255),
			new UnityEngine.Color(11f/255,105f/255,85f/255,220f/255),
			new UnityEngine.Color(44f/255,75f/255,97f/255,220f/255),
			new UnityEngine.Color(253f/255,114f/255,31f/255,220f/255),
			new UnityEngine.Color(35f/255,45f/255,51f/255,220f/255),
			new UnityEngine.Color(186f/255,13f/255,53f/255,220f/255),
			new UnityEngine.Color(0f,0f,0f,220f/255),
			new UnityEngine.Color(11f/255,25f/255,59f/255,220f/255),
			new UnityEngine.Color(19f/255,113f/255,169f/255,220f/255),
			new UnityEngine.Color(200f/255,162f/255,104f/255,220f/255),
			new UnityEngine.Color(148f/255,131f/255,71f/255,220f/255),
			new UnityEngine.Color(16f/255,115f/255,200f/255,220f/255),
			new UnityEngine.Color(64f/255,141f/255,196f/255,220f/255),
			new UnityEngine.Color(14f/255,86f/255,41f/255,220f/255),
			new UnityEngine.Color(215f/255,59f/255,48f/255,220f/255),
			new UnityEngine.Color(26f/255,117f/255,183f/255,220f/255),
			new UnityEngine.Color(93f/255,23f/255,133f/255,220f/255),
			new UnityEngine.Color(207f/255,90f/255,22f/255,220f/255),
			new UnityEngine.Color(100f/255,20f/255,120f/255,220f/255),
			new UnityEngine.Color(228f/255,186f/255,50f/255,220f/255),
			new UnityEngine.Color(37f/255,96f/255,166f/255,220f/255),
		};
	
	/// <summary>
	/// Eighteen spots, all with negative z, on the same side as posBaseLineRight (z = -14.5).
	/// Entries 0–6 and 11–17 are pairs mirrored across x = 0: entry i+11 is entry i with x negated,
	/// for example ±5.524907 at z -12.16436. Entries 7–10 lie on x = 0 with z rising from -11.09316
	/// to -4.50599. -0f compares equal to 0f, so those x values behave as zero.
	/// </summary>
	public static UnityEngine.Vector3[] posOffense_Right = new UnityEngine.Vector3[18]{
		new UnityEngine.Vector3(5.524907f,0,-12.16436f),
		new UnityEngine.Vector3(2.52308f,0,-10.91322f),
		new UnityEngine.Vector3(4.479269f,0,-9.621336f),
		new UnityEngine.Vector3(2.044064f,0,-7.738467f),
		new UnityEngine.Vector3(3.800197f,0,-6.352863f),
		new UnityEngine.Vector3(5.835672f,0,-6.624856f),
		new UnityEngine.Vector3(7.396229f,0,-10.60809f),
		new UnityEngine.Vector3(-0f,0,-11.09316f),
		new UnityEngine.Vector3(-0f,0,-8.746331f),
		new UnityEngine.Vector3(-0f,0,-6.394753f),
		new UnityEngine.Vector3(-0f,0,-4.50599f),
		new UnityEngine.Vector3(-5.524907f,0,-12.16436f),
		new UnityEngine.Vector3(-2.52308f,0,-10.91322f),
		new UnityEngine.Vector3(-4.479269f,0,-9.621336f),
		new UnityEngine.Vector3(-2.044064f,0,-7.738467f),
		new UnityEngine.Vector3(-3.800197f,0,-6.352863f),
		new UnityEngine.Vector3(-5.835672f,0,-6.624856f),
		new UnityEngine.Vector3(-7.396229f,0,-10.60809f),	
	};
	
	/// <summary>
	/// Same 18 slots in the same order. Each entry has the opposite sign of the z in entry i of
	/// posOffense_Right; for example, entry 7 goes from z -11.09316 to 11.09316.
	/// </summary>
	public static UnityEngine.Vector3[] posOffense_Left = new UnityEngine.Vector3[18]{
		new UnityEngine.Vector3(-5.524907f,0,12.16436f),
		new UnityEngine.Vector3(-2.52308f,0,10.91322f),
		new UnityEngine.Vector3(-4.479269f,0,9.621336f),
		new UnityEngine.Vector3(-2.044064f,0,7.738467f),
		new UnityEngine.Vector3(-3.800197f,0,6.352863f),
		new UnityEngine.Vector3(5.835672f,0,6.624856f),
		new UnityEngine.Vector3(7.396229f,0,10.60809f),
		new UnityEngine.Vector3(-0f,0,11.09316f),
		new UnityEngine.Vector3(-0f,0,8.746331f),
		new UnityEngine.Vector3(-0f,0,6.394753f),
		new UnityEngine.Vector3(-0f,0,4.50599f),
		new UnityEngine.Vector3(5.524907f,0,12.16436f),
		new UnityEngine.Vector3(2.52308f,0,10.91322f),
		new UnityEngine.Vector3(4.479269f,0,9.621336f),
		new UnityEngine.Vector3(2.044064f,0,7.738467f),
		new UnityEngine.Vector3(3.800197f,0,6.352863f),
		new UnityEngine.Vector3(-5.835672f,0,6.624856f),
		new UnityEngine.Vector3(-7.396229f,0,10.60809f),	
	};
	
	/// <summary>
	/// Five points on the line x = 8.5, with z stepping by 1.5 from 10 to 16. posOpening_Right uses
	/// the same steps with negative z, and in both tables the last two points reach or pass the
	/// baseline distance of 14.5.
	/// </summary>
	public static UnityEngine.Vector3[] posOpening_Left = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(8.5f,0,10.0f),
		new UnityEngine.Vector3(8.5f,0,11.5f),
		new UnityEngine.Vector3(8.5f,0,13.0f),
		new UnityEngine.Vector3(8.5f,0,14.5f),
		new UnityEngine.Vector3(8.5f,0,16f),
	};
	public static UnityEngine.Vector3[] posOpening_Right = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(8.5f,0,-10.0f),
		new UnityEngine.Vector3(8.5f,0,-11.5f),
		new UnityEngine.Vector3(8.5f,0,-13.0f),
		new UnityEngine.Vector3(8.5f,0,-14.5f),
		new UnityEngine.Vector3(8.5f,0,-16f),
	};
	
	/// <summary>
	/// Five spots per side. Unlike most pairs here, these are not plain z-mirrors of the right
	/// table; for example, entry 1 is (4, 0, -3) here and (5, 0, 4) there. Only entry 4, at z
	/// ±0.68, mirrors exactly, so each side must be edited on its own.
	/// </summary>
	public static UnityEngine.Vector3[] posJumpBall_Left = new UnityEngine.Vector3[5]{
			new UnityEngine.Vector3(-0.251f,0.0f,8.110f),
			new UnityEngine.Vector3(4.0f,0,-3.0f),
			new UnityEngine.Vector3(3.0f,0,4.5f),
			new UnityEngine.Vector3(-3,0,8.066889f),
			new UnityEngine.Vector3(0f,0,0.68f),
	};
	public static UnityEngine.Vector3[] posJumpBall_Right = new UnityEngine.Vector3[5]{
			new UnityEngine.Vector3(-0.251f,0.0f,-7.467758f),
			new UnityEngine.Vector3(5f,0,4f),
			new UnityEngine.Vector3(4.0f,0,-5.5f),
			new UnityEngine.Vector3(-4,0,-8.066889f),
			new UnityEngine.Vector3(0f,0,-0.68f),
	};
	
	/// <summary>
	/// Five points clustered within x 7.56–8.73 and z 11.48–13.22. posQuarterEnd_Right is this
	/// table with z negated, and posQuarterEndLook_Left (7.98099, 11.943) lies inside the same
	/// range.
	/// </summary>
	public static UnityEngine.Vector3[] posQuarterEnd_Left = new UnityEngine.Vector3[5]{
			new UnityEngine.Vector3(8.351885f,0,11.48371f),
			new UnityEngine.Vector3(7.583569f,0,11.6063f),
			new UnityEngine.Vector3(7.564429f,0,12.86497f),
			new UnityEngine.Vector3(8.355144f,0,13.22401f),
			new UnityEngine.Vector3(8.732803f,0,12.42048f),
	};
	
	public static UnityEngine.Vector3[] posQuarterEnd_Right = new UnityEngine.Vector3[5]{
			new UnityEngine.Vector3(8.351885f,0,-11.48371f),
			new UnityEngine.Vector3(7.583569f,0,-11.6063f),
			new UnityEngine.Vector3(7.564429f,0,-12.86497f),
			new UnityEngine.Vector3(8.355144f,0,-13.22401f),
			new UnityEngine.Vector3(8.732803f,0,-12.42048f),
	};
	
	public static UnityEngine.Vector3 posQuarterEndLook_Left = new UnityEngine.Vector3(7.98099f,0,11.943f);
	public static UnityEngine.Vector3 posQuarterEndLook_Right = new UnityEngine.Vector3(7.98099f,0,-11.943f);
	
	/// <summary>
	/// The offense and defense tables are index-aligned five-entry lists, and the Left versions are
	/// these with z negated. Entries 0 and 1 are mirrored across x = 0 in both (±2.72 for offense,
	/// ±2.68 for defense). Defense entries 0 and 1 sit 1.265 closer to the -14.5 baseline than the
	/// offense ones (z -12 versus -10.735).
	/// </summary>
	public static UnityEngine.Vector3[] posFreeThrow_Right_Offense = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(2.72f,0,-10.735f),
		new UnityEngine.Vector3(-2.72f,0,-10.735f),
		new UnityEngine.Vector3(0,0,-7.6f),
		new UnityEngine.Vector3(-3.52f,0,-4.81f),
		new UnityEngine.Vector3(3.71f,0,-5f),
	};
	public static UnityEngine.Vector3[] posFreeThrow_Right_Defense = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(2.68f,0,-12f),
		new UnityEngine.Vector3(-2.68f,0,-12f),
		new UnityEngine.Vector3(-2.74f,0,-9.600f),
		new UnityEngine.Vector3(-5.38f,0,-6f),
		new UnityEngine.Vector3(5.5f,0,-6.25f),
	};
	
	public static UnityEngine.Vector3[] posFreeThrow_Left_Offense = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(2.72f,0,10.735f),
		new UnityEngine.Vector3(-2.72f,0,10.735f),
		new UnityEngine.Vector3(0,0,7.6f),
		new UnityEngine.Vector3(-3.52f,0,4.81f),
		new UnityEngine.Vector3(3.71f,0,5f),
	};
	public static UnityEngine.Vector3[] posFreeThrow_Left_Defense = new UnityEngine.Vector3[5]{
		new UnityEngine.Vector3(2.68f,0,12f),
		new UnityEngine.Vector3(-2.68f,0,12f),
		new UnityEngine.Vector3(-2.74f,0,9.6f),
		new UnityEngine.Vector3(-5.38f,0,6f),
		new UnityEngine.Vector3(5.5f,0,6.25f),
	};
	
	
	/// <summary>
	/// The anchor for the five fields below. Each is computed from it during static initialisation,
	/// either directly or through posBallIn_Right_Basketry, by Vector3 extension methods. Because
	/// initialisation follows declaration order, this line has to stay first. Its height of 3.05
	/// matches the first two posBallOut points.
	/// </summary>
	public static UnityEngine.Vector3 posBallIn_Left_Basketry = new UnityEngine.Vector3(0,3.05f,12.325f);
	public static UnityEngine.Vector3 posBallIn_Left_Ground = Global.posBallIn_Left_Basketry.setY(0);
	public static UnityEngine.Vector3 posBallIn_Left_Backboard =  posBallIn_Left_Basketry.setOffsetZ(0.675f);
	
	/// <summary>
	/// Passes the anchor's z with its sign flipped, -12.325, which places the right hoop opposite
	/// the left one across z = 0.
	/// </summary>
	public static UnityEngine.Vector3 posBallIn_Right_Basketry = posBallIn_Left_Basketry.setZ(-posBallIn_Left_Basketry.z);
	public static UnityEngine.Vector3 posBallIn_Right_Ground = posBallIn_Right_Basketry.setY(0);
	/// <summary>
	/// The offset passed here is -0.675, against +0.675 on the left, matching the sign of this
	/// side's z.
	/// </summary>
	public static UnityEngine.Vector3 posBallIn_Right_Backboard = posBallIn_Right_Basketry.setOffsetZ(-0.675f);
	
	public static int speed_ball_pass = 13;
	
	/// <summary>
	/// Four points per hoop, at heights 3.05 and 3.14 and within 0.3 of x = 0. The right table is
	/// this one with z negated.
	/// </summary>
	public static UnityEngine.Vector3[] posBallOut_Left = new UnityEngine.Vector3[4]{
		new UnityEngine.Vector3(0.3f,3.05f,12.04f),
		new UnityEngine.Vector3(-0.3f,3.05f,12.04f),
		new UnityEngine.Vector3(-0.26f,3.14f,12.3f),
		new UnityEngine.Vector3(0.26f,3.14f,12.3f),
	};
	public static UnityEngine.Vector3[] posBallOut_Right = new UnityEngine.Vector3[4]{
		new UnityEngine.Vector3(0.3f,3.05f,-12.04f),
		new UnityEngine.Vector3(-0.3f,3.05f,-12.04f),
		new UnityEngine.Vector3(-0.26f,3.14f,-12.3f),
		new UnityEngine.Vector3(0.26f,3.14f,-12.3f),
	};
	
	public static float MoveSpeed_Camera = 6f;
	public static UnityEngine.Vector3 cameraPos_Left = new UnityEngine.Vector3(-14.5f,6f,3);
	/// <summary>
	/// Copies x and y from cameraPos_Left and negates z, giving (-14.5, 6, -3). cameraPos_Left must
	/// stay declared first, or this line would read zeros.
	/// </summary>
	public static UnityEngine.Vector3 cameraPos_Right = new UnityEngine.Vector3(cameraPos_Left.x,cameraPos_Left.y,-cameraPos_Left.z);
	public static int cameraFieldOfView = 35;
	
	
	public static float NormalMoveSpeed_Player = 5.0f;
	public static float NormalWalkSpeed_Player = 2.3f;
	/// <summary>
	/// A jagged array of three rows of six offsets, read as posHairOffset[row][column]. All offsets
	/// have x = 0. The y ranges per row are about 1.69–1.84, 1.87–2.02 and 2.04–2.18, so they do
	/// not overlap, and a higher row index always gives a higher offset. Columns 1 and 2 are equal
	/// in rows 1 and 2.
	/// </summary>
	public static UnityEngine.Vector3[][] posHairOffset = new UnityEngine.Vector3[][]{new UnityEngine.Vector3[6]{
			new UnityEngine.Vector3(0f, 1.72f, -0.012f),
			new UnityEngine.Vector3(0f, 1.7f, -0.008f),
			new UnityEngine.Vector3(0f, 1.69f, -0.01f),
			new UnityEngine.Vector3(0f, 1.8f, -0.01f),
			new UnityEngine.Vector3(0f, 1.84f, 0f),
			new UnityEngine.Vector3(0f, 1.82f, -0.01f),
			}, 
			new UnityEngine.Vector3[6]{
  			new UnityEngine.Vector3(0f, 1.88f, -0.005f),
			new UnityEngine.Vector3(0f, 1.871991f, -0.001223707f),
			new UnityEngine.Vector3(0f, 1.871991f, -0.001223707f),
			new UnityEngine.Vector3(0f, 1.955123f, 0f),
			new UnityEngine.Vector3(0f, 2.015669f, 0f),
			new UnityEngine.Vector3(0f, 1.989322f, 0f),
			}, 
			new UnityEngine.Vector3[6]{
			new UnityEngine.Vector3(0f, 2.05f, -0.006f),
			new UnityEngine.Vector3(0f, 2.04f, -0.001223707f),
			new UnityEngine.Vector3(0f, 2.04f, -0.001223707f),
			new UnityEngine.Vector3(0f, 2.13f, 0f),
			new UnityEngine.Vector3(0f, 2.18f, 0f),
			new UnityEngine.Vector3(0f, 2.16f, 0f),
			}, };
	public static float HeightOffset_Small = 0.113812f;
	public static float HeightOffset_Big = 0.106485f;
	
	public static float MaxMoveSpeed_Referee = 4.0f;
	public static UnityEngine.Vector3 pos_JumpBall = new UnityEngine.Vector3(0.3568422f, 0, -0.2533908f);
	public static UnityEngine.Vector3 pos_FreeThrow_Left_Referee = new UnityEngine.Vector3(0,0,13.31776f);
	/// <summary>
	/// Mirrored across z = 0 on x = 0, at ±13.31776, which lies between the ball-in ground points
	/// (±12.325) and the baselines (±14.5).
	/// </summary>
	public static UnityEngine.Vector3 pos_FreeThrow_Right_Referee = new UnityEngine.Vector3(0,0,-13.31776f);
	
	
	public const int OffenseTime_Max = 15;
	/// <summary>
	/// Index 0 is the first quarter. Both tables have four entries, so an index of 4 or more throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[] str_quarter = new string[]{"1st","2nd","3rd","4th"};
	public static string[] str_quarter_fullname = new string[]{"First Quarter","Second Quarter","Third Quarter","Fourth Quarter"};
	
	public static string[] str_location = new string[]{ "EASTERN","WESTERN"};
	public static string[] str_playerType = new string[]{"PG","SG","SF","PF","C"};
	/// <summary>
	/// Six league names. cost_unlockMode, reward_leaguereward, str_dialog_league_win and
	/// str_dialog_league_lose also have six entries each, so one league index fits all of them.
	/// </summary>
	public static string[] str_leagueName = new string[]{"KNOCK-OUT JUNIOR","KNOCK-OUT SENIOR","EAST COAST CUP","WEST COAST CUP","THE FINALS","THE WORLD CUP"};
	
	
	/// <summary>
	/// Both upgrade tables hold nine entries and are read in parallel by index.
	/// </summary>
	public static int[] card_upgrade_total = new int[]{2,5,10,20,40,60,80,100,200};
	public static int[] card_upgrade_cost = new int[]{100,400,800,1500,2000,3000,5000,100,200};
	public static int[] cost_unlockMode = new int[]{0,50,100,100,250,500};
	/// <summary>
	/// Eight entries each. Index 5 pays 250 on a win and 0 on a loss, while every other index pays
	/// 200 and 100.
	/// </summary>
	public static int[] reward_gameResult_win = new int[]{200,200,200,200,200,250,200,200};
	public static int[] reward_gameResult_lose = new int[]{100,100,100,100,100,0,100,100}; 
	public static int[] reward_leaguereward = new int[]{50,80,100,100,200,250};
	
	/// <summary>
	/// Ends with a space, so text appended to it stays separated.
	/// </summary>
	public static string str_dialog_resetSeason = "Please confirm that you want to reset ";
	/// <summary>
	/// Five messages, one fewer than the six league names. Message i names league i as the one to
	/// win; for example, index 0 names KNOCK-OUT JUNIOR.
	/// </summary>
	public static string[] str_dialog_costToUnlock = new string[]{"Win KNOCK-OUT JUNIOR to unlock this league! Or you can cost some cash to unlock this league.", "Win KNOCK-OUT SENIOR to unlock this league! Or you can cost some cash to unlock this league.", "Win EAST COAST CUP to unlock this league. Or you can cost some cash to unlock this league.", "Win WEST COAST CUP to unlock this league. Or you can cost some cash to unlock this league.", "Win THE FINALS to unlock this league. Or you can cost some cash to unlock this league."};
	public static string[] str_dialog_league_win = new string[]{"You win The KNOCK-OUT JUNIOR!", "You win The KNOCK-OUT SENIOR!", "You win THE EAST COAST CUP!", "You win THE WEST COAST CUP!", "You win THE FINALS!", "You win THE WORLD CUP! You are the world's champion!"};
	public static string[] str_dialog_league_lose = new string[]{"You failed in KNOCK-OUT JUNIOR. Win KNOCK-OUT JUNIOR to unlock KNOCK-OUT SENIOR! Keep trying!", "You failed in KNOCK-OUT SENIOR. Win KNOCK-OUT SENIOR to unlock EAST COAST CUP! Keep trying!", "You failed in EAST COAST CUP. Win EAST COAST CUP to unlock WEST COAST CUP! Keep trying!", "You failed in WEST COAST CUP. Win WEST COAST CUP to unlock THE FINALS! Keep trying!", "You failed in THE FINALS CUP. Win THE FINALS CUP to unlock THE WORLD CUP! Keep trying!", "You failed in THE WORLD CUP!. Keep trying!"};
	
	/// <summary>
	/// At every index shopreward_gem is shopreward_coin divided by 100 (5000 gives 50, 350000 gives
	/// 3500), and shop_cost_iap has the same six entries. The prices are binary floats, so 1.99f is
	/// not exactly 1.99 and needs rounding when shown.
	/// </summary>
	public static int[] shopreward_coin = new int[]{5000,13000,30000,65000,170000,350000};
	public static int[] shopreward_gem = new int[]{50,130,300,650,1700,3500};
	public static int[] shopcost_physical = new int[]{50,200,300};
	public static float[] shop_cost_iap =  new float[]{1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f};
	
	/// <summary>
	/// A 30-by-3 rectangular array indexed as [achievement, tier]. achieve_target and
	/// achieve_str_target have the same shape and row order, so one pair of indices picks a reward,
	/// its target count and its caption. A reward of -1 marks a missing tier (rows 9–13 and 24–26),
	/// and those same cells hold string.Empty captions. Length is 90, so loops need GetLength(0)
	/// and GetLength(1).
	/// </summary>
	public static int[,] achieve_reward = new int[,]{{5,10,15},{5,10,15},{5,10,15},{5,10,15},{5,10,15},{5,10,15},{5,10,15},
		{1,5,10},{10,20,30},
		{10,-1,-1},{10,-1,-1},{10,-1,-1},
		{15,-1,-1},{15,-1,-1},
		{5,10,15},{5,10,15},{5,10,15},{5,10,15},
		{5,10,15},{5,10,15},
		{5,10,15},{5,10,15},{5,10,15},
		{5,10,15},{20,-1,-1},{20,-1,-1},{20,-1,-1},
		{5,10,15},{5,10,15},{5,10,15},};
	/// <summary>
	/// For example, [2, 1] is 100, with the caption "Made 100 3-pointers" and a reward of 10.
	/// Single-tier rows put 1 in all three columns, so the target alone does not show which tiers
	/// exist; the -1 in achieve_reward does. Row 23 targets 30, 31 and 32, the last equal to
	/// TeamCount.
	/// </summary>
	public static int[,] achieve_target = new int[,]{{10,50,100},{500,2000,5000},{10,100,500},{10,100,500},{100,500,1000},{50,250,500},{10,50,100},
		{10,50,100},{20,200,1000},
		{1,1,1},{1,1,1},{1,1,1},
		{1,1,1},{1,1,1},
		{1,3,5},{1,3,5},{1,3,5},{1,3,5},
		{1,5,10},{1,5,10},
		{5,8,10},{5,8,10},{5,8,10},
		{30,31,32},{1,1,1},{1,1,1},{1,1,1},
		{1,3,5},{10000,200000,1000000},{50,500,5000},};
	
	/// <summary>
	/// Captions repeat the target numbers as text, so changing a count in achieve_target means
	/// editing the matching string here. Rows 18 and 19 use 1, 5 and 10, while rows 14–17 use 1, 3
	/// and 5.
	/// </summary>
	public static string[,] achieve_str_target = new string[,]{{"Win 10 games","Win 50 games","Win 100 games"},{"Total get 500 scores","Total get 2000 scores","Total get 5000 scores"},{"Made 10 3-pointers","Made 100 3-pointers","Made 500 3-pointers"},
		{"Finish 10 dunk","Finish 100 dunk","Finish 500 dunk"},{"Pass 100 times successful","Pass 500 times successful","Pass 1000 times successful"},{"Steal 50 ball","Steal 250 ball","Steal 500 ball"},{"Block shot 10 times","Block shot 50 times","Block shot 100 times"},{"Foul play 10 times","Foul play 50 times","Foul play 100 times"}
		,{"Open 20 packages","Open 200 packages","Open 1000 packages"},
		{"Unlock a S-Rate team",string.Empty,string.Empty},{"Unlock EAST COAST CUP",string.Empty,string.Empty},{"Unlock WEST COAST CUP",string.Empty,string.Empty},{"Unlock THE FINALS CUP",string.Empty,string.Empty},{"Unlock THE WORLD CUP",string.Empty,string.Empty},
		{"Win 1 KNOCK-OUT JUNIOR CUP","Win 3 KNOCK-OUT JUNIOR CUP","Win 5 KNOCK-OUT JUNIOR CUP"},{"Win 1 KNOCK-OUT SENIOR CUP","Win 3 KNOCK-OUT SENIOR CUP","Win 5 KNOCK-OUT SENIOR CUP"},{"Win 1 EAST COAST CUP","Win 3 EAST COAST CUP","Win 5 EAST COAST CUP"},{"Win 1 WEST COAST CUP","Win 3 WEST COAST CUP","Win 5 WEST COAST CUP"},{"Win 1 THE FINALS CUP","Win 5 THE FINALS CUP","Win 10 THE FINALS CUP"},{"Win 1 THE WORLD CUP","Win 5 THE WORLD CUP","Win 10 THE WORLD CUP"},
		{"Level 5 offensive-type team","Level 8 offensive-type team","Level 10 offensive-type team"},{"Level 5 balance-type team","Level 8 balance-type team","Level 10 balance-type team"},{"Level 5 control-type team","Level 8 control-type team","Level 10 control-type team"},
		{"Unlock 30 teams","Unlock 31 teams","Unlock 32 teams"},{"Unlock all special costume",string.Empty,string.Empty},{"Unlock all action",string.Empty,string.Empty},{"Unlock all balls",string.Empty,string.Empty},
		{"Rise a member value to MAX ","Rise 3 member value to MAX ","Rise 5 member value to MAX "},{"Get 10000 coins","Get 200000 coins","Get 1000000 coins"},{"Get 50 cash","Get 500 cash","Get 5000 cash"},};
	
	/// <summary>
	/// Ten entries; the last two are 3, while the first eight range from 100 to 400.
	/// </summary>
	public static int[] card_today_cost = new int[]{100,100,150,150,200,200,400,400,3,3};
	public static int[] cost_teammanage_action = new int[]{2000,5000,5000,50,100,100,100};
	public static int[] cost_teammanage_clothe = new int[]{1000,3000,5000,8000,10000,300,300,300};
	public static int[] cost_teammanage_ball = new int[]{1000,2000,3000,200,200,200};
	/// <summary>
	/// Thirty entries in which each value from 0 to 14 appears exactly twice; for example, 14 sits
	/// at positions 0 and 23.
	/// </summary>
	public static int[] clotheIndex = new int[]{14,7,5,3,7,0,6,11,5,8,8,9,11,1,3,1,13,9,0,2,12,10,10,14,13,4,12,4,2,6};
	/// <summary>
	/// Twenty-five names, indexed 0 to 24, which the four clotheColor_*_ClotheIndex lists below
	/// cover.
	/// </summary>
	public static string[] str_clothe_name = new string[]{"White","Black","Yellow edge","Koi","Purple","Red","Yellow","Blue","Green","Black edge","Pirate","Alloy","Tiger","Prisoner","Flame","Streamer","Lava","Iceberg","Russia",
		"Lithuania","France","Spain","Brazil","Argentina","Australia"};
	
	/// <summary>
	/// Jagged: four rows of seven ints, read as dailyBonus[row][column].
	/// </summary>
	public static int[][] dailyBonus = new int[][]{new int[]{200,5,1,300,5,10,1},new int[]{500,10,2,600,8,15,2},new int[]{800,15,3,900,12,20,3},new int[]{1000,20,4,1200,15,15,4}};
	public static int[] timeBonus = new int[]{50,80,100,120,150};
	public static int[] packageReward_normal = new int[]{60,80,125,250};
	public static int[] packageReward_Advance = new int[]{80,100,150,350,5};
	public static string[] str_notification = new string[]{"Claim today's rewards, and upgrade your team!","Your team is ready. Go challenge your next opponent!"};
	/// <summary>
	/// These four colours are fully opaque (alpha 1), unlike the court tables, which use 220/255.
	/// </summary>
	public static UnityEngine.Color clotheColor_Red = new UnityEngine.Color(157f/255,7f/255,39f/255,1);
	public static UnityEngine.Color clotheColor_Orange = new UnityEngine.Color(193f/255,124f/255,0,1);
	public static UnityEngine.Color clotheColor_Black = new UnityEngine.Color(7f/255,7f/255,7f/255,1);
	public static UnityEngine.Color clotheColor_White = new UnityEngine.Color(1,1,1,1);
	
	/// <summary>
	/// Each name index from 0 to 24 appears in exactly one of these four lists: 7 red, 2 orange, 13
	/// black and 3 white. A new name therefore needs adding to exactly one list.
	/// </summary>
	public static int[] clotheColor_Red_ClotheIndex = new int[]{0,10,12,13,16,17,19};
	public static int[] clotheColor_Orange_ClotheIndex = new int[]{2,4};
	public static int[] clotheColor_Black_ClotheIndex = new int[]{5,6,7,8,9,11,14,18,20,21,22,23,24};
	public static int[] clotheColor_White_ClotheIndex = new int[]{1,3,15};
	
	public static int[] combineCardRatio = new int[]{3,3,4,6,10};
	
	/// <summary>
	/// A single instance shared by every user of Global. It keeps whatever text the previous user
	/// left in it, so each use has to start by clearing it.
	/// </summary>
	public static System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
	
	/// <summary>
	/// Forty entries with values from 1 to 10. They run as 1 and 2 alternating four times, then 3,
	/// 4, 5 four times, then 6, 7, 8 four times, then 9 and 10 alternating four times.
	/// </summary>
	public static int[] levelMode_TeamLevel = new int[]{1,2,1,2,1,2,1,2,
		3,4,5,
		3,4,5,
		3,4,5,
		3,4,5,
		6,7,8,
		6,7,8,
		6,7,8,
		6,7,8,9,10,9,10,9,10,9,10};
	/// <summary>
	/// Casts mission to MissionType and switches on it; the cast accepts any int, so a value with
	/// no case here falls out of the switch. para is joined with +, so SCORE with 30 gives "Get 30
	/// points" and GREATSCORE with 10 gives "10 points beyond the opponent". WIN ignores para.
	/// </summary>
	public static string getLevelMode_StrMission(int mission,int para)
	{
		switch((MissionType)mission)
		{
		case MissionType.WIN:
			return "Defeat the opponent";
		case MissionType.SCORE:
			return "Get "+para+" points";
		case MissionType.DUNK:
			return "Play "+para+" slam dunk";
		case MissionType.THREE:
			return "Play "+para+" three-pointers";
		case MissionType.PASS:
			return "Play "+para+" passes";
		case MissionType.STEAL:
			return "Play "+para+" steals";
		case MissionType.BLOCK:
			return "Play "+para+" blocks";
		case MissionType.GREATSCORE:
			return para+" points beyond the opponent";
		case MissionType.QUARTERSCORE:
			return "Get "+para+" points any quarters";
			
		}
		// Reached only when no case returned, which logs the failure and yields an empty caption
		// instead of throwing.
		LogUtils.Error("not find mission type");
		return string.Empty;
	}
}
