/*
 * A missing texture is reported through OnNoData, and with no target the loaded texture is
 * dropped. In both cases the callback is skipped and the task still ends done.
 */
using UnityEngine;

/// <summary>
/// 界面贴图加载任务：把 Resources 里的贴图设给 UITexture（小地图、活动背景等），设好后回调（调整尺寸等）。
/// </summary>
public class TexutrueLoadTask : LoadTask
{
	public delegate void OnTexutrueLoad();

	private UITexture m_Target;
	private OnTexutrueLoad m_delLoad;

	public TexutrueLoadTask(string path, UITexture target, OnTexutrueLoad delLoad = null)
		: base(path)
	{
		m_Target = target;
		m_delLoad = delLoad;
	}

	public override void Execute()
	{
		Texture tex = Resources.Load(m_strPath) as Texture;
		if (tex == null)
		{
			ResourceManager.OnNoData(m_strPath);
		}
		else if (m_Target != null)
		{
			m_Target.mainTexture = tex;
			if (m_delLoad != null)
			{
				m_delLoad();
			}
		}
		IsDone = true;
	}
}
