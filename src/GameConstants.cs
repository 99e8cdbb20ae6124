[System.Serializable]
public class GameConstants : UnityEngine.MonoBehaviour
{
	// The level's total number of passengers, set when the level is set up.
	public static int passengerCount;

	public static bool isDestinationReached;

	public static bool canLookAt;
}
