// Stand-in for the Spine runtime (spine-csharp): holds a skeleton's colour and the animations asked for; animates nothing.
namespace Spine
{
	public class Skeleton
	{
		// `a` is internal in spine-csharp, where the game read it from the same assembly; here the game is another assembly.
		public float a = 1;
		internal float r = 1, g = 1, b = 1;

		internal Skeleton Copy() => (Skeleton)MemberwiseClone();
	}

	public class TrackEntry
	{
		internal int trackIndex;
		internal string animationName;
		internal bool loop;
	}

	public class AnimationState
	{
		internal TrackEntry last;

		public float TimeScale { get; set; } = 1;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return last = new TrackEntry { trackIndex = trackIndex, animationName = animationName, loop = loop };
		}

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}
}

namespace Spine.Unity { internal static class NamespaceMarker {} }
