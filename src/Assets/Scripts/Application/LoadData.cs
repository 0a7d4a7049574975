/*
 * Parses comma-separated text assets from Resources into static tables of teams, AI weights,
 * levels and number-texture positions, once per run. LoadDataInResource is the entry point: it
 * sets a flag so later calls return at once, then runs each loader in a fixed order and ends with
 * GameData.load. Each loader splits its asset into rows on '\n', falling back to '\r' when that
 * yields a single piece, skips row 0 as a header, splits rows on commas and parses columns by
 * fixed position.
 */
using UnityEngine;

public class LoadData{

	/// <summary>
	/// Set before any loader runs, so a second call returns even if the first one threw partway.
	/// </summary>
	private static bool isLoaded = false;

	/// <summary>
	/// Holds at most 39 teams, so the Team asset may not have more data rows than that.
	/// </summary>
	public static TeamData[] teamDatas = new TeamData[39];

	/// <summary>
	/// The five number arrays share one index, the data-row order of NumberLocation, and all hold
	/// exactly 54 entries.
	/// </summary>
	public static int[] numberTextureIndex = new int[54];

	public static float[] numberOffsetX = new float[54];
	public static float[] numberOffsetY = new float[54];
	public static float[] numberMirrorOffsetX = new float[54];
	public static float[] numberMirrorOffsetY = new float[54];

	/// <summary>
	/// Indexed [column][row]: each of the four inner arrays holds one asset column (columns 1–4)
	/// across the 34 data rows.
	/// </summary>
	public static float[][] AI_Offense = new float[4][];
	public static float[][] AI_Control = new float[4][];
	public static float[][] AI_Balance = new float[4][];

	/// <summary>
	/// Row i of the Level asset: column 0 goes to levelTeams[i], columns 1–6 to levelDatas[i,0..5];
	/// up to 40 rows.
	/// </summary>
	public static int[,] levelDatas = new int[40,6];
	public static int[] levelTeams = new int[40];

	public static void LoadDataInResource(){
		if (isLoaded) {
			return;
		}
		isLoaded = true;
        MyScreen.init();
		load_Teamdata ();
		loadAIData ();
		load_Leveldata ();
        loadNumberLocation();
        GameData.load();
	}

	private static void load_Teamdata(){
		TextAsset textAsset = Resources.Load ("Team", typeof(TextAsset)) as TextAsset;
		string[] data = textAsset.text.Split ("\n" [0]);
		// length is the piece count minus one, so it is 0 when no '\n' occurs, which triggers the
		// '\r' fallback below.
		int length = data.Length - 1;
        // Deal with '\r' in data in pc editor
        if (length <= 0)
        {
            data = textAsset.text.Split("\r"[0]);
            length = data.Length - 1;
        }
		string[][] site = new string[length][];
		// Reads rows 1 to length-1, skipping the header and the last piece. Example: a header, 39
		// rows and a trailing newline give 41 pieces, so length is 40 and i runs 0–38 over rows
		// 1–39.
		for (int i = 0; i < length - 1; i++) {
			teamDatas[i] = new TeamData();
			site [i] = data [i+1].Split ("," [0]);
			teamDatas[i].data_number = int.Parse(site[i][0]);
			teamDatas[i].data_name = site [i] [1];
            teamDatas[i].data_name_abbr = site[i][2];
			teamDatas[i].data_rate = site [i] [3];
			teamDatas[i].data_location = site [i] [4];
			teamDatas[i].data_point1 = int.Parse(site [i] [6]);
			teamDatas[i].data_point2 = int.Parse(site [i] [7]);
			teamDatas[i].data_point3 = int.Parse(site [i] [8]);
			teamDatas[i].data_pass = int.Parse(site [i] [9]);
			teamDatas[i].data_speed = int.Parse(site [i] [10]);
			teamDatas[i].data_rebound = int.Parse(site [i] [11]);
			teamDatas[i].data_steal = int.Parse(site [i] [12]);
			teamDatas[i].data_block = int.Parse(site [i] [13]);
			teamDatas[i].data_physical = int.Parse(site [i] [14]);
			// Columns 15–34 hold four groups of five per-player values (number, hair, skin,
			// height), one group per loop.
			for(int j = 15; j < 20; j++){
				teamDatas[i].data_player_number[j-15] = int.Parse(site[i][j]);
			}
			for(int j = 20; j < 25; j++){
				teamDatas[i].data_player_hair[j-20] = int.Parse(site[i][j]);
			}
			for(int j = 25; j < 30; j++){
				teamDatas[i].data_player_skin[j-25] = int.Parse(site[i][j]);
			}
			for(int j = 30; j < 35; j++){
				teamDatas[i].data_player_height[j-30] = int.Parse(site[i][j]);
			}
			teamDatas[i].data_star = int.Parse(site [i] [35]);
			teamDatas[i].data_type = int.Parse(site [i] [36]);
		}
	}

