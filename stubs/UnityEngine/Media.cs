// Stand-in for part of Unity 4's UnityEngine, not the engine itself: camera rays, sound and
// animation components. Nothing is drawn or heard; each keeps the state the scripts read.
using System;

namespace UnityEngine
{
	/// <summary>A perspective camera of 60 degrees' field of view over a fixed screen.</summary>
	public class Camera : Behaviour
	{
		const float width = 800, height = 480;
		static readonly float tanHalfView = MathF.Tan (30 * Mathf.Deg2Rad);

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 local = new Vector3 ((position.x - width / 2) / (height / 2) * tanHalfView, (position.y - height / 2) / (height / 2) * tanHalfView, 1);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	/// <summary>Play makes that clip the one playing.</summary>
	public class Animation : Behaviour
	{
		string playing;

		public void Play (string animation) => playing = animation;
		public bool IsPlaying (string name) => playing == name;

		public void Stop (string name)
		{
			if (playing == name)
				playing = null;
		}
	}

	public class Animator : Behaviour
	{
	}
}
