using UnityEngine;

/// <summary>
/// The game's camera, standing at its own transform. player is the car that props are kept around,
/// null while there is none.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public Transform player;
}
