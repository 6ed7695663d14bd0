/*
 * Carries a chat sound's length and channel type, which the constructor and ResetSoundInfo assign
 * together.
 */
using Shark;

public class ChatSoundInfo
{
	public float SoundLength;

	public EChannalType ChannalType;

	public ChatSoundInfo(float lLength, EChannalType type)
	{
		ResetSoundInfo(lLength, type);
	}

	/// <summary>
	/// Overwrites both fields so an existing instance can be reused.
	/// </summary>
	public void ResetSoundInfo(float lLength, EChannalType type)
	{
		SoundLength = lLength;
		ChannalType = type;
	}
}
