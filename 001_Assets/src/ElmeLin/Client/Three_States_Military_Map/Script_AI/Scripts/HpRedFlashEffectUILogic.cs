/*
 * Shows full-screen UI overlays for the main player: a red flash at low HP, a poison overlay in
 * one scene class, blood-awaken and diamond overlays, snow and camera overlays, and one-shot
 * flower and red-bag effects. Awake reads references from an AttributeList in a fixed order,
 * creates the lasting effect children under the effect root, subscribes to events and creates a
 * frame timer. Most event handlers only set flags or toggle objects. UpdateEffect then matches the
 * HP and poison overlays to those flags every frame. The red-bag effect starts a coroutine that
 * opens a tip UI after a delay unless it is stopped first.
 */
using System;
using System.Collections;
using UnityEngine;
using Shark;

public class HpRedFlashEffectUILogic : ComponentBase
{
	private GameObject m_EffectRoot = null;
	private GameObject m_HpEffectObj = null;
    private GameObject m_BloodActivePrefab = null;
    private GameObject m_DiamondPrefab = null;

    [HideInInspector]
	public int m_HpPercent = 0;
	/// <summary>
	/// Written by OnHpChanged and read by UpdateEffect every frame, so HP events never toggle the
	/// flash object directly.
	/// </summary>
	bool IsShow = false;

	GameObject m_HpEffect = null;
    GameObject m_BloodActiveEffect = null;
    GameObject m_ChiJiEffect = null;
	GameObject m_ChiJiEffectObj_01 = null;
	GameObject m_ChiJiEffectObj_02 = null;
    GameObject m_DiamondEffect = null;

    //MissionEffect
    private GameObject m_MissionEffectRoot = null;
    private GameObject m_snowEffectObj = null;
    private GameObject m_snowEffect = null;
	
	private GameObject m_destinyCopySceneCameraEffectObj = null;
	private GameObject m_destinyCopySceneCameraEffect = null;
	
	#region adaptive
	double StandardScale = 2.0f;
	/// <summary>
	/// Passed by ref to Utils.CheckScreenChange from Update.
	/// </summary>
	private int m_CurScreenHeight = -1;
	private int m_CurScreenWidth = -1;
	#endregion
	
	/// <summary>
	/// Set by PlayAcRedBagEffect and cleared by StopAcRedBagEffect or the tip callback; the delayed
	/// coroutine only opens the tip while it is still true.
	/// </summary>
	private bool m_IsPlayAcRedBagEffet = false;
	private Coroutine m_CorEffectDone = null;
    /// <summary>
    /// Public switch; while it is false, Update stops rescaling the roots on screen changes.
    /// </summary>
    public bool bFirst_Anchor = true;
	
	private void InitInspector()
	{
		StandardScale = 2.0f;
		// Ten entries are read by position, so the list on the prefab must keep exactly this
		// order; a shorter list throws here.
		var del = transform.GetComponent<AttributeList>().m_lstGameObj;
		int index = 0;
		m_EffectRoot = del[index++];
		m_HpEffectObj = del[index++];
        m_BloodActivePrefab = del[index++];
		// Used directly as the poison overlay and as the parent of the two copies made in Awake,
		// rather than being instantiated.
		m_ChiJiEffect = del[index++];
		m_ChiJiEffectObj_01 = del[index++];
		m_ChiJiEffectObj_02 = del[index++];
        m_DiamondPrefab = del[index++];
        m_MissionEffectRoot = del[index++];
        m_snowEffectObj = del[index++];
		m_destinyCopySceneCameraEffectObj = del[index++];
	}
	
	public override void Awake()
	{
        bFirst_Anchor = true;
		InitInspector();
		// The HP, snow and camera effects are created once here and start hidden; blood and
		// diamond effects are created only when first shown.
		m_HpEffect = NGUITools.AddChild(m_EffectRoot, m_HpEffectObj);
		m_HpEffect.SetActive(false);
        m_snowEffect = NGUITools.AddChild(m_EffectRoot, m_snowEffectObj);
        m_snowEffect.SetActive(false);
		
		
		#region 叠加虚拟摄像机感叹号
		m_destinyCopySceneCameraEffect = NGUITools.AddChild(m_EffectRoot, m_destinyCopySceneCameraEffectObj);
		m_destinyCopySceneCameraEffect.SetActive(false);
		#endregion
		
		var go1 = NGUITools.AddChild(m_ChiJiEffect, m_ChiJiEffectObj_01);
		go1.name = "1";
		var go2 = NGUITools.AddChild(m_ChiJiEffect, m_ChiJiEffectObj_02);
		go2.name = "2";
		// Called directly so the subscriptions, the default threshold and the root scale are in
		// place before the frame timer is created.
		OnEnable();
		Start();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}
	
	void Start ()
	{
		if (m_HpPercent == 0)
		{
			m_HpPercent = 20;
		}
		IsShow = false;
        AdaptationEffect();
	}
	
