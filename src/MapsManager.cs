using UnityEngine;

/// <summary>
/// The maps of the game. PlayerCreater holds one.
/// </summary>
public class MapsManager : MonoBehaviour
{
}