	private static void loadNumberLocation()
    {
		TextAsset textAsset = Resources.Load ("NumberLocation", typeof(TextAsset)) as TextAsset;
		string[] data = textAsset.text.Split ("\n" [0]);
		int length = data.Length - 1;
        // Deal with '\r' in data in pc editor
        if (length <= 0)
        {
            data = textAsset.text.Split("\r"[0]);
            length = data.Length - 1;
        }
		string[][] site = new string[length][];
		// Always reads 54 rows after the header, whatever length is; an asset with fewer rows
		// throws here.
		for (int i = 0; i < 54; i++) {
			site [i] = data [i+1].Split ("," [0]);
            // The texture index comes from column 3, the offsets from columns 1–2, and the mirror
            // offsets from columns 4–5.
            numberTextureIndex[i] = int.Parse(site[i][3]);
			numberOffsetX [i] = float.Parse (site [i] [1]);
			numberOffsetY [i] = float.Parse (site [i] [2]);
            numberMirrorOffsetX[i] = float.Parse(site[i][4]);
            numberMirrorOffsetY[i] = float.Parse(site[i][5]);
		}
	}

	private static void loadAIData(){
		TextAsset textAsset_offense = Resources.Load ("AIOffense", typeof(TextAsset)) as TextAsset;
		TextAsset textAsset_control = Resources.Load ("AIControl", typeof(TextAsset)) as TextAsset;
		TextAsset textAsset_balance = Resources.Load ("AIBalance", typeof(TextAsset)) as TextAsset;
		string[] data_offense = textAsset_offense.text.Split ("\n" [0]);
		string[] data_control = textAsset_control.text.Split ("\n" [0]);
		string[] data_balance = textAsset_balance.text.Split ("\n" [0]);
		int length_offense = data_offense.Length - 1;
		int length_control = data_control.Length - 1;
		int length_balance = data_balance.Length - 1;
        // Deal with '\r' in data in pc editor
        if (length_offense <= 0)
        {
            data_offense = textAsset_offense.text.Split("\r"[0]);
            length_offense = data_offense.Length - 1;
        }
        if (length_control <= 0)
        {
            data_control = textAsset_control.text.Split("\r"[0]);
            length_control = data_control.Length - 1;
        }
        if (length_balance <= 0)
        {
            data_balance = textAsset_balance.text.Split("\r"[0]);
            length_balance = data_balance.Length - 1;
        }
		string[][] site_offense = new string[length_offense][];
		string[][] site_control = new string[length_control][];
		string[][] site_balance = new string[length_balance][];
		// The inner arrays are reallocated on every call, sized for 34 rows.
		for (int i = 0; i < 4; i++) {
			AI_Offense[i] = new float[34];
			AI_Control[i] = new float[34];
			AI_Balance[i] = new float[34];
		}
		for (int i = 0; i < 34; i++) {
			site_offense [i] = data_offense [i+1].Split ("," [0]);
			site_control [i] = data_control [i+1].Split ("," [0]);
			site_balance [i] = data_balance [i+1].Split ("," [0]);
			for(int j = 0; j < 4; j ++){
				// Transposes the data: row i, column j+1 lands in AI_X[j][i].
				AI_Offense[j][i] = float.Parse(site_offense[i][j+1]);
				AI_Control[j][i] = float.Parse(site_control[i][j+1]);
				AI_Balance[j][i] = float.Parse(site_balance[i][j+1]);
			} 
		}
	}

	private static void load_Leveldata(){
		TextAsset textAsset = Resources.Load ("Level", typeof(TextAsset)) as TextAsset;
		string[] data = textAsset.text.Split ("\n" [0]);
		int length = data.Length - 1;
        // Deal with '\r' in data in pc editor
        if (length <= 0)
        {
            data = textAsset.text.Split("\r"[0]);
            length = data.Length - 1;
        }
		string[][] site = new string[length][];
		// Uses the same row range as the team loader, rows 1 to length-1.
		for (int i = 0; i < length - 1; i++) {
			site [i] = data [i+1].Split ("," [0]);
			levelTeams[i] = int.Parse(site [i] [0]);
			levelDatas [i,0] = int.Parse (site [i] [1]);
			levelDatas [i,1] = int.Parse (site [i] [2]);
			levelDatas [i,2] = int.Parse (site [i] [3]);
			levelDatas [i,3] = int.Parse (site [i] [4]);
			levelDatas [i,4] = int.Parse (site [i] [5]);
			levelDatas [i,5] = int.Parse (site [i] [6]);
		}
	}
}
