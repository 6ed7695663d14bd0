using System.Collections.Generic;
using Shark;

/// <summary>
/// The game's sounds: effects by sound id, background music, on/off switches and volumes.
/// Nothing is heard here: it keeps the settings, the background music that is on and the effects started and not stopped.
/// </summary>
public class SoundManager
{
	public bool EnableBGM = true;
	public bool EnableSFX = true;

	private float m_BGMVolume = 1f;
	private float m_SFXVolume = 1f;
	private bool m_BGMPaused;
	private bool m_SFXPaused;
	private int m_CurBGMusicId = -1;

	// sound id -> times started and not stopped
	private readonly Dictionary<int, int> m_PlayingEffects = new Dictionary<int, int>();

	public void PlaySoundEffect(int nSoundId, float fVolume = 1f)
	{
		if (!EnableSFX || m_SFXPaused || nSoundId < 0)
		{
			return;
		}
		int count;
		m_PlayingEffects.TryGetValue(nSoundId, out count);
		m_PlayingEffects[nSoundId] = count + 1;
	}

	public void PlayGuideSound(int nSoundId)
	{
		PlaySoundEffect(nSoundId);
	}

	public void PlayerNpcSound(int nSoundId)
	{
		PlaySoundEffect(nSoundId);
	}

	public void StopSoundEffect(int nSoundId)
	{
		m_PlayingEffects.Remove(nSoundId);
	}

	public void StopAllSoundEffect()
	{
		m_PlayingEffects.Clear();
	}

	// effects of that sound file still playing
	public int GetPlaySoundCount(string strSoundPath)
	{
		int count = 0;
		foreach (KeyValuePair<int, int> pair in m_PlayingEffects)
		{
			FB_Sounds data = FB_SoundsProvider.Instance.GetDataById(pair.Key);
			if (data != null && data.FullPathName == strSoundPath)
			{
				count += pair.Value;
			}
		}
		return count;
	}

	public void SoundEffectPause()
	{
		m_SFXPaused = true;
	}

	public void SoundEffectGosOn()
	{
		m_SFXPaused = false;
	}

	// the callers look at EnableBGM themselves (the settings turn it on after starting the music)
	public void PlayBGMusic(int nMusicId, float fFadeOutTime, float fFadeInTime)
	{
		m_CurBGMusicId = nMusicId;
	}

	public void StopBGMusic()
	{
		m_CurBGMusicId = -1;
	}

	public void BGMPause()
	{
		m_BGMPaused = true;
	}

	public void BGMGoesOn()
	{
		m_BGMPaused = false;
	}

	public void UnLoadBGMCache()
	{
		m_CurBGMusicId = -1;
	}

	public void OnChangeVolume_SFX(float fVolume)
	{
		m_SFXVolume = fVolume;
	}

	public void OnChaneVolume_BGM(float fVolume)
	{
		m_BGMVolume = fVolume;
	}
}
