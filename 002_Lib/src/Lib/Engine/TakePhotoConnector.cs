/*
 * SnapShot fires the hide event and creates a SnapShotCapture object. On a later frame, that
 * object's first Update builds a screen-sized texture and calls back with an empty raw array and
 * the texture's PNG encoding. It then fires the show event and destroys itself, so the capture
 * runs once.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 截图/存相册SDK接口。截图：先让界面换成拍照状态（Gfx_ShowTakePhotoUI false），下一帧截下屏幕（桌面上是一张空白图），
/// 回调截图、播放截图效果（Gfx_ShowTakePhotoUI true）。存相册桌面上没有：只打日志，说"不可用"。
/// </summary>
public class TakePhotoConnector
{
	public delegate void SnapShotDelegate(byte[] rawBytes, byte[] pngBytes, Texture2D vTexture);

	private static TakePhotoConnector m_Instance;

	public static TakePhotoConnector Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new TakePhotoConnector();
			}
			return m_Instance;
		}
	}

	static void LogEvent(string name, params object[] args)
	{
		Debug.Log("[TakePhotoConnector] " + name + "(" + string.Join(", ", args) + "): not available");
	}

	public void SnapShot(SnapShotDelegate delFinished)
	{
		Debug.Log("[TakePhotoConnector] SnapShot()");
		GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_ShowTakePhotoUI, false);
		new GameObject("SnapShot").AddComponent<SnapShotCapture>().m_Finished = delFinished;
	}

	class SnapShotCapture : MonoBehaviour
	{
		public SnapShotDelegate m_Finished;

		void Update()
		{
			// The texture is only created, not read from the screen, so its pixels keep a new
			// texture's defaults.
			Texture2D shot = new Texture2D(Screen.width, Screen.height);
			// m_Finished must not be null, or this throws.
			m_Finished(new byte[0], shot.EncodeToPNG(), shot);
			GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_ShowTakePhotoUI, true);
			Destroy(gameObject);
		}
	}

	public bool SaveToAlbum(byte[] pngBytes)
	{
		LogEvent("SaveToAlbum", pngBytes == null ? 0 : pngBytes.Length);
		return false;
	}
}
