/*
 * Plays table-driven animations on a model's Animation component. InitState resets the state and
 * looks for the Animation on the model, then on its children. Play marks the table id as current
 * and either plays the clip directly or queues a load, whose callback adds the clip and plays it.
 * The owner calls AnimationUpdate every frame; it fires AnimationFinished once, after no loads
 * remain and nothing is playing. EnterNextAnima chains to the row's NextAnimId.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

namespace Games.Animation_Modle
{
	/// <summary>
	/// 模型的动作逻辑：按动作表 ID 播放模型上的动作，动作片段不在模型上时从 AnimResFilePath 下加载；
	/// 拥有者每帧调用 AnimationUpdate，当前动作播完时回调 AnimationFinished。
	/// </summary>
	public partial class AnimationLogic : ComponentBase
	{
		public delegate void AnimationFinishedDelegate(int nAnimId);

		// 动作播完的回调，参数为播完的动作 ID
		public AnimationFinishedDelegate AnimationFinished;

		public int CharModelId = -1;
		// 模型动作片段所在的目录
		public string AnimResFilePath;

		private Animation m_Animation;
		public Animation Animation
		{
			get { return m_Animation; }
		}

		private int m_nCurAnimId = -1;
		public int CurAnimId
		{
			get { return m_nCurAnimId; }
		}

		// 当前动作的结束已经通知过
		private bool m_bFinishNotified = true;

		private List<AnimationLoadTask> m_lstLoading = new List<AnimationLoadTask>();
		// 还在加载的动作片段数
		public int LoadingCount
		{
			get
			{
				// Finished tasks are removed each time the count is read, so the count covers only
				// loads still pending.
				m_lstLoading.RemoveAll(task => task.IsDone);
				return m_lstLoading.Count;
			}
		}

		// objModel：带 Animation 的模型；delFinish：动作播完的回调；bPlayDefault：马上播默认动作
		public void InitState(GameObject objModel, AnimationFinishedDelegate delFinish = null, bool bPlayDefault = false)
		{
			m_Animation = null;
			m_nCurAnimId = -1;
			m_bFinishNotified = true;
			m_lstLoading.Clear();
			// A null callback keeps the one set before instead of clearing it.
			if (delFinish != null)
			{
				AnimationFinished = delFinish;
			}
			if (objModel != null)
			{
				m_Animation = objModel.GetComponent<Animation>();
				if (m_Animation == null)
				{
					m_Animation = objModel.GetComponentInChildren<Animation>();
				}
			}
			if (bPlayDefault)
			{
				Play();
			}
		}

		// bRestart：同一动作正在播时是否从头再播
		public void Play(int nAnimId = 0, bool bRestart = true)
		{
			FB_Animation tab = FB_AnimationProvider.Instance.GetDataById(nAnimId);
			if (tab == null || string.IsNullOrEmpty(tab.AinmName))
			{
				return;
			}
			// With bRestart false, a request for the id that is already playing is ignored; with
			// bRestart true, the same id starts over.
			if (!bRestart && nAnimId == m_nCurAnimId && m_Animation != null && m_Animation.IsPlaying(tab.AinmName))
			{
				return;
			}
			// The id is stored before the null-Animation check, so CurAnimId changes even when
			// nothing can play; AnimationUpdate then stays silent because m_Animation is null.
			m_nCurAnimId = nAnimId;
			m_bFinishNotified = false;
			if (m_Animation == null)
			{
				return;
			}
			if (m_Animation.GetClip(tab.AinmName) != null)
			{
				m_Animation.Play(tab.AinmName);
				return;
			}
			AnimationLoadTask task = new AnimationLoadTask(AnimResFilePath + "/" + tab.AinmName, OnLoadAnimation, tab.AinmName, 0, m_Animation.gameObject);
			m_lstLoading.Add(task);
			GameManager.gameManager.ABManager.AddLoadTask(task);
		}

		private void OnLoadAnimation(AnimationClip clip, string animName, int layer, GameObject target)
		{
			if (m_Animation == null || target != m_Animation.gameObject)
			{
				return;
			}
			if (m_Animation.GetClip(animName) == null)
			{
				m_Animation.AddClip(clip, animName);
			}
			// A clip that arrives after a later Play is still added, but it only plays if it still
			// matches the current id.
			FB_Animation tab = FB_AnimationProvider.Instance.GetDataById(m_nCurAnimId);
			if (tab != null && tab.AinmName == animName)
			{
				m_Animation.Play(animName);
			}
		}

		public void StopAnimation(int nAnimId)
		{
			FB_Animation tab = FB_AnimationProvider.Instance.GetDataById(nAnimId);
			if (tab == null || m_Animation == null)
			{
				return;
			}
			m_Animation.Stop(tab.AinmName);
		}

		// 动作播完后进入表里配的下一个动作
		public void EnterNextAnima(int nAnimId)
		{
			FB_Animation tab = FB_AnimationProvider.Instance.GetDataById(nAnimId);
			// A negative NextAnimId ends the chain.
			if (tab == null || tab.NextAnimId < 0)
			{
				return;
			}
			Play(tab.NextAnimId);
		}

		// 拥有者每帧调用：当前动作播完（片段已加载、不在播）时通知一次
		public void AnimationUpdate()
		{
			if (m_bFinishNotified || m_nCurAnimId < 0 || m_Animation == null)
			{
				return;
			}
			if (LoadingCount > 0 || m_Animation.isPlaying)
			{
				return;
			}
			m_bFinishNotified = true;
			if (AnimationFinished != null)
			{
				AnimationFinished(m_nCurAnimId);
			}
		}
	}
}
