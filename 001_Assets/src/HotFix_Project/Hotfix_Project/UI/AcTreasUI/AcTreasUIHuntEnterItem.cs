/*
 * Draws one entry tile for a treasure-hunt point and handles its two buttons. Init looks up the
 * point's table row, reads the player's progress for it and marks the tile locked when the
 * progress is negative. Otherwise it shows the progress as a label and a fill. It also sets the
 * red point and puts a finger effect only on the point that was opened last. The red point is
 * refreshed again by an id-carrying event that this tile registers while enabled. The start button
 * fires a hunt event unless the tile is locked, and the preview button opens UI 526 with this
 * point's id.
 */
using Shark;
using Games;
using UnityEngine;
using Games.GlobeDefine;
using GCGame;

/// <summary>
/// TreasConterItem
/// </summary>
class AcTreasUIHuntEnterItem : ComponentBase
{
    /// <summary>
    /// Stays -1 until Init finds a table row; SetRedProShow and both buttons use it as the bound
    /// point id.
    /// </summary>
    private int m_TreasId = -1;

    // 点亮图标
    private GameObject m_SpUnlock;
    private GameObject m_EffectFingerRoot;
    private UILabel m_LabSlider, m_LabName;
    private UISprite m_SprLock, m_SprTreasName, m_SprTreasNameDark, m_SprRedPoint;
    // 光效
    private string mEffectGroupName;
    private string mEffectFingerName;
    /// <summary>
    /// Pairs of x,y local positions chosen by the point's 1-based hunt index: index 1 uses elements
    /// 0 and 1 (-20, 25), and index 4 uses elements 6 and 7 (-20, 25.5).
    /// </summary>
    private float[] mEffectFingerPos;

    #region 继承方法

