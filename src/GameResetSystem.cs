using UnityEngine;

/// <summary>
/// Resets the round. The creaters take its delegates; their callers hand in the methods.
/// </summary>
public class GameResetSystem : MonoBehaviour
{
	public delegate void DelegateFindInstantiatePoint();

	public delegate void DelegateMoveCameraAndInstantiatePlayer(Vector3 position);
}
