/*
 * Attaches the main camera to an object for a while and plays a table-set animation on it.
 * PlayAnima first ends any run in progress. It then saves the camera's parent and local pose,
 * reparents the camera, and plays or loads the clip, adding an Animation component if there is
 * none. Update ends the run once loading is done and the clip has stopped. OnFinish puts back the
 * saved parent and pose.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 主角的镜头动画：把主相机挂到主角身上，播放动作表里配的相机动作（片段在主角的动作目录下），
/// 播完（或被 OnFinish 打断）后把相机放回原来的父节点和位置。主角每帧调用 Update。
/// </summary>
public class CameraAnimation
{
	private Transform m_CameraTrans;
	private Transform m_OldParent;
	private Vector3 m_OldLocalPos;
	private Quaternion m_OldLocalRot;
	private Animation m_Animation;
	private AnimationLoadTask m_LoadTask;
	private string m_strAnimName;
	private bool m_bPlaying = false;

	public bool IsPlaying()
	{
		return m_bPlaying;
	}

	// animaId：动作表 ID；strAnimPath：动作片段所在目录；objTrans：相机挂到的对象
	public void PlayAnima(int animaId, string strAnimPath, Transform objTrans)
	{
		FB_Animation tab = FB_AnimationProvider.Instance.GetDataById(animaId);
		Camera camera = Camera.main;
		if (tab == null || string.IsNullOrEmpty(tab.AinmName) || camera == null || objTrans == null)
		{
			return;
		}
		// The camera is restored from any earlier run before its parent and pose are saved again,
		// so the saved values stay the original ones.
		OnFinish();
		m_CameraTrans = camera.transform;
		m_OldParent = m_CameraTrans.parent;
		m_OldLocalPos = m_CameraTrans.localPosition;
		m_OldLocalRot = m_CameraTrans.localRotation;
		m_CameraTrans.parent = objTrans;

		m_Animation = camera.gameObject.GetComponent<Animation>();
		if (m_Animation == null)
		{
			m_Animation = camera.gameObject.AddComponent<Animation>();
		}
		m_strAnimName = tab.AinmName;
		m_bPlaying = true;
		if (m_Animation.GetClip(m_strAnimName) != null)
		{
			m_LoadTask = null;
			m_Animation.Play(m_strAnimName);
			return;
		}
		m_LoadTask = new AnimationLoadTask(strAnimPath + "/" + m_strAnimName, OnLoadAnimation, m_strAnimName, 0, camera.gameObject);
		GameManager.gameManager.ABManager.AddLoadTask(m_LoadTask);
	}

	private void OnLoadAnimation(AnimationClip clip, string animName, int layer, GameObject target)
	{
		// A clip that arrives after OnFinish, or one for a different name, is ignored.
		if (!m_bPlaying || m_Animation == null || animName != m_strAnimName)
		{
			return;
		}
		if (m_Animation.GetClip(animName) == null)
		{
			m_Animation.AddClip(clip, animName);
		}
		m_Animation.Play(animName);
	}

	public void Update()
	{
		if (!m_bPlaying)
		{
			return;
		}
		// While the clip is still loading, the camera stays attached even though nothing is
		// playing.
		if (m_LoadTask != null && !m_LoadTask.IsDone)
		{
			return;
		}
		if (m_Animation == null || !m_Animation.IsPlaying(m_strAnimName))
		{
			OnFinish();
		}
	}

	// 播完或打断：相机回到原处
	public void OnFinish()
	{
		if (!m_bPlaying)
		{
			return;
		}
		m_bPlaying = false;
		m_LoadTask = null;
		if (m_Animation != null)
		{
			m_Animation.Stop(m_strAnimName);
		}
		if (m_CameraTrans != null)
		{
			m_CameraTrans.parent = m_OldParent;
			m_CameraTrans.localPosition = m_OldLocalPos;
			m_CameraTrans.localRotation = m_OldLocalRot;
		}
		m_CameraTrans = null;
		m_Animation = null;
	}
}
