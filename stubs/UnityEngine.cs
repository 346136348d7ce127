// Stand-in for the Unity engine: only what the scripts call, plus Engine.Step to run frames.
// No physics simulation, collision detection or rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms{}

namespace UnityEngine{

public class HeaderAttribute : Attribute { public HeaderAttribute(string header){} }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip){} }
public class SerializeFieldAttribute : Attribute {}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new Vector3(0f, 1f, 0f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

//Holds the euler angles it stands for
public struct Quaternion {
	internal Vector3 euler;
}

public static class Mathf {
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	public static float Abs(float f) => Math.Abs(f);
	//Shortest turn from current to target, -180 to 180
	public static float DeltaAngle(float current, float target) => ((target - current) % 360f + 540f) % 360f - 180f;
}

public static class Time {
	public static float deltaTime { get; internal set; }
}

public static class Random {
	static readonly System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug {
	public static void Log(object message) => Console.Error.WriteLine(message);
}

public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

public class GameObject {
	public string tag = "Untagged";
	public readonly Transform transform;
	readonly List<Component> components = new List<Component>();

	public GameObject(){
		transform = AddComponent<Transform>();
	}

	//Adds the component and calls its Awake, as Unity does
	public T AddComponent<T>() where T : Component, new(){
		T component = new T { gameObject = this };
		components.Add(component);
		if (component is MonoBehaviour behaviour)
			Engine.Add(behaviour);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	//Calls the method on each component (how the physics' trigger calls are delivered)
	public void SendMessage(string methodName, object value){
		foreach (Component component in components.ToArray())
			Engine.Call(component, methodName, value);
	}
}

public class Component {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;

	public T GetComponent<T>() => gameObject.GetComponent<T>();

	public T GetComponentInParent<T>(){
		for (Transform t = transform; t != null; t = t.parent){
			T component = t.GetComponent<T>();
			if (component != null)
				return component;
		}
		return default;
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
	public Transform parent;

	//Kept in 0 to 360, as Unity does
	public Vector3 eulerAngles {
		get => rotation.euler;
		set => rotation.euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
	}

	public Vector3 forward {
		get {
			float pitch = rotation.euler.x * MathF.PI / 180f, yaw = rotation.euler.y * MathF.PI / 180f;
			return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
		}
	}

	public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

	static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1f;

	public void AddForce(Vector3 force, ForceMode mode){
		switch (mode){
			case ForceMode.Impulse: velocity = velocity + force * (1f / mass); break;
			case ForceMode.VelocityChange: velocity = velocity + force; break;
			// Acceleration and Force scale by the frame time here; Unity scales them by the fixed
			// time step.
			case ForceMode.Acceleration: velocity = velocity + force * Time.deltaTime; break;
			default: velocity = velocity + force * (Time.deltaTime / mass); break;
		}
	}
}

public class Collider : Component {}

public class FixedJoint : Component {}

public class MonoBehaviour : Component {
	internal bool started;

	public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
}

//The stand-in's own: runs the frames that Unity's player loop would
public static class Engine {
	static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	static readonly List<(float due, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();
	static float now;

	//Runs once a frame after the Updates (tweens hang on it)
	internal static event Action frame;

	internal static void Add(MonoBehaviour behaviour){
		behaviours.Add(behaviour);
		Call(behaviour, "Awake", null);
	}

	internal static void Invoke(MonoBehaviour target, string methodName, float time) => invokes.Add((now + time, target, methodName));

	//Calls the method by name, private too, with or without the argument
	internal static void Call(Component target, string methodName, object value){
		MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// A missing method is skipped silently; Unity's SendMessage logs an error by default when
		// nothing receives it.
		method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
	}

	//One frame: Start once, then Update on each behaviour, then tweens and the Invoke calls that came due
	public static void Step(float deltaTime){
		Time.deltaTime = deltaTime;
		now += deltaTime;
		foreach (MonoBehaviour behaviour in behaviours.ToArray()){
			if (!behaviour.started){
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			Call(behaviour, "Update", null);
		}
		frame?.Invoke();
		foreach (var due in invokes.Where(i => i.due <= now).ToList()){
			invokes.Remove(due);
			Call(due.target, due.methodName, null);
		}
	}
}

}
