/*
 * Runs the HuaShen treasure draw panel, built on CommonTreasure. Awake binds UI parts by
 * AttributeList index, then sets the treasure type, effect group and yuanbao cost id before
 * calling the base InitData. It then registers the once, ten and fifty cost labels in that order.
 * Buttons pass a count type to SendCheckLevel2PwdMsg. The bless bar shows the daily copy score
 * against the table's Blessing value.
 */
using System;
using System.Text;
using _TimerEvent;
using Games.Item;
using Games.Pk;
using Shark;
using UnityEngine;

//元神寻宝面板
public class HuaShenTreasurePanel : CommonTreasure
{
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
	private UILabel m_Lb_AssetValue; //道统value
	private UIButton m_Btn_Once;
	private UIButton m_Btn_OnceMask;
	private UIButton m_Btn_Ten;
	private UIButton m_Btn_Fifty;
	private UIButton m_Btn_RateDesc;

	protected override long TreasureFreeTime
	{
		// The free time lives in PlayerDataPool, so the countdown continues after the panel is
		// destroyed and rebuilt.
		get { return GameManager.Instance.PlayerDataPool.HuaShenTreasureFreeTime; }
		set { GameManager.Instance.PlayerDataPool.HuaShenTreasureFreeTime = value; }
	}

	public override void Awake()
	{
		// The order matters: InitData reads the bar and labels that InitAttributes binds, and
		// BindEvents needs the buttons.
		InitAttributes();
		InitData();
		BindEvents();
		Start();
		OnEnable();
	}

	protected override void InitData()
	{
		// These three values are set before base.InitData, which may read them.
		FXGROUPNAME = "HuaShenTreasureFx";
		m_TreasureType = ETreasureType.HuaShenTreasure;
		m_CostYuanBaoDicId = 30200023;
		base.InitData();

		m_BlessSlider = m_Obj_BlessSliderBar.GetComponent<UISlider>();
		// Labels are added in the order once, ten, fifty; the base class's cost lists are filled
		// by index in that order.
		m_TreasureAssetCostLbList.Add(m_Lb_Once_Asset);
		m_TreasureAssetCostLbList.Add(m_Lb_Ten_Asset);
		m_TreasureAssetCostLbList.Add(m_Lb_Fifth_Asset);

		m_YuanBaoCostLbList.Add(m_Lb_Once_YB);
		m_YuanBaoCostLbList.Add(m_Lb_Ten_YB);
		m_YuanBaoCostLbList.Add(m_Lb_Fifth_YB);
	}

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

	protected override void SetOnceMaskActive(bool isShow)
	{
		UIChecker.SetActive(m_Btn_OnceMask.gameObject, isShow);
	}

	protected override void UpdateOnceBtnRedPoint()
	{
		bool isShow = GameManager.Instance.UpAndRedPointManager.CheckHuaShenTreasureHunt();
		UIChecker.SetActive(m_Obj_OnceRedPoint, isShow);
	}

	protected override void SwitchFreeOnce()
	{
		// When a free draw is ready, the countdown and cost are hidden and the free hint is shown;
		// otherwise the reverse.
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
		//副本积分
		m_TreasureValueInt = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_DailyCopyScore);
		
		//当前祝福值/祝福值最大值
		float maxValue = m_TreasureData.Blessing;
		// For example, a score of 30 with Blessing 100 gives a slider of 0.3 and a label of
		// "30/100". If both are 0 the division is NaN, and the slider is set to 0.
		float sliderPerc = m_TreasureValueInt / maxValue;
		if (float.IsNaN(sliderPerc)) sliderPerc = 0;
		m_BlessSlider.value = sliderPerc;
		
		//熟练度(祝福值)
		StringBuilder sb = MyStrBuilder.Get();
		sb.Append(m_TreasureValueInt);
		sb.Append("/");
		sb.Append(maxValue);
		string showStr = sb.ToString();
		MyStrBuilder.Recycle(sb);
		UIManager.SetLabel(m_Lb_BlessValue, showStr);
		
