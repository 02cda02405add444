// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with Unity's lifecycle (Awake, OnEnable, Start, OnDisable), destroyed objects
// that equal null, and finding objects by name, tag and type. The frames run in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => Gone(this) ? "null" : name;

		public static void Destroy(Object obj, float t = 0f) => Host.ScheduleDestroy(obj, t);

		/// <summary>
		/// Any object's GameObject is kept here, even a child; Unity keeps only root objects (or
		/// components on them) and only warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => Host.kept.Add(target as GameObject ?? ((Component)target).gameObject);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		internal List<MonoBehaviour> Scripts() => Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		public void SetActive(bool value)
		{
			if (destroyed || value == activeSelf)
				return;
			activeSelf = value;
			Refresh();
		}

		/// <summary>Awakes and enables the scripts now active in this tree, and disables the others.</summary>
		internal void Refresh()
		{
			foreach (var script in Scripts())
				if (script.gameObject.activeInHierarchy)
					script.Activate();
				else
					script.Deactivate();
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Activate();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() =>
			Tree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>Calls the named method, private or public, on each of this active object's scripts.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
				return;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}

		/// <summary>
		/// Names are matched whole here; Unity's GameObject.Find also reads a name containing '/'
		/// as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	/// <summary>Keeps its own position, rotation and scale: no hierarchy maths.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			gameObject.Refresh();
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour script && script.awake && gameObject.activeInHierarchy)
				{
					script.live = value;
					script.Call(value ? "OnEnable" : "OnDisable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>live: OnEnable has run and OnDisable not since.</summary>
		internal bool awake, started, live;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Find(methodName, 0).Invoke(this, null));

		internal void Activate()
		{
			if (destroyed || !gameObject.activeInHierarchy)
				return;
			if (!awake)
			{
				awake = true;
				Call("Awake", null);
			}
			if (enabled && !live && gameObject.activeInHierarchy)
			{
				live = true;
				Call("OnEnable", null);
			}
		}

		internal void Deactivate()
		{
			Host.coroutines.RemoveAll(c => c.owner == this);
			if (live)
			{
				live = false;
				Call("OnDisable", null);
			}
		}

		MethodInfo Find(string methodName, int arguments)
		{
			var key = (GetType(), methodName, arguments);
			if (methods.TryGetValue(key, out var found))
				return found;
			for (var type = GetType(); found == null && type != typeof(MonoBehaviour); type = type.BaseType)
				found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arguments);
			return methods[key] = found;
		}

		/// <summary>Calls a magic or messaged method by name; an exception in it is logged, as in Unity.</summary>
		internal void Call(string methodName, object value)
		{
			var method = Find(methodName, value == null ? 0 : 1) ?? Find(methodName, 0);
			if (method == null || destroyed)
				return;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}
}
