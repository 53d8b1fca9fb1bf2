// Stand-in for the Android native plug-in's event layer (UnionAssets.FLE, SA_Singleton): listeners by event name, dispatched synchronously.
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		internal CEvent(object data) { this.data = data; }

		public object data { get; }
	}

	public delegate void DataEventHandlerFunction(CEvent e);

	public class EventDispatcher : MonoBehaviour
	{
		readonly Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();

		public void addEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (!listeners.TryGetValue(eventName, out var list))
				listeners[eventName] = list = new List<DataEventHandlerFunction>();
			list.Add(handler);
		}

		public void removeEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (listeners.TryGetValue(eventName, out var list))
				list.Remove(handler);
		}

		public void dispatch(string eventName, object data)
		{
			if (listeners.TryGetValue(eventName, out var list))
				foreach (var handler in list.ToArray())
					handler(new CEvent(data));
		}
	}
}

public abstract class SA_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : MonoBehaviour
{
	static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}
