// A plain stand-in of Unity's engine: its objects and scripts, with only the members that the game's
// scripts call. Engine.cs runs them as Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Acts at once and only on components: a GameObject passed in stays in the scene here,
		/// unlike Unity, which destroys it, and which removes either kind only after the current
		/// frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Behaviour behaviour)
				behaviour.enabled = false;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				Engine.StopRoutines(component, false);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh();
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;

		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field, so moving a parent leaves its children where they are, unlike Unity,
		/// where position is the world position worked out through the parents.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			Engine.Refresh();
		}

		public Transform GetChild(int index) => children[index];
		public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				isEnabled = value;
				Engine.Refresh();
			}
		}

		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, false);
		public void StopCoroutine(Coroutine routine) => routine.dead = true;
		public void StartCoroutine(string methodName) => Engine.Send(this, methodName);
		public void Invoke(string methodName, float time) => Engine.StartRoutine(this, Delay(methodName, time), true);
		public void CancelInvoke() => Engine.StopRoutines(this, true);
		public static void print(object message) => Debug.Log(message);

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
