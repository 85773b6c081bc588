// Stand-in for Unity's Object, GameObject, Component, MonoBehaviour and WaitForSeconds: a scene of named
// objects, each a list of components, with scripts called by name as the engine calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Removes an object or a component at the end of the frame in which delay seconds are over.</summary>
		public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }

		public static Object Instantiate(Object original)
		{
			Transform place = ((GameObject)original).transform;
			return Instantiate(original, place.position, place.rotation);
		}

		/// <summary>A copy named "name(Clone)" in the scene, with the original's tag and fresh components; scripts keep copies of their fields and wake.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in source.components)
			{
				if (part is Transform) continue;
				Component clone = copy.Add((Component)Activator.CreateInstance(part.GetType()));
				for (Type type = part.GetType(); typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(clone, field.GetValue(part));
			}
			copy.SendMessage("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public string tag;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		/// <summary>A new active object in the scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			activeSelf = true;
			transform = Add(new Transform());
			if (inScene) Engine.scene.Add(this);
		}

		/// <summary>The first active object in the scene with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.scene.Find(go => go.activeSelf && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(go => go.activeSelf && go.tag == tag).ToArray();
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Adds a component; a script on an object in the scene wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T part = Add(new T());
			MonoBehaviour script = part as MonoBehaviour;
			if (inScene && script != null) script.Call("Awake", null);
			return part;
		}

		internal T Add<T>(T part) where T : Component
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(part => part is T);
		}

		/// <summary>The first component whose type has this name.</summary>
		public Component GetComponent(string type)
		{
			return components.Find(part => part.GetType().Name == type);
		}

		/// <summary>Calls the method on every script of the object, with value where it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component part in components.ToArray())
				if (part is MonoBehaviour) ((MonoBehaviour)part).Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine up to its first yield now; the engine resumes it each frame once its wait is over.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public void StartCoroutine(string methodName) { Call(methodName, null); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Repeat(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this); }

		/// <summary>Calls the named method, public or not, if the script has it; a routine it returns starts.</summary>
		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
