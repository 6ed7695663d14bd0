/// <summary>
/// 界面音效：按音效枚举取声音表（FB_Sounds）的id，交给 SoundManager 播放。
/// 音效枚举的值就是声音表的id（树里别处把 ESoundType 等枚举值直接交给 PlaySoundEffect），故原样返回。
/// </summary>
public class SoundDataPool
{
	public int GetData(int nSoundEnum)
	{
		return nSoundEnum;
	}
}
