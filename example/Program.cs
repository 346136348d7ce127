// Plays the Unity engine's part: builds the scene, runs frames and sends the trigger calls Unity's physics would.
using System;
using UnityEngine;
using WelbeVel.StuntObjects;

//The car and the game
GameObject carObject = new GameObject { tag = "Car" };
Rigidbody body = carObject.AddComponent<Rigidbody>();
// The stub's AddForce divides Impulse and Force pushes by this mass.
body.mass = 1000f;
Collider car = carObject.AddComponent<Collider>();
// AddComponent runs Awake at once, so the Rigidbody must already be on the car for CarPlayer's
// Awake to find it.
CarPlayer player = carObject.AddComponent<CarPlayer>();
CarRecorder carRecorder = carObject.AddComponent<CarRecorder>();
// Awake makes this the static GameManager.instance before currentCar is assigned.
new GameObject().AddComponent<GameManager>().currentCar = player;
TimerUI timer = new GameObject().AddComponent<TimerUI>();
TimerRecorder timerRecorder = timer.gameObject.AddComponent<TimerRecorder>();

//The stunt objects
Rotator rotator = new GameObject().AddComponent<Rotator>();
rotator.pivot = new GameObject();
Booster booster = new GameObject().AddComponent<Booster>();
booster.Object = booster.gameObject;
Turbine turbine = new GameObject().AddComponent<Turbine>();
Teleporter teleporter = new GameObject().AddComponent<Teleporter>();
teleporter.teleportExit = new[] { new GameObject().transform };
teleporter.teleportExit[0].position = new Vector3(50f, 0f, 50f);
Jumper jumper = new GameObject().AddComponent<Jumper>();

//Frames of 1/32 s, with the car staying in a zone
void Frames(float seconds, Component zone = null){
	// 0.5 s gives 16 frames, and 1 s gives 32.
	for (int i = 0; i < seconds * 32; i++){
		Engine.Step(1f / 32f);
		// The stay is sent after each frame's Updates; with no zone, only the frames run.
		zone?.gameObject.SendMessage("OnTriggerStay", car);
	}
}

// Sent before any frame, so the jumper gets it before its Start has run.
jumper.gameObject.SendMessage("OnTriggerEnter", car);
Frames(0.5f);
Console.WriteLine($"Jumper: platform at y {jumper.transform.position.y:F2}, car thrown up at {body.velocity.y:F2}");
jumper.gameObject.SendMessage("OnTriggerExit", car);

// Cleared so the print shows only the booster's push.
body.velocity = new Vector3();
booster.gameObject.SendMessage("OnTriggerEnter", car);
Console.WriteLine($"Booster: car velocity {body.velocity}");

body.velocity = new Vector3();
Frames(0.5f, turbine);
turbine.gameObject.SendMessage("OnTriggerExit", car);
Console.WriteLine($"Turbine: car velocity {body.velocity}");

Frames(0.5f, teleporter);
Console.WriteLine($"Teleporter: car at {carObject.transform.position}, velocity {body.velocity}");

Console.WriteLine($"Rotator: pivot at {rotator.pivot.transform.eulerAngles.y:F2} degrees");

//Damage between recordings, then rewind
player.health -= 40f;
Frames(0.5f);
Console.WriteLine($"Recorders: health {player.health:F2}, timer {timer.time:F2}");
// The 48 frames before the damage and the 16 after it bring both recorders' clocks to 2 s. The 32
// reversed frames take them back to 1 s, which is before the damage at 1.5 s. TimerUI still adds
// each frame's time, but it was added before its recorder, so the recorder's Update runs after it.
carRecorder.timeScale = timerRecorder.timeScale = -1f;
Frames(1f);
Console.WriteLine($"Recorders rewound: health {player.health:F2}, timer {timer.time:F2}");
