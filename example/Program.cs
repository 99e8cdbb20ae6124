// The start: the engine's part for one level. Arguments: the objective, then each stop's passengers.
using System.Linq;
using UnityEngine;

// With no arguments the level has two stops of 2 and 3 passengers; one argument only changes the
// objective, and every later argument must parse as an int or int.Parse throws.
var level = new Level(args.Length > 0 ? args[0] : "Reach the depot",
	args.Length > 1 ? args.Skip(1).Select(int.Parse).ToArray() : new[] { 2, 3 });
// Two seconds of game time let the briefing fire, since the objective dialog shows only once 2
// seconds have passed, as the tests check with 1.9 then 0.1.
Engine.Frame(2f);
System.Console.WriteLine("Objective: " + level.main.objectiveText.text);
level.main.StartButtonClick();
level.main.ShowObjectiveButtonClick();
// The objective button waits the same 2 seconds before the dialog returns, so this prints True.
Engine.Frame(2f);
System.Console.WriteLine("Objective shown again: " + level.main.objectiveDialog.activeSelf);
level.main.StartButtonClick();
for (var stop = 0; stop < level.stops.Length; stop++)
{
	level.Serve(stop);
	// After a stop's last passenger checks in, its Stop object is gone, the controls are back and
	// the bus drives; destination turns True only after the last stop.
	System.Console.WriteLine($"Stop {stop + 1}: sound {level.checkIn.PassengersReachedBusSource.isPlaying}, gone "
		+ $"{GameObject.Find("Stop " + (stop + 1)) == null}, controls {level.main.controls.activeSelf}, bus drives "
		+ $"{!level.bus.isKinematic}, destination {level.destination.activeSelf}");
}

// A level as the level menu and the scene set it up, with its scripts started.
public class Level
{
	public ShowObjectiveScript main;
	public PassengerCheckInScript checkIn;
	// Kept, as Find skips them while they are off.
	public GameObject camera, destination;
	public Rigidbody bus;
	// Each stop's Passengers, and their Spines.
	public Transform[] stops;
	public Collider[][] spines;

	public Level(string objective, params int[] passengers)
	{
		// Reset comes first because it empties the prefs and the scene that the rest of the
		// constructor fills.
		Engine.Reset();
		PlayerPrefs.SetString("Objective", objective);
		PlayerPrefs.SetInt("Bus Stops Count", passengers.Length);
		PlayerPrefs.SetInt("Selected Level", 1);
		// The total over all stops, e.g. 2 + 3 = 5 for the default level.
		GameConstants.passengerCount = passengers.Sum();
		// These statics outlive a Level, so each new one clears them.
		GameConstants.isDestinationReached = GameConstants.canLookAt = false;
		new GameObject("Main Camera");
		camera = new GameObject("Camera");
		camera.SetActive(false);
		destination = new GameObject("DestinationStand");
		main = (ShowObjectiveScript) new GameObject("MAIN").AddComponent(typeof(ShowObjectiveScript));
		main.dashboard = new GameObject("Dashboard");
		main.controls = new GameObject("Controls");
		main.objectiveDialog = new GameObject("Objective Dialog");
		main.objectiveDialog.SetActive(false);
		main.objectiveText = (UnityEngine.UI.Text) main.objectiveDialog.AddComponent(typeof(UnityEngine.UI.Text));
		bus = (Rigidbody) new GameObject("Bus").AddComponent(typeof(Rigidbody));
		bus.isKinematic = true;
		checkIn = (PassengerCheckInScript) bus.gameObject.AddComponent(typeof(PassengerCheckInScript));
		checkIn.PassengersReachedBusClip = new AudioClip();
		stops = new Transform[passengers.Length];
		spines = new Collider[passengers.Length][];
		for (var stop = 0; stop < stops.Length; stop++)
		{
			stops[stop] = Child(new GameObject("Stop " + (stop + 1)).transform, "Passengers");
			stops[stop].gameObject.AddComponent(typeof(PassengersScript));
			spines[stop] = new Collider[passengers[stop]];
			for (var i = 0; i < passengers[stop]; i++)
			{
				var passenger = Child(stops[stop], "Passenger");
				passenger.gameObject.AddComponent(typeof(Animator));
				// Only the Spine, three levels below each Passenger, gets a Collider; these are
				// what Serve hands to the bus's trigger.
				spines[stop][i] = (Collider) Child(Child(Child(passenger, "Hips"), "Chest"), "Spine").gameObject.AddComponent(typeof(Collider));
			}
		}
		// Awake and Start run by hand, in Unity's order, once the whole scene exists so the
		// scripts can find it.
		main.Awake();
		main.Start();
		checkIn.Start();
	}

	static Transform Child(Transform parent, string name)
	{
		var child = new GameObject(name).transform;
		child.parent = parent;
		return child;
	}

	// The boarding camera takes over and the bus holds still while the passengers walk.
	public void Arrive(int stop)
	{
		camera.SetActive(true);
		bus.isKinematic = true;
		main.controls.SetActive(false);
		stops[stop].gameObject.SendMessage("StartMovingInBus");
	}

	// The Spines enter the bus's trigger a frame apart.
	public void Serve(int stop)
	{
		Arrive(stop);
		foreach (var spine in spines[stop])
		{
			checkIn.OnTriggerEnter(spine);
			// Each frame applies the destroys that check-in asked for, so a checked-in passenger
			// leaves the stop before the next one enters.
			Engine.Frame(0.02f);
		}
	}
}
