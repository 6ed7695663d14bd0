// Stand-in for UnityEngine.ParticleSystem: knows whether it plays; no particles.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			isPlaying = true;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.isPlaying = true;
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			isPlaying = false;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.isPlaying = false;
		}
		/// <summary>
		/// A paused system reads as stopped here, unlike Unity, where isStopped stays false while
		/// paused.
		/// </summary>
		public void Pause() { isPlaying = false; }
		public void Clear() { }
		public void Simulate(float t) { }
	}
}
