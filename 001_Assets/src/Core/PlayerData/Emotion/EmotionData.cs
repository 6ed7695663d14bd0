using System.Collections.Generic;

/// <summary>
/// The chat emotion classes (FB_EmotionClass) the main player has unlocked (GC_GetNewEmotion);
/// the emotion panel opens on the class unlocked last.
/// </summary>
public class EmotionData
{
	private readonly HashSet<int> m_ActiveClass = new HashSet<int>();

	/// <summary>The class unlocked last (-1: none yet).</summary>
	public int UnlockEmotionClass { get; private set; } = -1;

	public void AddEmotinoClass(int classId)
	{
		m_ActiveClass.Add(classId);
		UnlockEmotionClass = classId;
	}

	public bool IsEmotionClassActive(int classId)
	{
		return m_ActiveClass.Contains(classId);
	}
}
