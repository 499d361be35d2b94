using System.Collections.Generic;

/// <summary>
/// The players of the game, kept by ID. The local player's is there from the start.
/// </summary>
public class PlayerManageSystem
{
	public static int myID = 0;
	static Dictionary<int, PlayerInfo> players = new Dictionary<int, PlayerInfo> { { myID, new PlayerInfo { name = "Player" } } };

	public static PlayerInfo GetPlayerInfo(int id)
	{
		return players[id];
	}
}

public class PlayerInfo
{
	public string name;
}
