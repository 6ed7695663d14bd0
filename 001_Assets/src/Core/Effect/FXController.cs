using UnityEngine;

/// <summary>
/// Sits on the root of an effect prefab ("FXController" objects): the effect logic finds a playing effect by it, and
/// a UI that leaves while the effect keeps playing silences the effect's sounds (DestroySoundOfFx).
/// </summary>
public class FXController : MonoBehaviour
{
	public int EffectId = -1;

	// stops and removes every sound source of the effect; the visual part plays on
	public void DestroySoundOfFx()
	{
		AudioSource[] sources = GetComponentsInChildren<AudioSource>(true);
		for (int i = 0; i < sources.Length; i++)
		{
			if (sources[i] == null)
			{
				continue;
			}
			sources[i].Stop();
			Destroy(sources[i]);
		}
	}
}
