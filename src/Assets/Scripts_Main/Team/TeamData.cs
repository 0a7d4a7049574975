/*
 * Holds one team's record: identity strings, integer ratings, and per-player arrays sized
 * Team.PlayerCount for number, hair, skin and height. TeamUser reads data_star as a one-based
 * player index.
 */
using UnityEngine;

public class TeamData
{	
	public  int data_number;
	public  string data_name;
	public  string data_name_abbr;
	public  string data_rate;
	public  string data_location;
	public  int data_pass;
	public  int data_steal;
	public  int data_block;
	public  int data_rebound;
	public  int data_point1;
	public  int data_point2;
	public  int data_point3;
	public  int data_speed;
	public  int data_physical;
	public  int data_star;
	public  int data_type;
	
	public  int[] data_player_number=new int[Team.PlayerCount];
	public  int[] data_player_hair=new int[Team.PlayerCount];
	public  int[] data_player_skin=new int[Team.PlayerCount];
	public  int[] data_player_height=new int[Team.PlayerCount];
	
	public TeamData()
	{
		
	}
}