	public override void Update()
	{
		if (bFirst_Anchor)
		{
			// Rescales the roots only when the cached size differs; UpdateEffect still runs every
			// frame.
			if (Utils.CheckScreenChange(ref m_CurScreenHeight, ref m_CurScreenWidth))
			{
				AdaptationEffect();
			}
		}
        UpdateEffect();
	}

    public override void OnEnable()
    {
        // Each event registered here is also passed to AddResidentEventList below, so a new event
        // needs both calls.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerHp, new Action(OnHpChanged));
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseHpEffect, new Action(CloseHpEffect));
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowHpEffect, new Action(ShowHpEffect));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BloodActive, new Action<bool>(PlayBloodAwakenEffect));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowDiamondEffect, new Action<bool>(PlayDiamondEffect));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_PlaySnowEffectInBingPoYuan, new Action<bool>(CheckSnowEffectOnChangeScene));
		
		// 暴君副本要求实现
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_PlayDestinyCopySceneCameraEffect, new Action<bool>(CheckDestinyCameraEffectOnEvent));

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PlayFlowerEffect, new Action<int>(PlayFlowerEffect));

        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAcRedBagEffect, new Action(PlayAcRedBagEffect));
        CEventManager.Instance.RegisterEvent(EEventType.Event_StopAcRedBagEffect, new Action(StopAcRedBagEffect));

        CEventManager.Instance.AddResidentEventList(EEventType.Event_UpdateMainPlayerHp);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_CloseHpEffect);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_ShowHpEffect);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_BloodActive);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_ShowDiamondEffect);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_PlaySnowEffectInBingPoYuan);
		CEventManager.Instance.AddResidentEventList(EEventType.Event_PlayDestinyCopySceneCameraEffect);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_PlayFlowerEffect);

        CEventManager.Instance.AddResidentEventList(EEventType.Event_ShowAcRedBagEffect);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_StopAcRedBagEffect);
    }
	
	void AdaptationEffect()
	{
		Vector3 tmp = Utils.GetAdapterScale();
		m_EffectRoot.transform.localScale = tmp;
        m_MissionEffectRoot.transform.localScale = tmp;
	}
	
	void OnHpChanged()
	{
		// Returns before IsShow is reset, so a stale flag can remain while hidden; ShowHpEffect
		// recomputes it after reactivating the root.
		if (!m_EffectRoot.activeSelf)
		{
			return;
		}
        long nCurHp = GameManager.gameManager.PlayerDataPool.AttrData.CurHp;
        long nMaxHp = GameManager.gameManager.PlayerDataPool.AttrData.MaxHP;
		// Cleared before the early returns, so a non-positive max HP or an open world map hides
		// the flash.
		IsShow = false;
		if (nMaxHp <= 0)
		{
			return;
		}
		
		if (UIManager.GetUIByUIInfo(EUIPrefabID.WorldMap) != null)
		{
			return;
		}

        // Example: 3 of 1000 HP gives 0.003, raised to 0.01, which rounds to 1 and is at most 20,
        // so the flash shows. 250 of 1000 gives 25, so it hides. Zero HP fails the > 0 test and
        // also hides.
        float hpPercent = (float)nCurHp / nMaxHp;
        if (hpPercent > 0f && hpPercent < 0.01)
        {
            hpPercent = 0.01f;
        }
        if (Convert.ToInt32(hpPercent * 100) <= m_HpPercent && hpPercent > 0.0f)
		{
			IsShow = true;
		}
		else
		{
			IsShow = false;
		}
	}
	
    void UpdateEffect()
    {
        // While loading or with no main player, only the poison overlay is hidden; the HP flash
        // keeps its last state.
        if (LoadingWindow.IsLoading || Singleton<ObjManager>.Instance.MainPlayer == null)
        {
            if (m_ChiJiEffect.activeSelf)
            {
                m_ChiJiEffect.SetActive(false);
            }
            return;
        }
        if(IsShow)
        {
            if (!m_HpEffect.activeSelf)
            {
                m_HpEffect.SetActive(true);
            }
        }
        else
        {
            if (m_HpEffect.activeSelf)
            {
                m_HpEffect.SetActive(false);
            }
        }

        // Forces the poison flag off outside SCENE_BALLDREAM, so a flag left over from that scene
        // cannot show the overlay anywhere else.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId != (int)SceneClassTypeEnum.SCENE_BALLDREAM)
        {
            GameManager.gameManager.PlayerDataPool.IsChiJiZhongDu = false;
        }
        if (GameManager.gameManager.PlayerDataPool.IsChiJiZhongDu)
        {
            if (!m_ChiJiEffect.activeSelf)
            {
                m_ChiJiEffect.SetActive(true);
            }
        }
        else
        {
            if (m_ChiJiEffect.activeSelf)
            {
                m_ChiJiEffect.SetActive(false);
            }
        }
    }

	
	void CloseHpEffect()
	{
		// Hides the root and so every effect created under it; OnHpChanged ignores HP updates
		// until ShowHpEffect runs.
		m_EffectRoot.SetActive(false);
	}
	
	void ShowHpEffect()
	{
		m_EffectRoot.SetActive(true);
		// Recomputes all three root effects from current player data, because their events may
		// have fired while the root was hidden.
		OnHpChanged();
        PlayBloodAwakenEffect();
        PlayDiamondEffect();
	}

    void PlayBloodAwakenEffect()
    {
        bool bActive = false;
        // The overlay is active only when a main player exists and its BloodAwakenId is positive.
        if (Singleton<ObjManager>.Instance.MainPlayer != null && Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
        {
            bActive = true;
        }
        PlayBloodAwakenEffect(bActive);
    }

	void PlayBloodAwakenEffect(bool bActive)
	{
		// The child is created the first time the effect is activated; turning it off before then
		// does nothing.
		if (bActive)
		{
			if (m_BloodActiveEffect == null)
			{
                m_BloodActiveEffect = NGUITools.AddChild(m_EffectRoot, m_BloodActivePrefab);
			}
            m_BloodActiveEffect.SetActive(true);
        }
		else
		{
			if (m_BloodActiveEffect != null)
			{
                m_BloodActiveEffect.SetActive(false);
            }
        }
    }

    void PlayDiamondEffect()
    {
        bool bActive = false;
        // The overlay is active only when DimensionId is positive.
        if (GameManager.gameManager.PlayerDataPool.DimensionId > 0)
        {
            bActive = true;
        }
        PlayDiamondEffect(bActive);
    }

    void PlayDiamondEffect(bool bActive)
    {
        if (bActive)
        {
            if (m_DiamondEffect == null)
            {
                m_DiamondEffect = NGUITools.AddChild(m_EffectRoot, m_DiamondPrefab);
            }
            m_DiamondEffect.SetActive(true);
        }
        else
        {
            if (m_DiamondEffect != null)
            {
                m_DiamondEffect.SetActive(false);
            }
        }
    }

    void CheckSnowEffectOnChangeScene(bool isShow)
    {
        // The snow and camera effects follow the event argument directly, with no check of the
        // root or of player state.
        m_snowEffect.SetActive(isShow);
    }

	void CheckDestinyCameraEffectOnEvent(bool isShow)
	{
		m_destinyCopySceneCameraEffect.SetActive(isShow);
	}


    void PlayFlowerEffect(int nFlowerId)
    {
        // Only these two flower ids produce effects; any other id is ignored. The first id creates
        // two effects, one on this object and one on the effect root.
        if (nFlowerId == 103050002)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jiehun_songhua_02_01_high", gameObject, 0, "FlowerEffect", 9000);
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jiehun_songhua_02_02_high", m_EffectRoot, 0, "FlowerEffect", 9000);
        }
        else if (nFlowerId == 103050001)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jiehun_songhua_01_low", gameObject, 0, "FlowerEffect", 6000);
        }
    }

    void PlayAcRedBagEffect()
    {
        // The group name must match the one StopAcRedBagEffect removes.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_TCHF_hongbaoyu_01", gameObject, 0, "AcRedBagEffect", 8000);
        float mDelay = 5.5f;
        // Runs on StartCoroutineManager.inst instead of this component, so the stored handle must
        // be stopped through that same manager.
        m_CorEffectDone = StartCoroutineManager.inst.StartCoroutine(EventAcRedBagEffectDone(mDelay));
        m_IsPlayAcRedBagEffet = true;
    }

    void StopAcRedBagEffect()
    {
        EffectManager.Instance.RemoveByGroupName("AcRedBagEffect");
        if (m_CorEffectDone != null)
        {
            StartCoroutineManager.inst.StopCoroutine(m_CorEffectDone);
            m_CorEffectDone = null;
        }
        m_IsPlayAcRedBagEffet = false;
    }

    /// <summary>
    /// Waits mDur seconds, then opens the tip UI only if the effect was not stopped. The callback
    /// handles a stop during loading by closing the UI it just opened.
    /// </summary>
    IEnumerator EventAcRedBagEffectDone(float mDur)
    {
        yield return new WaitForSeconds(mDur);
        if (m_IsPlayAcRedBagEffet)
        {
            UIManager.ShowUI((int)EUIPrefabID.TipAcRedBag, (bSync, vParam) =>
            {
                // 可能在打开打开UI的时间段内需要关闭UI，这里重新判断一下
                if (m_IsPlayAcRedBagEffet)
                {
                    // Clearing the flag after firing means the tip event is fired once for each
                    // play.
                    CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowTipAcRedBag, false);
                    m_IsPlayAcRedBagEffet = false;
                }
                else
                {
                    UIManager.CloseUI((int)EUIPrefabID.TipAcRedBag);
                }
            });
        }
    }
}
