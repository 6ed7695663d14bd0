/*
 * Plays the big-skill banner when the play event arrives with a skill table id, and takes it down
 * when the close event arrives or its coroutine ends. ActiceEffect looks up the skill row and
 * names each child sprite of the skill-name node. It then starts one of two coroutines: the normal
 * one, timed by the close-up shot row, or the blood one, which holds for a fixed time.
 * m_bCoroutine, m_bSkillIcon and m_CurCoroutine record what is running, so CloseEffect can stop
 * it. For the normal banner, CloseEffect also restores what that coroutine would have restored at
 * its end.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class BigSkillEffectLogic:ComponentBase
{

	public GameObject m_SkillNames;					// 技能名字
	public GameObject m_SkillBg1;						// 光
	public GameObject m_SkillBg2;						// 光
	/// <summary>
	/// Seconds the normal banner stays up after the flash. ActiceEffect sets it from the close-up
	/// shot row's Time, which is in milliseconds, so 1500 becomes 1.5.
	/// </summary>
	private float m_CloseUpShotTime;
	public GameObject m_EffectRoot;					// 特效的父节点
	public GameObject m_NewEffect;						// 特效资源
	public Animation m_anim;							// 动画
	public AnimationClip m_clip;
	/// <summary>
	/// Empty node created once in Awake; the effect instance is attached through it and hidden
	/// through it when the banner ends.
	/// </summary>
	private GameObject itemRoot01 = null;
	/// <summary>
	/// True while a banner coroutine should be running; cleared at the end of either coroutine or
	/// by CloseEffect, which only stops the coroutine when this is set.
	/// </summary>
	private bool m_bCoroutine = false;
	/// <summary>
	/// True for the normal banner, false for the blood banner; tells CloseEffect whether it must
	/// also clear the show flag and fire the show-time event.
	/// </summary>
	private bool m_bSkillIcon = false;
	private IEnumerator m_CurCoroutine = null;

	public override void Awake()
	{
		// Must run first, since the SetActive calls below use the fields it fills.
		InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_SkillNames.SetActive(false);
		m_SkillBg1.SetActive(false);
		m_SkillBg2.SetActive(false);
		// Parented under the base UI root so the banner sits at its origin at unit scale.
		gameObject.transform.SetParent(UIManager.Instance().BaseUIRoot);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;

		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PlayBigSkillEffect,ActiceEffect);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBigSkilEffect,CloseEffect);
	}

	void InitAttr()
	{
		// Slot order is fixed: 0 skill names, 1 and 2 lights, 3 effect parent, 4 effect resource.
		List<GameObject> itemList = GetAttrList().m_lstGameObj;
		m_SkillNames = itemList[0];
		m_SkillBg1 = itemList[1];
		m_SkillBg2 = itemList[2];
		m_EffectRoot = itemList[3];
		m_NewEffect = itemList[4];
		m_anim = gameObject.GetComponent<Animation>();
	}

	public override void OnDestroy()
	{
		// Removes the same handlers Awake added, so events fired after destruction do not reach
		// this component.
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PlayBigSkillEffect, ActiceEffect);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBigSkilEffect, CloseEffect);
	}


	public void ActiceEffect(int vSkillTabId)
	{
		// Position is reset here because CloseEffect and the blood coroutine move the banner 280
		// units left; without the reset, each play would start further left.
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		// Both flags are set before the table lookups, so they stay set even when a missing row
		// makes the method return early.
		m_bCoroutine = true;
		m_bSkillIcon = true;
		FB_SkillEx tab = FB_SkillExProvider.Instance.GetDataById(vSkillTabId);
		if (tab == null)
			return;

		Transform trans = m_SkillNames.transform;
		// Child sprites are named by the texture prefix plus a 1-based index: with prefix X and
		// three children they become X1, X2 and X3.
		for (int i = 1; i <= trans.childCount; i++)
		{
			trans.GetChild(i - 1).GetComponent<UISprite>().spriteName = tab.BigSkillTex + i;
		}
		FB_Animation animation = FB_AnimationProvider.Instance.GetDataById(tab.SatrtMotionId);
		if (animation == null)
			return;

		// Blood skills skip the close-up shot lookup and the UI hiding; their coroutine uses a
		// fixed hold instead.
		if (tab.IsBlood)// 血脉大招特殊处理
		{
			m_bSkillIcon = false;
			m_CurCoroutine = ShowBloodSkillIcon();
			AddAndProcessCoroutine(m_CurCoroutine);
			return;
		}
		FB_CloseUpShot closeUpShot = FB_CloseUpShotProvider.Instance.GetDataById(animation.CloseUpShot);
		if (closeUpShot == null)
			return;

		m_CloseUpShotTime = closeUpShot.Time / 1000f;
		m_CurCoroutine = ShowSkillIcon();
		AddAndProcessCoroutine(m_CurCoroutine);

		// When the camera-animation setting is zero or below, the UI named by the animation's hide
		// row is closed for the close-up.
		if (GfxPlayerPrefsData.BigSkillCamAnim <= 0)
		{
			FB_UISpecialHide gfx_uispecialhide = FB_UISpecialHideProvider.Instance.GetDataById(animation.UISpecialHideId);
			UISpecialHideManager.Instacne.CloseUI(gfx_uispecialhide);
		}
	}

	private IEnumerator ShowSkillIcon()
	{
		// Records the start time and raises the show flag, which is cleared at the end of this
		// coroutine or by CloseEffect.
		GameManager.gameManager.PlayerDataPool.BigSkillTime = Time.time;
		GameManager.gameManager.PlayerDataPool.IsBigSkillShow = true;
		if (GfxPlayerPrefsData.BigSkillCamAnim <= 0)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_BigSkillShowTime, false);
		}
		// ChangeJobId / 10 picks the job group, so 23 gives group 2. Groups 1 to 4 wait 0.6 s; any
		// other value shows the banner at once.
		switch (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10)
		{
			case 1:
				yield return new WaitForSeconds(0.6f);
				break;
			case 2:
				yield return new WaitForSeconds(0.6F);
				break;
			case 3:
				yield return new WaitForSeconds(0.6F);
				break;
			case 4:
				yield return new WaitForSeconds(0.6F);
				break;
		}

		NGUITools.GetChild(m_EffectRoot, itemRoot01, m_NewEffect);
		m_SkillNames.SetActive(true);

		m_SkillBg1.SetActive(true);
		m_SkillBg2.SetActive(true);
		// Bg2 is hidden right after the animation starts and shown again 0.1 s later, which makes
		// a short blink.
		m_anim.Play();
		m_SkillBg2.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		m_SkillBg2.SetActive(true);
		yield return new WaitForSeconds(m_CloseUpShotTime);
		GameManager.gameManager.PlayerDataPool.IsBigSkillShow = false;
		if (GfxPlayerPrefsData.BigSkillCamAnim <= 0)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_BigSkillShowTime, true);
		}
		m_bCoroutine = false;
		m_SkillNames.SetActive(false);
		m_SkillBg1.SetActive(false);
		m_SkillBg2.SetActive(false);

		NGUITools.HideChildren(m_EffectRoot, itemRoot01);
	}

	//血脉大招(之前的血脉爆发)处理
	private IEnumerator ShowBloodSkillIcon()
	{
		// Same grouping as ShowSkillIcon, except that group 1 waits only 0.3 s.
		switch (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10)
		{
			case 1:
				yield return new WaitForSeconds(0.3f);
				break;
			case 2:
				yield return new WaitForSeconds(0.6F);
				break;
			case 3:
				yield return new WaitForSeconds(0.6F);
				break;
			case 4:
				yield return new WaitForSeconds(0.6F);
				break;
		}
		NGUITools.GetChild(m_EffectRoot, itemRoot01, m_NewEffect);

		m_SkillNames.SetActive(true);
		m_SkillBg1.SetActive(true);
		m_SkillBg2.SetActive(true);
		m_anim.Play();
		m_SkillBg2.SetActive(false);
		yield return new WaitForSeconds(0.1F);
		m_SkillBg2.SetActive(true);

		//直接写死4s钟
		yield return new WaitForSeconds(4.0f);
		m_bCoroutine = false;
		// Moves the banner 280 left; the reset at the start of the next ActiceEffect puts it back.
		gameObject.transform.localPosition -= new Vector3(280, 0, 0);

		m_SkillNames.SetActive(false);
		m_SkillBg1.SetActive(false);
		m_SkillBg2.SetActive(false);

		NGUITools.HideChildren(m_EffectRoot, itemRoot01);

	}

	private void CloseEffect()
	{
		// Only a banner still in progress is stopped; the hide steps below run in either case.
		if (m_bCoroutine && m_CurCoroutine != null)
		{
			// Only the normal banner raised the show flag and sent the show-time event, so only it
			// needs those undone here.
			if (m_bSkillIcon)
			{
				RemoveCoroutine(m_CurCoroutine);
				GameManager.gameManager.PlayerDataPool.IsBigSkillShow = false;
				if (GfxPlayerPrefsData.BigSkillCamAnim <= 0)
				{
					CEventManager.Instance.FireEvent<bool>(EEventType.Event_BigSkillShowTime, true);
				}
			}
			else
			{
				RemoveCoroutine(m_CurCoroutine);
			}
			m_bCoroutine = false;
		}
		
		// The left shift happens on every close, even when nothing was playing.
		gameObject.transform.localPosition -= new Vector3(280,0,0);

		m_SkillNames.SetActive(false);
		m_SkillBg1.SetActive(false);
		m_SkillBg2.SetActive(false);

		NGUITools.HideChildren(m_EffectRoot, itemRoot01);
	}
}
