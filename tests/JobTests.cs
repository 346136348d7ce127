using UnityEngine;
using WelbeVel.StuntObjects;
using Xunit;

//The engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	//A car tagged "Car" that the game manager drives
	static Collider Car(){
		GameObject car = new GameObject { tag = "Car" };
		car.AddComponent<Rigidbody>();
		Collider collider = car.AddComponent<Collider>();
		// Each call makes a new GameManager, whose Awake makes it the static instance, so the
		// latest car is the one in use.
		new GameObject().AddComponent<GameManager>().currentCar = car.AddComponent<CarPlayer>();
		return collider;
	}

	static Vector3 Velocity(Collider car) => car.GetComponent<Rigidbody>().velocity;

	//Frames of a quarter second, with the car staying in the zone
	static void Frames(int count, Component zone = null, Collider car = null){
		for (int i = 0; i < count; i++){
			Engine.Step(0.25f);
			zone?.gameObject.SendMessage("OnTriggerStay", car);
		}
	}

	[Fact]
	public void RotatorSpinsItsPivot(){
		Rotator rotator = new GameObject().AddComponent<Rotator>();
		rotator.pivot = new GameObject();
		rotator.rotateSpeed = 30f;
		// Four quarter-second frames make 1 s, so the expected 30 degrees about y treats
		// rotateSpeed as degrees per second.
		Frames(4);
		Assert.Equal(30f, rotator.pivot.transform.eulerAngles.y, 3);
	}

	/// <summary>
	/// Yaw 355 is 5 degrees from 0 across the 0/360 wrap, and yaw 90 is expected to be pushed only
	/// when directionCheck is off.
	/// </summary>
	[Theory]
	[InlineData(0f, true, true, true)]
	[InlineData(355f, true, true, true)]
	[InlineData(90f, true, true, false)]
	[InlineData(90f, false, true, true)]
	[InlineData(0f, true, false, false)]
	public void BoosterPushesCarFacingItsWay(float carYaw, bool directionCheck, bool enabled, bool pushed){
		Collider car = Car();
		car.transform.eulerAngles = new Vector3(0f, carYaw, 0f);
		Booster booster = new GameObject().AddComponent<Booster>();
		booster.Object = booster.gameObject;
		booster.Init(true, directionCheck, 15f, 1000);
		booster.SetEnabled(enabled);
		// This frame also sets Time.deltaTime to 0.25, which the stub's Force and Acceleration
		// modes multiply by; the expected 250 is 1000 × 0.25 at the car's default mass of 1.
		Frames(1);
		booster.gameObject.SendMessage("OnTriggerEnter", car);
		Vector3 push = pushed ? car.transform.forward * 250f : new Vector3();
		Assert.Equal(push.x, Velocity(car).x, 3);
		Assert.Equal(push.z, Velocity(car).z, 3);
	}

	[Fact]
	public void TurbinePushesCarWithRisingForce(){
		Collider car = Car();
		Turbine turbine = new GameObject().AddComponent<Turbine>();
		Frames(2, turbine, car);
		Assert.Equal(0.375f, Velocity(car).y, 3);
		//Starts over after the car leaves
		turbine.gameObject.SendMessage("OnTriggerExit", car);
		Frames(1, turbine, car);
		// After the exit, one more stay is expected to add 0.125, taking 0.375 to 0.5.
		Assert.Equal(0.5f, Velocity(car).y, 3);
		turbine.SetEnabled(false);
		Frames(1, turbine, car);
		Assert.Equal(0.5f, Velocity(car).y, 3);
	}

	[Theory]
	[InlineData(1, "Car", false, true)]
	[InlineData(1, "Untagged", false, false)]
	[InlineData(1, "Car", true, false)]
	[InlineData(3, "Car", false, true)]
	public void TeleporterMovesCarToAnExitAfterTheInterval(int exits, string tag, bool leaves, bool moved){
		Collider car = Car();
		car.gameObject.tag = tag;
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		Teleporter teleporter = new GameObject().AddComponent<Teleporter>();
		teleporter.teleportExit = new Transform[exits];
		for (int i = 0; i < exits; i++){
			teleporter.teleportExit[i] = new GameObject().transform;
			// The exits sit at x 1, 2 and 3, never at the origin where the car starts, so a car
			// that has not moved matches none of them.
			teleporter.teleportExit[i].position = new Vector3(i + 1f, 0f, 0f);
		}
		Frames(1, teleporter, car);
		if (leaves)
			teleporter.gameObject.SendMessage("OnTriggerExit", car);
		// moved is expected only for a car tagged "Car" that gets both stays with no exit between
		// them.
		Frames(1, teleporter, car);
		Assert.Equal(moved, System.Array.Exists(teleporter.teleportExit, exit => exit.position.Equals(car.transform.position)));
		Assert.Equal(5f, Velocity(car).z);
	}

	[Fact]
	public void JumperThrowsCarOnlyWhileItIsOnIt(){
		Collider car = Car();
		Jumper jumper = new GameObject().AddComponent<Jumper>();
		jumper.gameObject.SendMessage("OnTriggerEnter", car);
		Frames(2);
		Assert.Equal(2f, jumper.transform.position.y, 3);
		Assert.Equal(40000f, Velocity(car).y);
		//Next cycle's top, with the car gone
		jumper.gameObject.SendMessage("OnTriggerExit", car);
		// Twenty quarter-second frames, 5 s in all, are expected to bring the platform back to its
		// top of 2, with the car's velocity left at 40000.
		Frames(20);
		Assert.Equal(2f, jumper.transform.position.y, 3);
		Assert.Equal(40000f, Velocity(car).y);
	}

	[Fact]
	public void DisabledJumperStopsItsCycle(){
		Jumper jumper = new GameObject().AddComponent<Jumper>();
		// Lets Start run before the disable.
		Frames(1);
		jumper.SetEnabled(false);
		Frames(21);
		Assert.Equal(0f, jumper.transform.position.y, 3);
	}

	[Fact]
	public void CarRecorderRewindsHealth(){
		Collider car = Car();
		CarPlayer player = car.GetComponent<CarPlayer>();
		CarRecorder recorder = car.gameObject.AddComponent<CarRecorder>();
		Frames(1);
		player.health = 50f;
		Frames(1);
		recorder.timeScale = -1f;
		// The snapshots hold 100 at 0.25 s and 50 at 0.5 s; rewinding to 0.375 s lerps halfway
		// between them, which gives 75.
		Engine.Step(0.125f);
		Assert.Equal(75f, player.health, 3);
		// At 0.25 s the later snapshot is dropped, and the 100 snapshot is applied as it is.
		Engine.Step(0.125f);
		Assert.Equal(100f, player.health, 3);
	}

	[Fact]
	public void TimerRecorderRewindsRaceTime(){
		TimerUI timer = new GameObject().AddComponent<TimerUI>();
		TimerRecorder recorder = timer.gameObject.AddComponent<TimerRecorder>();
		Frames(4);
		recorder.timeScale = -1f;
		// TimerUI was added first, so in each Step its own Update adds 0.25 before the recorder's
		// Update runs.
		Frames(2);
		Assert.Equal(0.5f, timer.time, 3);
	}
}
