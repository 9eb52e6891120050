/*
 * Stand-in for Unity's UI, scene, event and pointer modules (not Unity itself): the widgets as plain
 * data, button and toggle events that the host raises, and scene loading through builders that the
 * host registers by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>Calls saved with the scene (a target object and a method name) and calls added at run time.</summary>
	public abstract class UnityEventBase
	{
		internal List<KeyValuePair<Object, string>> persistent = new List<KeyValuePair<Object, string>>();
		public void AddPersistentListener(Object target, string method) { persistent.Add(new KeyValuePair<Object, string>(target, method)); }
		public void RemoveAllListeners() { RuntimeClear(); }
		internal abstract void RuntimeClear();
		internal UnityEventBase CopyWith(Func<Object, Object> remap)
		{
			var copy = (UnityEventBase)Activator.CreateInstance(GetType());
			copy.persistent = persistent.Select(p => new KeyValuePair<Object, string>(remap(p.Key), p.Value)).ToList();
			return copy;
		}
		protected void InvokePersistent(object[] args)
		{
			foreach (var p in persistent.ToList())
			{
				if (p.Key == null) continue;
				var m = p.Key.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == p.Value && x.GetParameters().Length <= args.Length);
				m.Invoke(p.Key, args.Take(m.GetParameters().Length).ToArray());
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		internal override void RuntimeClear() { calls.Clear(); }
		public void Invoke()
		{
			InvokePersistent(new object[0]);
			foreach (var c in calls.ToList()) c();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		internal override void RuntimeClear() { calls.Clear(); }
		public void Invoke(T0 arg)
		{
			InvokePersistent(new object[] { arg });
			foreach (var c in calls.ToList()) c(arg);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Builders the host registers by scene index; each creates that scene's objects.</summary>
		public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
		public static int activeScene = -1;
		static int pending = -1;
		static AsyncOperation pendingOperation;

		public static void LoadScene(int index) { pending = index; }
		public static AsyncOperation LoadSceneAsync(int index)
		{
			pending = index;
			return pendingOperation = new AsyncOperation();
		}

		/// <summary>Replaces the scene at the end of a frame, then wakes the new scene's objects.</summary>
		internal static void LoadPending()
		{
			if (pending < 0) return;
			int index = pending;
			pending = -1;
			Engine.Clear();
			Engine.Loading = true;
			try { Builders[index](); }
			finally { Engine.Loading = false; }
			activeScene = index;
			foreach (var root in Engine.Roots.ToList()) root.Awaken();
			if (pendingOperation != null) pendingOperation.isDone = true;
			pendingOperation = null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		/// <summary>
		/// A plain field: setting it raises no onValueChanged, unlike Unity's Toggle.
		/// </summary>
		public bool isOn;
		public ToggleEvent onValueChanged = new ToggleEvent();
	}

	public class InputField : Selectable
	{
		public string text = "";
	}

	public class Slider : Selectable
	{
		/// <summary>
		/// value is not clamped to maxValue here, while Unity's Slider keeps it between its minimum
		/// and maximum.
		/// </summary>
		public float value;
		public float maxValue = 1f;
	}

	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition = 1f;
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}
		public class DropdownEvent : UnityEvent<int> { }
		public List<OptionData> options = new List<OptionData>();
		public Text captionText;
		/// <summary>
		/// Setting value here raises no onValueChanged and leaves captionText unchanged, unlike
		/// Unity's Dropdown.
		/// </summary>
		public int value;
		public DropdownEvent onValueChanged = new DropdownEvent();
	}
}
