// Stand-in for the Unity engine (UnityEngine core): Object with Unity's null semantics, Destroy, Instantiate, FindObjectOfType.
namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed, dying;

		public string name { get => NameOwner.objectName; set => NameOwner.objectName = value; }
		internal virtual Object NameOwner => this;

		static bool Alive(Object o) => !(o is null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => a is null || b is null ? !Alive(a) && !Alive(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object exists) => Alive(exists);

		public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.ScheduleDestroy(obj, t);
		public static Object Instantiate(Object original) => Engine.Clone(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, true, position, rotation);
		public static T FindObjectOfType<T>() where T : Object => Engine.FindOfType<T>();

		internal Object RawClone() => (Object)MemberwiseClone();
		internal virtual void ResetClone() { destroyed = dying = false; }
	}
}
