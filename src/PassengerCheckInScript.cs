/// <summary>
/// Counts passengers boarding the bus by trigger hits and tracks which stops are cleared. Start
/// caches scene objects and reads the total passenger and stop counts. Each qualifying hit removes
/// one passenger. When a stop empties, it is destroyed, controls are re-enabled through a message
/// to MAIN, and the bus is handed back to physics. The destination stand appears once both counts
/// run out.
/// </summary>
[System.Serializable]
public class PassengerCheckInScript : UnityEngine.MonoBehaviour
{
	private int passengersCount;

	private UnityEngine.GameObject destinationStand;

	private UnityEngine.GameObject bus;

	private int busStopsCount;

	public UnityEngine.UI.Text passengerCountText;

	public UnityEngine.AudioClip PassengersReachedBusClip;

	public UnityEngine.AudioSource PassengersReachedBusSource;

	public UnityEngine.Transform passengers;
    
    public virtual void Start()
    {
        // A new AudioSource is added to the Main Camera here, replacing any source set in the
        // Inspector, and is given the arrival clip.
        PassengersReachedBusSource = ((UnityEngine.AudioSource) UnityEngine.GameObject.Find("Main Camera").AddComponent(typeof(UnityEngine.AudioSource)));
        PassengersReachedBusSource.clip = PassengersReachedBusClip;
        destinationStand = UnityEngine.GameObject.Find("DestinationStand");
        destinationStand.SetActive(false);
        bus = UnityEngine.GameObject.Find("Bus");
        passengersCount = GameConstants.passengerCount;
        busStopsCount = UnityEngine.PlayerPrefs.GetInt("Bus Stops Count");
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (GameConstants.isDestinationReached) { return; }
        UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("name ", other.gameObject.name));
        // Only colliders whose name contains Spine count, so other body parts entering the trigger
        // change nothing.
        if (other.name.Contains("Spine"))
        {
            --passengersCount;
			// The stop is taken as the fifth ancestor of the collider and the passenger as the
			// third, so this relies on a fixed hierarchy depth.
			var busStop = other.transform.parent.parent.parent.parent.parent.gameObject;
            UnityEngine.Object.Destroy(other.transform.parent.parent.parent.gameObject);
            UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Pessengers remaining count is ", passengersCount));
            passengers = busStop.transform.FindChild("Passengers");
            UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Pessengers remaining count is ", passengers.gameObject.name));
            // Destroy takes effect only after the current frame, so the passenger removed above is
            // still counted here, and 1 is read as the last one at this stop.
            if (passengers.childCount == 1)
            {
                PassengersReachedBusSource.Play();
                UnityEngine.Debug.Log("Done With Pessengers on this stop");
                UnityEngine.Object.Destroy(busStop);
                --busStopsCount;
                GameConstants.canLookAt = false;
                UnityEngine.GameObject.Find("MAIN").SendMessage("EnableControls");
                UnityEngine.GameObject.Find("Camera").SetActive(false);
                ((UnityEngine.Rigidbody) bus.GetComponent(typeof(UnityEngine.Rigidbody))).isKinematic = false;
            }
            UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(passengers.childCount, "     "), passengersCount), "    "), GameConstants.passengerCount), "    "), busStopsCount));
            // Example with 4 passengers over 2 stops: the stand appears only on the check-in that
            // brings the passenger count to 0 and also empties the second stop.
            if (passengersCount <= 0 && busStopsCount == 0)
            {
                destinationStand.SetActive(true);
            }
        }
    }
}