		//滑块特效
		if (m_TreasureValueInt != 0)
		{
			// The bar effect is created once and then only shown or hidden, depending on whether
			// the score is non-zero.
			if (m_Obj_SliderEffectRoot.transform.childCount == 0)
			{
				EffectManager.Instance.CreateEffect(
					"WSUIeffect/WS_UI_jindutiao_huang_01_pop",
					m_Obj_SliderEffectRoot,
					0,
					FXGROUPNAME );
			}
			UIChecker.SetActive(m_Obj_SliderEffectRoot, true);
		}
		else
		{
			UIChecker.SetActive(m_Obj_SliderEffectRoot, false);
		}
	}
	
	protected override void SetItemSelectOrder()
	{
		base.SetItemSelectOrder();
		// Moves the third slot to the end of the highlight order; for example [0,1,2,3,4] becomes
		// [0,1,3,4,2]. Lists shorter than 3 are left alone.
		if (m_ItemIndexOrderList.Count < 3) return;
		
		int tmpIndex = m_ItemIndexOrderList[2];  
		m_ItemIndexOrderList.RemoveAt(2);
		m_ItemIndexOrderList.Add(tmpIndex);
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
		// Drops the panel's own UI references after the base class has done its own cleanup.
		PartMemberDispose();
	}

	#region 按钮点击事件

	private void Btn_Once_OnClick()
	{
		// A free draw sends Once; otherwise the paid single draw, Once_Pay, is sent.
		if (m_IsFreeTimeOnce)
		{
			SendCheckLevel2PwdMsg(ETreasureCountType.Once);
		}
		else
		{
			SendCheckLevel2PwdMsg(ETreasureCountType.Once_Pay);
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

	private void InitAttributes()
	{
		var aAttrList = this.GetComponent<AttributeList>();
		m_Panel_ItemList = aAttrList.m_lstGameObj[0];
		m_Obj_BlessSliderBar = aAttrList.m_lstGameObj[1];
		m_Obj_SliderEffectRoot = aAttrList.m_lstGameObj[2];
		m_Obj_OnceRedPoint = aAttrList.m_lstGameObj[3];
		m_Obj_AssetCostRoot = aAttrList.m_lstGameObj[4];
		m_Obj_OnceFreeDesc = aAttrList.m_lstGameObj[5];

		m_Lb_BlessValue = aAttrList.m_lstLabel[0];
		m_Lb_FreeCountDown = aAttrList.m_lstLabel[1];
		m_Lb_Once_Asset = aAttrList.m_lstLabel[2];
		m_Lb_Once_YB= aAttrList.m_lstLabel[3];
		m_Lb_Ten_Asset = aAttrList.m_lstLabel[4];
		m_Lb_Ten_YB = aAttrList.m_lstLabel[5];
		m_Lb_Fifth_Asset = aAttrList.m_lstLabel[6];
		m_Lb_Fifth_YB = aAttrList.m_lstLabel[7];
		m_Lb_AssetValue = aAttrList.m_lstLabel[8];

		// Buttons are taken from fixed indices 0, 1, 2, 4 and 6, so the prefab's button list must
		// keep that layout.
		m_Btn_Once = aAttrList.m_lstUIButton[0];
		m_Btn_OnceMask = aAttrList.m_lstUIButton[1];
		m_Btn_Ten = aAttrList.m_lstUIButton[2];
		m_Btn_Fifty = aAttrList.m_lstUIButton[4];
		m_Btn_RateDesc = aAttrList.m_lstUIButton[6];
	}
	
	private void BindEvents()
	{
		m_Btn_Once.onClick.Add(new EventDelegate(Btn_Once_OnClick));
		m_Btn_OnceMask.onClick.Add(new EventDelegate(Btn_OnceMask_OnClick));
		m_Btn_Ten.onClick.Add(new EventDelegate(Btn_Ten_OnClick));
		m_Btn_Fifty.onClick.Add(new EventDelegate(Btn_Fifty_OnClick));
		m_Btn_RateDesc.onClick.Add(new EventDelegate(Btn_RateDesc_OnClick));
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
		m_Btn_OnceMask = null;
		m_Btn_Ten = null;
		m_Btn_Fifty = null;
		m_Btn_RateDesc = null;
	}
}
