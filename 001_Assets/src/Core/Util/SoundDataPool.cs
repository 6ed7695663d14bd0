/// <summary>
/// 界面音效：按音效枚举取声音表（FB_Sounds）的id，交给 SoundManager 播放。
/// </summary>
public class SoundDataPool
{
	public int GetData(int nSoundEnum)
	{
		return nSoundEnum;
	}
}
