/// <summary>
/// How an AI car drives.
/// </summary>
public enum AIFeature
{
	Normal
}
