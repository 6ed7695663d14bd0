using UnityEngine;

/// <summary>
/// 截图/存相册SDK接口。桌面上没有这个SDK：每个调用只打日志，说"不可用"，截图回调不会来。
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
		LogEvent("SnapShot");
	}

	public bool SaveToAlbum(byte[] pngBytes)
	{
		LogEvent("SaveToAlbum", pngBytes == null ? 0 : pngBytes.Length);
		return false;
	}
}
