// Stand-in for the GameSparks SDK core (GameSparks.Core): data holders, typed requests and responses; Send asks the local store (Server.cs) and answers at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameSparks.Core
{
	public static class GS
	{
		/// <summary>
		/// Always true in this stub; in the GameSparks SDK it becomes true only once the connection
		/// is up.
		/// </summary>
		public static bool Available => true;
	}

	public class GSData
	{
		internal readonly Dictionary<string, object> data = new Dictionary<string, object>();

		object Get(string name) => data.TryGetValue(name, out var v) ? v : null;

		public bool? GetBoolean(string name) => Get(name) != null ? Convert.ToBoolean(Get(name)) : (bool?)null;

		public int? GetInt(string name) => Get(name) != null ? Convert.ToInt32(Get(name)) : (int?)null;

		public long? GetLong(string name) => Get(name) != null ? Convert.ToInt64(Get(name)) : (long?)null;

		public string GetString(string name) => Get(name)?.ToString();

		public GSData GetGSData(string name) => Get(name) as GSData;

		public List<string> GetStringList(string name) => (Get(name) as System.Collections.IEnumerable)?.Cast<object>().Select(v => v.ToString()).ToList();

		public List<int> GetIntList(string name) => (Get(name) as System.Collections.IEnumerable)?.Cast<object>().Select(Convert.ToInt32).ToList();

		public List<GSData> GetGSDataList(string name) => (Get(name) as System.Collections.IEnumerable)?.Cast<GSData>().ToList();
	}

	public class GSRequestData : GSData
	{
		public void Add(string paramName, object value) { data[paramName] = value; }

		public GSRequestData AddStringList(string paramName, List<string> child)
		{
			data[paramName] = child;
			return this;
		}
	}

	public abstract class GSTypedResponse
	{
		public bool HasErrors { get; internal set; }
		public GSData ScriptData { get; internal set; } = new GSData();
	}

	public abstract class GSTypedRequest<IN, OUT> where IN : GSTypedRequest<IN, OUT> where OUT : GSTypedResponse
	{
		internal readonly GSRequestData attributes = new GSRequestData();

		// The one place that answers a request: the local store fills the response, at once.
		public void Send(Action<OUT> callback)
		{
			// The GameSparks SDK sends over the network and calls back later, so code after Send
			// runs first there; here the callback runs before Send returns.
			OUT response = Activator.CreateInstance<OUT>();
			GameSparks.Server.Answer(GetType().Name, attributes, response);
			if (callback != null)
				callback(response);
		}
	}

	public class GSEnumerable<T>
	{
		internal readonly List<T> items = new List<T>();

		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
	}
}
