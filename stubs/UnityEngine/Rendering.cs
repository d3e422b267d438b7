// Stand-in for Unity (not here): materials, renderers, animation and the camera, holding what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Component
	{
		public WrapMode wrapMode;
		// The clip last played or faded to.
		public string playing;
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// A clip's state; the scene sets its length.
		public AnimationState this[string name]
		{
			get
			{
				// A missing clip gets a new state here. Unity's indexer gives null instead.
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { playing = animation; }
	}

	public class Animator : Component
	{
		public bool applyRootMotion;

		public void Play(string stateName) { }
	}
}
