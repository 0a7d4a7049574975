/*
 * Holds clip-name strings as public static fields grouped by prefix into camera, player and
 * referee sets. The fields are static and not readonly, so an assignment anywhere changes the name
 * for every caller. The class derives from MonoBehaviour yet holds no instance state.
 */
using UnityEngine;

public class AnimationName : MonoBehaviour
{
	/// <summary>
	/// Each camera field name matches its string, unlike several player fields below.
	/// </summary>
	public static string camera_dunk = "camera_dunk";

	public static string camera_opencourt = "camera_opencourt";

	/// <summary>
	/// Dribble variants add a suffix such as _back or _crossleg to the base name, while the
	/// numbered ones append a digit with no separator.
	/// </summary>
	public static string player_dribble_stay = "dribble_stay";

	public static string player_dribble_stay2 = "dribble_stay2";

	public static string player_dribble_stay3 = "dribble_stay3";

	public static string player_dribble_stay_back = "dribble_stay_back";

	public static string player_dribble_stay_crossleg = "dribble_stay_crossleg";

	public static string player_dribble_run = "dribble_run";

	public static string player_dribble_run_crossleg = "dribble_run_crossleg";

	public static string player_dribble_run_crossleg2 = "dribble_run_crossleg2";

	public static string player_dribble_run_back = "dribble_run_back";

	public static string player_dribble_run_turnaround = "dribble_run_turnaround";

	public static string player_dribble_charging = "dribble_charging";

	public static string player_dribble_charging_back = "dribble_charging_back";

	/// <summary>
	/// Dunk and layup clips begin with shoot_, the same prefix as the jump shots from
	/// player_shoot_early onward, so a prefix test on "shoot_" matches them all.
	/// </summary>
	public static string player_shoot_dunk = "shoot_dunk";

	public static string player_shoot_dunk_close_twohand = "shoot_dunk_close_twohand";

	public static string player_shoot_dunk_close_onehand = "shoot_dunk_close_onehand";

	public static string player_shoot_dunk_crossleg = "shoot_dunk_crossleg";

	public static string player_shoot_dunk_turnaround = "shoot_dunk_turnaround";

	public static string player_shoot_dunk_back = "shoot_dunk_back";

	public static string player_shoot_dunk_crossleg2 = "shoot_dunk_crossleg2";

	public static string player_shoot_dunk_far_onehand = "shoot_dunk_far_onehand";

	public static string player_shoot_layup = "shoot_layup";

	public static string player_shoot_layup_back = "shoot_layup_back";

	public static string player_shoot_layup_eurostep = "shoot_layup_eurostep";

	public static string player_shoot_layup_turnaround = "shoot_layup_turnaround";

	public static string player_shoot_layup_throw = "shoot_layup_throw";

	public static string player_shoot_early = "shoot_early";

	public static string player_shoot_normal = "shoot_normal";

	public static string player_shoot_late = "shoot_late";

	public static string player_shoot_close = "shoot_close";

	public static string player_run = "run";

	public static string player_run_fast = "run_fast";

	public static string player_run_opening = "run_opening";

	public static string player_idle = "idle";

	public static string player_idle_hand = "idle_hand";

	public static string player_idle_freethrow = "idle_freethrow";

	public static string player_steal_fail = "steal_fail";

	public static string player_steal_success = "steal_success";

	public static string player_steal_grab = "steal_grab";

	public static string player_pass = "pass";

	public static string player_pass2 = "pass2";

	public static string player_catchball = "catchball";

	public static string player_catchball2 = "catchball2";

	public static string player_block_success = "block_success";

	public static string player_block_fail = "block_fail";

	public static string player_block_get = "block_get";

	public static string player_defense = "defense";

	public static string player_defense2 = "defense2";

	/// <summary>
	/// The string keeps an underscore that the field name drops: player_defenseback maps to
	/// "defense_back".
	/// </summary>
	public static string player_defenseback = "defense_back";

	public static string player_defensehandup = "defense_handup";

	/// <summary>
	/// The field says grabrebound but the string is "reboundnew", so matching must use the string
	/// value.
	/// </summary>
	public static string player_grabrebound_new = "reboundnew";

	public static string player_grabrebound_new2 = "reboundnew2";

	public static string player_baseline = "baseline";

	/// <summary>
	/// player_tumble_steal maps to plain "tumble", while the charging variant keeps its suffix.
	/// </summary>
	public static string player_tumble_steal = "tumble";

	public static string player_tumble_charging = "tumble_charging";

	/// <summary>
	/// The player jump ball clip is "jumpball2", and plain "jumpball" belongs to referee_jumpball,
	/// so the two strings differ.
	/// </summary>
	public static string player_jumpball = "jumpball2";

	public static string player_callball = "callball";

	public static string player_walk = "walk";

	public static string player_dribble_run_back_crossover = "dribble_run_back_crossover";

	/// <summary>
	/// referee_run, referee_pass and referee_idle hold the same strings as player_run, player_pass
	/// and player_idle, so comparing names cannot tell these referee and player clips apart.
	/// </summary>
	public static string referee_jumpball = "jumpball";

	public static string referee_run = "run";

	public static string referee_whistle = "whistle";

	public static string referee_pass = "pass";

	public static string referee_idle = "idle";
}
