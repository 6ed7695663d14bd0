/*
 * Runs one treasure-hunt draw panel on top of CommonTreasure. Awake wires fixed-index UI
 * references, sets type-specific data before base.InitData, hooks the button clicks, then calls
 * Start and OnEnable itself. Start fills the sprites, the reward item list, treasure info, costs
 * and the free timer. The free-draw deadline is read and written through
 * PlayerDataPool.ZhanHunTreasureFreeTime, and m_IsFreeTimeOnce decides whether the single-draw
 * button asks for a free or a paid draw. The other overrides give the shared treasure logic this
 * panel's labels, mask, red point and blessing bar.
 */
using System.Text;
using UnityEngine;

public class ZhanHunTreasure : CommonTreasure {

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
    private UIButton m_Btn_OnceMask;
    private UIButton m_Btn_Ten;
    private UIButton m_Btn_Fifty;
    private UIButton m_Btn_RateDesc;

    private UISprite m_OneSpr;
    private UISprite m_TenSpr;
    private UISprite m_FifSpr;
    private UISprite m_CostSpr;

    private UISlider m_BlessSlider;

    /// <summary>
    /// Free-draw deadline, read from and written to the player data pool rather than held on this
    /// component.
    /// </summary>
    protected override long TreasureFreeTime
    {
        get { return GameManager.Instance.PlayerDataPool.ZhanHunTreasureFreeTime; }
        set { GameManager.Instance.PlayerDataPool.ZhanHunTreasureFreeTime = value; }
    }

