using UnityEngine;

/// <summary>
/// A car in the round: whose it is, as Initialize was told, and whether the player controls it.
/// </summary>
public class Car : MonoBehaviour
{
	public bool isAI;
	public int id;
	public string playerName;
	public int team;
	public int hp;
	public AIFeature aiFeature;
	public bool playerControl;

	public void Initialize(bool isAI, int id, string playerName, int team, int hp, AIFeature aiFeature)
	{
		this.isAI = isAI;
		this.id = id;
		this.playerName = playerName;
		this.team = team;
		this.hp = hp;
		this.aiFeature = aiFeature;
	}

	public void ActivePlayerControl()
	{
		playerControl = true;
	}

	public void ForceDestroyObj()
	{
		Destroy(gameObject);
	}
}
