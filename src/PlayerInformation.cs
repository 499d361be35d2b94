/// <summary>
/// What the local player has chosen.
/// </summary>
public class PlayerInformation
{
	// The index of the car that the player uses; set it before PlayerCreater.PlayerCarChange.
	public static int UsingCarIndex = 0;
}
