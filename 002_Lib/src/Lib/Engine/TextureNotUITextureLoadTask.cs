/*
 * The owner serves only as a liveness check and is not passed to the callback.
 */
using UnityEngine;

/// <summary>
/// 非界面贴图的加载任务（捏脸的眉毛、纹身、唇妆贴到模型材质上）：读出贴图后交给回调，
/// 发起的物体已经销毁时不回调。
/// </summary>
public class TextureNotUITextureLoadTask : LoadTask
{
	public delegate void OnTextureLoadDelegate(Texture tex, object param1, object param2, object param3);

	private OnTextureLoadDelegate m_delFinish;
	private GameObject m_Owner;
	private object m_Param1;
	private object m_Param2;
	private object m_Param3;

	public TextureNotUITextureLoadTask(string path, OnTextureLoadDelegate delFinish, GameObject owner, object param1 = null, object param2 = null, object param3 = null)
		: base(path)
	{
		m_delFinish = delFinish;
		m_Owner = owner;
		m_Param1 = param1;
		m_Param2 = param2;
		m_Param3 = param3;
	}

	public override void Execute()
	{
		// Set first, so every exit path leaves the task done.
		IsDone = true;
		// Unity's null check also treats a destroyed owner as null, so in that case the texture is
		// not loaded at all.
		if (m_Owner == null)
		{
			return;
		}
		Texture tex = Resources.Load(m_strPath) as Texture;
		if (tex == null)
		{
			ResourceManager.OnNoData(m_strPath);
			return;
		}
		if (m_delFinish != null)
		{
			m_delFinish(tex, m_Param1, m_Param2, m_Param3);
		}
	}
}