    public override void Awake()
    {
        InitVar();
        InitInspector();

        // Awake calls OnEnable itself, so the red-point listener is registered from the tile's
        // first frame.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AcTreasHuntSetRedItemShow, SetRedProShow);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AcTreasHuntSetRedItemShow, SetRedProShow);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="enterItemID">寻宝点ID</param>
    public void Init(int enterItemID)
    {
        FB_ActivityAncientSealSearch mData = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(enterItemID);
        // An unknown id returns before m_TreasId is set, so the tile keeps whatever it showed
        // before.
        if (mData == null)
        { return; }

        m_TreasId = enterItemID;
        // 寻宝进度判断
        float mHuntPro = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntPro(enterItemID);
        // Negative progress means locked: the lock sprite shows, the fill is zeroed and the slider
        // label is left unchanged.
        if (mHuntPro < 0)
        { SetTreasState(true); m_SprTreasName.fillAmount = 0; }
        else
        {
            SetTreasState(false);
            // Only the label value is clamped to 100; the fill uses the raw value, so progress 45
            // gives label 45 and fill 0.45.
            m_LabSlider.text = StrDictionary.GetClientDictionaryString(2120011, ((mHuntPro > 100f) ? 100f : mHuntPro));
            m_SprTreasName.fillAmount = mHuntPro / 100;
        }

        m_LabName.text = mData.EnterName;
        m_SprTreasName.spriteName = mData.SprEnterName;
        // The dark sprite is found by adding the "_dark" suffix to the same table sprite name.
        m_SprTreasNameDark.spriteName = mData.SprEnterName + "_dark";
        m_SprTreasName.MakePixelPerfect();
        m_SprTreasNameDark.MakePixelPerfect();

        // 寻宝点红点状态判断
        SetRedProShow(enterItemID);
        // 寻宝点最后一次打开判断
        int mOpenId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntEnterLastOpen();
        // The group name is a fixed literal shared by every instance of this class. It is removed
        // before the optional create, so repeated Init calls do not stack finger effects.
        EffectManager.Instance.RemoveByGroupName(mEffectGroupName);
        if (mOpenId != -1 && m_TreasId == mOpenId)
        {
            EffectManager.Instance.CreateEffect(mEffectFingerName, m_EffectFingerRoot, 0, this.mEffectGroupName);
            int mIndex = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(m_TreasId);
            // With no hunt index the effect is still created, but the root keeps its current local
            // position.
            if (mIndex != -1)
            { m_EffectFingerRoot.transform.localPosition = new Vector3(mEffectFingerPos[(mIndex - 1) * 2], mEffectFingerPos[(mIndex - 1) * 2 + 1], 0); }
        }
    }

    #region 初始化/清理

    private void InitInspector()
    {
        AttributeList mComAttr = GetAttrList();
        m_SpUnlock = mComAttr.m_lstGameObj[0];
        m_EffectFingerRoot = mComAttr.m_lstGameObj[1];

        m_LabSlider = mComAttr.m_lstLabel[0];
        m_LabName = mComAttr.m_lstLabel[1];

        m_SprLock = mComAttr.m_lstSprite[0];
        m_SprTreasName = mComAttr.m_lstSprite[1];
        m_SprTreasNameDark = mComAttr.m_lstSprite[2];
        m_SprRedPoint = mComAttr.m_lstSprite[3];

        // Button 0 starts the hunt and button 1 opens the preview.
        mComAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBtnAcTreasUIHuntEnterItem));
        mComAttr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnBtnPreview));

        // 解锁光效
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_YJXB_saoguang_01", m_SpUnlock, 0, "AcTreasHuntEnterItemGroupUnlockName");
    }

    private void InitVar()
    {
        m_TreasId = -1;
        mEffectFingerPos = new float[] { -20f, 25f, -21f, 25f, -20.5f, 26f, -20f, 25.5f };
        mEffectGroupName = "AcTreasHuntEnterItemGroupName";
        mEffectFingerName = "WSUIeffect/WS_UI_YJXB_dianji_01";
    }

    private void ResetInspector()
    {
        m_SpUnlock = null;
        m_EffectFingerRoot = null;
        m_LabSlider = null;
        m_LabName = null;
        m_SprLock = null;
        m_SprTreasName = null;
        m_SprTreasNameDark = null;
        m_SprRedPoint = null;
    }

    private void ResetVar()
    {
        m_TreasId = -1;
        mEffectFingerPos = null;
        mEffectGroupName = "";
        mEffectFingerName = "";
    }

    #endregion

    #region 按下按钮

    /// <summary>
    /// 按下按钮 - 开始寻宝
    /// </summary>
    private void OnBtnAcTreasUIHuntEnterItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        float mHuntPro = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntPro(m_TreasId);
        // Locked points show a tip and fire no event.
        if (mHuntPro < 0)
        { MessageTipManager.ShowTips(2120010); return; }
        
        CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_AcTreasHuntCheckAndAddShowHunt, m_TreasId, true, null);
    }

    /// <summary>
    /// 按下按钮 - 预览
    /// </summary>
    private void OnBtnPreview()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        // The point id goes in as the cached parameter and comes back as param[0] in
        // OnShowTipAcTreasPreview.
        UIManager.ShowUI(526, OnShowTipAcTreasPreview, m_TreasId);
    }

    /// <summary>
    /// 设置寻宝点状态
    /// </summary>
    /// <param name="isLock"></param>
    private void SetTreasState(bool isLock)
    {
        m_SprLock.enabled = isLock;
        // SetActive is only called when the unlock object's state actually differs.
        if (m_SpUnlock.activeSelf == isLock) { m_SpUnlock.SetActive(!isLock); }
    }

    /// <summary>
    /// 设置红点状态
    /// </summary>
    /// <param name="mHuntId"></param>
    private void SetRedProShow(int mHuntId)
    {
		// The event reaches every tile, and each one ignores ids other than its own.
		if (mHuntId != m_TreasId) { return; }
        m_SprRedPoint.enabled = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.IsRedCanShowMainItem(mHuntId);
    }

    /// <summary>
    /// 打开预览界面回调
    /// </summary>
    /// <param name="bSuccess"></param>
    /// <param name="param"></param>
    private void OnShowTipAcTreasPreview(bool bSuccess, params object[] param)
    {
        if (!bSuccess) { return; }
        GameObject mTreasPreview = UIManager.GetUIByUIInfo(526);
        if (mTreasPreview != null)
        {
            // The preview component is created on the opened UI if it is missing, then initialised
            // with the point id passed to ShowUI.
            ComponentFactory.Inst.CheckAndCreateComponent<TipAcTreasPreview>(mTreasPreview, true).Init((int)param[0]);
        }
    }

    #endregion
}
