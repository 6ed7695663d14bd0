/// <summary>
/// Utils that read the game's state: where the main player is, the scene's music.
/// </summary>
public partial class Utils
{
	// is the main player on another server's world (cross-server play)
	public static bool IsInOtherWorld(bool isShowMsg = false, int nActivityId = 0)
	{
		return GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.IsInOtherWorld;
	}

	// 魔象崖: the challenge (102, 103) and the personal (105, 106) boss scenes
	public static bool IsInMoXiangYa(int nSceneClassId)
	{
		return nSceneClassId == 102 || nSceneClassId == 103 || nSceneClassId == 105 || nSceneClassId == 106;
	}

	public static void PlaySceneMusic(int nMusicId)
	{
		GameManager.gameManager.SoundManager.PlayBGMusic(nMusicId, 0f, 0f);
	}

	public static void StopSceneMusic()
	{
		GameManager.gameManager.SoundManager.StopBGMusic();
	}
}
