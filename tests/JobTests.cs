/*
 * Builds a fresh Level for each test and steps Engine.Frame by hand to check the briefing timing,
 * the buttons, which passengers start walking, check-in through Spine colliders, a served stop
 * being cleared and the destination appearing. Each Level constructor resets the shared scene, the
 * prefs and the GameConstants flags.
 */
using UnityEngine;
using Xunit;

// One class: the stand-in's scene is shared, so no two tests may run at once.
public class JobTests
{
	[Fact]
	public void BriefingAndButtons()
	{
		var main = new Level("Reach the depot", 1).main;
		Assert.False(main.dashboard.activeSelf || main.controls.activeSelf);
		Engine.Frame(1.9f);
		Assert.False(main.objectiveDialog.activeSelf);
		Engine.Frame(0.1f);
		Assert.Equal("Reach the depot", main.objectiveText.text);
		main.StartButtonClick();
		Assert.True(main.dashboard.activeSelf && main.controls.activeSelf && !main.objectiveDialog.activeSelf);
		main.ShowObjectiveButtonClick();
		Engine.Frame(1.9f);
		Assert.False(main.objectiveDialog.activeSelf);
		Engine.Frame(0.1f);
		Assert.True(main.objectiveDialog.activeSelf);
	}

	[Fact]
	public void PassengersWalk()
	{
		// Two stops, with 2 and 1 passengers.
		var level = new Level("", 2, 1);
		level.Arrive(0);
		// Arrive(0) sets canWalk only on stop 0's passengers; stop 1's stay put.
		Assert.True(GameConstants.canLookAt && Walks(level, 0, 0) && Walks(level, 0, 1) && !Walks(level, 1, 0));
	}

	static bool Walks(Level level, int stop, int passenger) =>
		((Animator) level.stops[stop].GetChild(passenger).GetComponent(typeof(Animator))).GetBool("canWalk");

	[Fact]
	public void CheckInAndStopServed()
	{
		var level = new Level("", 2, 1);
		var sound = level.checkIn.PassengersReachedBusSource;
		level.Arrive(0);
		// A collider outside any passenger changes nothing at the stop.
		level.checkIn.OnTriggerEnter((Collider) new GameObject("Road").AddComponent(typeof(Collider)));
		level.checkIn.OnTriggerEnter(level.spines[0][0]);
		Engine.Frame(0.02f);
		// After the frame, one passenger is left under Passengers, and the sound waits for the
		// last.
		Assert.True(level.stops[0].childCount == 1 && !sound.isPlaying && GameObject.Find("Stop 1") != null);
		level.checkIn.OnTriggerEnter(level.spines[0][1]);
		Engine.Frame(0.02f);
		Assert.True(sound.isPlaying && GameObject.Find("Stop 1") == null && !GameConstants.canLookAt);
		Assert.True(level.main.controls.activeSelf && !level.camera.activeSelf && !level.bus.isKinematic && !level.destination.activeSelf);
	}

	[Fact]
	public void Destination()
	{
		var level = new Level("", 2, 1);
		level.Serve(0);
		level.Serve(1);
		Assert.True(level.destination.activeSelf);
		level = new Level("", 1);
		// Once the destination is reached, check-in leaves the passenger in place.
		GameConstants.isDestinationReached = true;
		level.Serve(0);
		Assert.Equal(1, level.stops[0].childCount);
	}
}