    /// <summary>
    /// InitAttributes must come first, since InitData reads the slider bar and labels it fills and
    /// BindEvents reads the buttons. Start and OnEnable are then called directly from here.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        Start();
        OnEnable();
    }

    private void InitAttributes()
    {
        // Indices are fixed: buttons 0 to 2 are the one, ten and fifty draws, 3 is the once mask
        // and 4 is the rate description. The prefab's lists must keep this order.
        AttributeList _attrList = transform.GetComponent<AttributeList>();
        m_Panel_ItemList = _attrList.m_lstGameObj[0];
        m_Obj_BlessSliderBar = _attrList.m_lstGameObj[1];
        m_Obj_SliderEffectRoot = _attrList.m_lstGameObj[2];
        m_Obj_OnceRedPoint = _attrList.m_lstGameObj[3];
        m_Obj_AssetCostRoot = _attrList.m_lstGameObj[4];
        m_Obj_OnceFreeDesc = _attrList.m_lstGameObj[5];
        m_Lb_BlessValue = _attrList.m_lstLabel[0];
        m_Lb_FreeCountDown = _attrList.m_lstLabel[1];
        m_Lb_Once_Asset = _attrList.m_lstLabel[2];
        m_Lb_Once_YB = _attrList.m_lstLabel[3];
        m_Lb_Ten_Asset = _attrList.m_lstLabel[4];
        m_Lb_Ten_YB = _attrList.m_lstLabel[5];
        m_Lb_Fifth_Asset = _attrList.m_lstLabel[6];
        m_Lb_Fifth_YB = _attrList.m_lstLabel[7];
        m_Lb_AssetValue = _attrList.m_lstLabel[8];
        m_Btn_Once = _attrList.m_lstUIButton[0];
        m_Btn_Ten = _attrList.m_lstUIButton[1];
        m_Btn_Fifty = _attrList.m_lstUIButton[2];
        m_Btn_OnceMask = _attrList.m_lstUIButton[3];
        m_Btn_RateDesc = _attrList.m_lstUIButton[4];
        m_OneSpr = _attrList.m_lstSprite[0];
        m_TenSpr = _attrList.m_lstSprite[1];
        m_FifSpr = _attrList.m_lstSprite[2];
        m_CostSpr = _attrList.m_lstSprite[3];
    }

    private void BindEvents()
    {
        m_Btn_Once.onClick.Add(new EventDelegate(Btn_Once_OnClick));
        m_Btn_OnceMask.onClick.Add(new EventDelegate(Btn_OnceMask_OnClick));
        m_Btn_Ten.onClick.Add(new EventDelegate(Btn_Ten_OnClick));
        m_Btn_Fifty.onClick.Add(new EventDelegate(Btn_Fifty_OnClick));
        m_Btn_RateDesc.onClick.Add(new EventDelegate(Btn_RateDesc_OnClick));
    }

    /// <summary>
    /// Drops the references taken in InitAttributes; OnDestroy calls it after the base cleanup.
    /// </summary>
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
        m_Btn_OnceMask = null;
        m_Btn_Ten = null;
        m_Btn_Fifty = null;
        m_Btn_RateDesc = null;


        m_OneSpr = null;
        m_TenSpr = null;
        m_FifSpr = null;
        m_CostSpr = null;
    }

    /// <summary>
    /// The effect group, treasure type and cost id are set before base.InitData, so they already
    /// hold these values during that call.
    /// </summary>
    protected override void InitData()
    {
        FXGROUPNAME = "ZhanHunTreasureFx";
        m_TreasureType = Shark.ETreasureType.ETreasureType_ZhanHun;
        m_CostYuanBaoDicId = 30200045;
        base.InitData();
        m_BlessSlider = m_Obj_BlessSliderBar.GetComponent<UISlider>();
        // Cost labels are appended in once, ten, fifty order to both lists, which keeps the two
        // lists index-aligned.
        m_TreasureAssetCostLbList.Add(m_Lb_Once_Asset);
        m_TreasureAssetCostLbList.Add(m_Lb_Ten_Asset);
        m_TreasureAssetCostLbList.Add(m_Lb_Fifth_Asset);
        m_YuanBaoCostLbList.Add(m_Lb_Once_YB);
        m_YuanBaoCostLbList.Add(m_Lb_Ten_YB);
        m_YuanBaoCostLbList.Add(m_Lb_Fifth_YB);
    }

    private void Start()
    {
        SetSpr();
        InitTreasureItemList();
        UpdateTreasureInfo();
        InitYuanBaoCost();
        UpdateFreeTime();
    }

    private void SetSpr()
    {
        // All four sprites get the same name from SetCoinSpr.
        m_OneSpr.spriteName = SetCoinSpr();
        m_TenSpr.spriteName = SetCoinSpr();
        m_FifSpr.spriteName = SetCoinSpr();
        m_CostSpr.spriteName = SetCoinSpr();
    }

    private void InitTreasureItemList()
    {
        InitTreasureItemList(m_Panel_ItemList.transform);
    }

    /// <summary>
    /// Shows or hides the mask button over the single draw; clicking it goes to OnMaskClick.
    /// </summary>
    protected override void SetOnceMaskActive(bool isShow)
    {
        UIChecker.SetActive(m_Btn_OnceMask.gameObject, isShow);
    }

    protected override void UpdateOnceBtnRedPoint()
    {
        bool isShow = GameManager.Instance.UpAndRedPointManager.CheckZhanHunTreasureHunt();
        UIChecker.SetActive(m_Obj_OnceRedPoint, isShow);
    }

    protected override void SwitchFreeOnce()
    {
        // For a free single draw, the countdown and cost are hidden and the free description is
        // shown; otherwise it is the reverse.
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

    /// <summary>
    /// Reads blessing progress from the mission data and shows it as a fraction of
    /// m_TreasureData.Blessing. Example: progress 30 with Blessing 120 gives a slider value of 0.25
    /// and the label 30/120.
    /// </summary>
    protected override void UpdateTreasureBlessValue()
    {
        m_TreasureValueInt = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.MDI_ACTIVATION_FUNC_ZHANHUN_TREASURE);
        float maxValue = m_TreasureData.Blessing;
        float value = m_TreasureValueInt / maxValue;
        // When progress and Blessing are both zero, 0/0 yields NaN, so the slider is set to 0
        // instead.
        if (float.IsNaN(value))
        {
            value = 0;
        }
        m_BlessSlider.value = value;
        StringBuilder _descSb = MyStrBuilder.Get();
        _descSb.Append(m_TreasureValueInt);
        _descSb.Append("/");
        _descSb.Append(maxValue);
        string _desc = _descSb.ToString();
        MyStrBuilder.Recycle(_descSb);
        UIManager.SetLabel(m_Lb_BlessValue, _desc);
        if (m_TreasureValueInt != 0)
        {
            // The bar effect is created only while the root has no child, so repeated updates do
            // not stack copies. It is shown while progress is nonzero and hidden at zero.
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

    /// <summary>
    /// After the base order is built, moves the entry at position 2 to the end, so [a, b, c, d]
    /// becomes [a, b, d, c]. With two or fewer entries the list is left as is.
    /// </summary>
    protected override void SetItemSelectOrder()
    {
        base.SetItemSelectOrder();
        if (m_ItemIndexOrderList.Count <= 2)
        {
            return;
        }
        int _tmp = m_ItemIndexOrderList[2];
        m_ItemIndexOrderList.RemoveAt(2);
        m_ItemIndexOrderList.Add(_tmp);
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
        base.OnDestroy();
        PartMemberDispose();
    }


    /// <summary>
    /// A free single draw sends TCT_ONE; otherwise it sends the paid TCT_CONSUME_ONE. Ten and fifty
    /// draws always send the paid types.
    /// </summary>
    private void Btn_Once_OnClick()
    {
        if (m_IsFreeTimeOnce)
        {
            SendCheckLevel2PwdMsg(Shark.ETreasureCountType.TCT_ONE);
        }
        else
        {
            SendCheckLevel2PwdMsg(Shark.ETreasureCountType.TCT_CONSUME_ONE);
        }
    }

    private void Btn_OnceMask_OnClick()
    {
        OnMaskClick();
    }

    private void Btn_Ten_OnClick()
    {
        SendCheckLevel2PwdMsg(Shark.ETreasureCountType.TCT_CONSUME_TEN);
    }

    private void Btn_Fifty_OnClick()
    {
        SendCheckLevel2PwdMsg(Shark.ETreasureCountType.TCT_CONSUME_FIFTY);
    }

    private void Btn_RateDesc_OnClick()
    {
        RateDescBtnOnClick();
    }



}
