/*
 * Supplies the ChaoFan variant of CommonTreasure: its widgets, its treasure type, the dictionary
 * id for the shortfall prompt, and where the free-draw expiry is stored. It overrides the base
 * hooks that update bless, counts, costs and the free-draw view. Awake reads widgets, then
 * InitData sets the type before the base loads the table row, then registers three cost labels in
 * once, ten, fifty order, which base code indexes 0 to 2. Start builds the item grid from
 * m_Panel_ItemList's children and refreshes all displays. Buttons forward to the base request flow
 * with the matching draw type.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 炒饭寻宝
/// </summary>
public class ChaoFanTreasurePanel : CommonTreasure
{
    #region Members

    private UISlider m_BlessSlider;
    private GameObject m_Panel_ItemList;
    private GameObject m_Obj_BlessSliderBar;
    private GameObject m_Obj_SliderEffectRoot;
    private GameObject m_Obj_OnceRedPoint;
    private GameObject m_Obj_AssetCostRoot;
    private GameObject m_Obj_OnceFreeDesc;
    private UILabel m_Lb_BlessValue;
    private UILabel m_Lb_FreeCountDown;
    private UILabel m_Lb_Once_Asset;
    private UILabel m_Lb_Once_YB;
    private UILabel m_Lb_Ten_Asset;
    private UILabel m_Lb_Ten_YB;
    private UILabel m_Lb_Fifth_Asset;
    private UILabel m_Lb_Fifth_YB;
    private UILabel m_Lb_AssetValue;
    private UIButton m_Btn_Once;
    private UIButton m_Btn_Ten;
    private UIButton m_Btn_Fifty;
    private UIButton m_Btn_OnceMask;
    private UIButton m_Btn_RateDesc;

    /// <summary>
    /// 寻宝CD
    /// </summary>
    protected override long TreasureFreeTime
    {
        // This is a millisecond server timestamp of when the next free draw opens; the base
        // compares it with CurServerTime. It lives in the player data pool, so it outlasts this
        // panel instance.
        get => GameManager.Instance.PlayerDataPool.ChaoFanTreasureFreeTime;
        set => GameManager.Instance.PlayerDataPool.ChaoFanTreasureFreeTime = value;
    }
    #endregion

    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        Start();
        OnEnable();
    }

    /// <summary>
    /// The treasure type must be set before base.InitData, which looks up m_TreasureData by it. The
    /// label lists are created in base.InitData, so the Add calls must come after it.
    /// </summary>
    protected override void InitData()
    {
        FXGROUPNAME = "ChaoFanTreasureFx";
        m_TreasureType = ETreasureType.ChaoFan;
        m_CostYuanBaoDicId = 30200011;
        base.InitData();
        m_BlessSlider = m_Obj_BlessSliderBar.GetComponent<UISlider>();
        // The order of these Adds is the index order 0, 1, 2 used with GetCostNumList(i) in
        // UpdateMoneyCost and InitYuanBaoCost.
        m_TreasureAssetCostLbList.Add(m_Lb_Once_Asset);
        m_TreasureAssetCostLbList.Add(m_Lb_Ten_Asset);
        m_TreasureAssetCostLbList.Add(m_Lb_Fifth_Asset);
        m_YuanBaoCostLbList.Add(m_Lb_Once_YB);
        m_YuanBaoCostLbList.Add(m_Lb_Ten_YB);
        m_YuanBaoCostLbList.Add(m_Lb_Fifth_YB);
    }

    /// <summary>
    /// Start is called from Awake after InitData, so m_TreasureData and the label lists already
    /// exist when the grid and the displays are built.
    /// </summary>
    private void Start()
    {
        InitTreasureItemList();
        UpdateTreasureInfo();
        InitYuanBaoCost();
        UpdateFreeTime();
    }

    private void InitTreasureItemList()
    {
        InitTreasureItemList(m_Panel_ItemList.transform);
    }

    /// <summary>
    /// The base shows this mask while the roll animation runs; clicking it goes to OnMaskClick,
    /// which skips straight to the result.
    /// </summary>
    protected override void SetOnceMaskActive(bool isShow)
    {
        UIChecker.SetActive(m_Btn_OnceMask.gameObject, isShow);
    }

    protected override void UpdateOnceBtnRedPoint()
    {
        // The red point on the once button follows the manager's ChaoFan check result.
        var redPoint = GameManager.Instance.UpAndRedPointManager.CheckChaoFanTreasureHunt();
        UIChecker.SetActive(m_Obj_OnceRedPoint, redPoint);
    }

    /// <summary>
    /// While a free draw is available, the free description shows and the countdown and cost are
    /// hidden; otherwise the reverse.
    /// </summary>
    protected override void SwitchFreeOnce()
    {
        UIChecker.SetActive(m_Lb_FreeCountDown.gameObject, !m_IsFreeTimeOnce);
        UIChecker.SetActive(m_Obj_AssetCostRoot, !m_IsFreeTimeOnce);
        UIChecker.SetActive(m_Obj_OnceFreeDesc, m_IsFreeTimeOnce);
    }

    protected override void SetFreeTime(string timeStr)
    {
        UIManager.SetLabel(m_Lb_FreeCountDown, timeStr);
    }

    protected override void SetAssetValue(int count)
    {
        UIManager.SetLabel(m_Lb_AssetValue, count.ToString());
    }

    protected override void UpdateTreasureBlessValue()
    {
        // The current bless value is read from mission data; UpdateShowPanel later passes it on to
        // the result panel.
        m_TreasureValueInt = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ChaoFanTreasureBlessing);
        float blessTotal = m_TreasureData.Blessing;
        // This is a float division. For example, 30 of 100 gives a slider value of 0.3. When both
        // are 0 the result is NaN, which is reset to 0 below.
        float valueRate = m_TreasureValueInt / blessTotal;
        if (float.IsNaN(valueRate))
        {
            valueRate = 0;
        }

        m_BlessSlider.value = valueRate;
        // The pooled builder is recycled right after ToString. With the example above, the label
        // reads "30/100".
        var sb = MyStrBuilder.Get();
        //{m_TreasureValueInt}/{blessTotal}
        sb.Append(m_TreasureValueInt);
        sb.Append("/");
        sb.Append(blessTotal);
        string blessValueStr = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(m_Lb_BlessValue, blessValueStr);

        // The bar effect is created once, the first time the bless value is nonzero, and
        // afterwards only toggled on or off.
        if (m_TreasureValueInt != 0)
        {
            if (m_Obj_SliderEffectRoot.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_huang_01_pop", m_Obj_SliderEffectRoot, 0, FXGROUPNAME);
            }
            
            UIChecker.SetActive(m_Obj_SliderEffectRoot, true);
        }
        else
        {
            UIChecker.SetActive(m_Obj_SliderEffectRoot, false);
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnDestroy()
    {
        // The base removes the effects and unregisters events before the widget references are
        // cleared.
        base.OnDestroy();
        PartMemberDispose();
    }

    #region ***** Button Events *****
    private void Btn_Once_OnClick()
    {
        // A free draw skips the second-password request, because SendCheckLevel2PwdMsg sends Free
        // straight to the server.
        if (m_IsFreeTimeOnce)
        {
            SendCheckLevel2PwdMsg(ETreasureCountType.Free);
        }
        else
        {
            SendCheckLevel2PwdMsg(ETreasureCountType.Once);
        }
    }

    private void Btn_OnceMask_OnClick()
    {
        OnMaskClick();
    }

    private void Btn_Ten_OnClick()
    {
        SendCheckLevel2PwdMsg(ETreasureCountType.Ten);
    }

    private void Btn_Fifty_OnClick()
    {
        SendCheckLevel2PwdMsg(ETreasureCountType.Fifty);
    }

    private void Btn_RateDesc_OnClick()
    {
        RateDescBtnOnClick();
    }
    #endregion

    #region ***** Init Bind Destroy *****
    /// <summary>
    /// These indices are tied to the prefab: six GameObjects, nine labels and five buttons.
    /// </summary>
    private void InitAttributes()
    {
        AttributeList _AttributeList = this.GetComponent<AttributeList>();
        m_Panel_ItemList = _AttributeList.m_lstGameObj[0];
        m_Obj_BlessSliderBar = _AttributeList.m_lstGameObj[1];
        m_Obj_SliderEffectRoot = _AttributeList.m_lstGameObj[2];
        m_Obj_OnceRedPoint = _AttributeList.m_lstGameObj[3];
        m_Obj_AssetCostRoot = _AttributeList.m_lstGameObj[4];
        m_Obj_OnceFreeDesc = _AttributeList.m_lstGameObj[5];
        m_Lb_BlessValue = _AttributeList.m_lstLabel[0];
        m_Lb_FreeCountDown = _AttributeList.m_lstLabel[1];
        m_Lb_Once_Asset = _AttributeList.m_lstLabel[2];
        m_Lb_Once_YB = _AttributeList.m_lstLabel[3];
        m_Lb_Ten_Asset = _AttributeList.m_lstLabel[4];
        m_Lb_Ten_YB = _AttributeList.m_lstLabel[5];
        m_Lb_Fifth_Asset = _AttributeList.m_lstLabel[6];
        m_Lb_Fifth_YB = _AttributeList.m_lstLabel[7];
        m_Lb_AssetValue = _AttributeList.m_lstLabel[8];
        m_Btn_Once = _AttributeList.m_lstUIButton[0];
        m_Btn_Ten = _AttributeList.m_lstUIButton[1];
        m_Btn_Fifty = _AttributeList.m_lstUIButton[2];
        m_Btn_OnceMask = _AttributeList.m_lstUIButton[3];
        m_Btn_RateDesc = _AttributeList.m_lstUIButton[4];
    }

    private void BindEvents()
    {
        // Handlers are added once, from Awake, to each button's onClick list.
        m_Btn_Once.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_Once_OnClick)));
        m_Btn_Ten.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_Ten_OnClick)));
        m_Btn_Fifty.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_Fifty_OnClick)));
        m_Btn_OnceMask.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_OnceMask_OnClick)));
        m_Btn_RateDesc.onClick.Add(new EventDelegate(new EventDelegate.Callback(Btn_RateDesc_OnClick)));
    }
    
    private void PartMemberDispose()
    {
        m_Panel_ItemList = null;
        m_Obj_BlessSliderBar = null;
        m_Obj_SliderEffectRoot = null;
        m_Obj_OnceRedPoint = null;
        m_Obj_AssetCostRoot = null;
        m_Obj_OnceFreeDesc = null;
        m_Lb_BlessValue = null;
        m_Lb_FreeCountDown = null;
        m_Lb_Once_Asset = null;
        m_Lb_Once_YB = null;
        m_Lb_Ten_Asset = null;
        m_Lb_Ten_YB = null;
        m_Lb_Fifth_Asset = null;
        m_Lb_Fifth_YB = null;
        m_Lb_AssetValue = null;
        m_Btn_Once = null;
        m_Btn_Ten = null;
        m_Btn_Fifty = null;
        m_Btn_OnceMask = null;
        m_Btn_RateDesc = null;
    }
    #endregion
}
