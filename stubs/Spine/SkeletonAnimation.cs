// Stand-in for spine-unity 2.x (global SkeletonRenderer, SkeletonAnimation, SkeletonDataAsset, SetColor): holds the animation name, loop, time scale, data asset and colour; draws nothing.
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject {}

public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public Spine.Skeleton skeleton = new Spine.Skeleton();

	public virtual void Reset()
	{
		skeleton = new Spine.Skeleton();
	}
}

public class SkeletonAnimation : SkeletonRenderer
{
	public bool loop;
	public float timeScale = 1;
	public Spine.AnimationState state = new Spine.AnimationState();

	public string AnimationName { get; set; }

	public override void Reset()
	{
		base.Reset();
		state = new Spine.AnimationState();
	}

	// A clone made by Instantiate shares its original's skeleton and state until it wakes up here.
	void Awake()
	{
		skeleton = skeleton.Copy();
		state = state.Copy();
	}
}

public static class SkeletonExtensions
{
	public static void SetColor(this Spine.Skeleton skeleton, Color color)
	{
		skeleton.r = color.r;
		skeleton.g = color.g;
		skeleton.b = color.b;
		skeleton.a = color.a;
	}
}
