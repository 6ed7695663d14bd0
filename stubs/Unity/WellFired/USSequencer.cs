// Stand-in for WellFired uSequencer's USSequencer: a cut-scene sequence that knows whether it plays (nothing is animated).
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		public bool IsPlaying { get; private set; }

		public void Play() { IsPlaying = true; }
		public void Stop() { IsPlaying = false; }
		public void Pause() { IsPlaying = false; }
	}
}
