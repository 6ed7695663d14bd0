/*
 * Shows the dungeon entry window and switches it to one entry page per Event_SelectEnterPanel
 * event. Awake takes each page object from the prefab's AttributeList, attaches its logic
 * component, hides it, and sets up the shared title bar with this window's id and three money
 * types. After that it registers for the event. Each event activates one page, calls
 * ProcessInit(null) and then InitEnterPanel with the activity row, and for some types also
 * replaces the title text. OnDisable and OnDestroy remove the handler again, and the close button
 * shuts the window through UIManager.
 */
using System;
using Games.GlobeDefine;
using Games.Item;
using Games.Logic;
using Games.Network.UITool;
using Shark;
using UnityEngine;

public class CopySceneEnterControlLogic : ComponentBase
{
	private ExpEnterPanelLogic m_ExpPanel;

	private TaiGuJiTanEnterPanelLogic m_TaiGuJiTanPanel;

	private LiTianHuanJingEnterPanelLogic m_LiTianHuanJingPanel;

	private XueShiBaoKuEnterPanelLogic m_XueShiBaoKuPanel;

	private JuHunCopyScene m_JuHunPanel;

	private HuanTianShenDianEnterPanelLogic m_HuanTianShenDianPanel;

	private HuanTianShenDianEnterPanelLogic m_TongTianMiShiPanel;

	private HuanTianShenDianEnterPanelLogic m_GuDiMiJingPanel;

	private MoneyCopySceneEnter m_MoneyCopyScenePanel;

	private HuanTianShenDianEnterPanelLogic m_ShenWangYouLeChangPanel;

	private XuLingXianZhenEnter m_XuLingXianZhenPanel;

	private UICommonTitle m_Title;

	/// <summary>
	/// InitAttr runs before the handler is registered, so every page field is already set when the
	/// first selection event arrives.
	/// </summary>
	public override void Awake()
	{
		this.InitAttr();
		this.OnEnable();
	}

	private void InitAttr()
	{
		// The index map of m_lstGameObj does not follow field order: 0 exp, 1 TaiGuJiTan, 2
		// LiTianHuanJing, 3 XueShiBaoKu, 4 JuHun, 5 HuanTianShenDian, 6 TongTianMiShi, 7 money
		// dungeon, 8 GuDiMiJing, 9 title, 10 XuLingXianZhen. A prefab change must keep these
		// slots.
		AttributeList attrList = this.GetAttrList();
		//经验副本全名 ------唤神成长坪
		this.m_ExpPanel = this.CheckAndAddComp<ExpEnterPanelLogic>(attrList.m_lstGameObj[0], false);
		this.m_ExpPanel.gameObject.SetActive(false);
	//	太古基坦未删除版本 ------剑塚寻仇
		this.m_TaiGuJiTanPanel = this.CheckAndAddComp<TaiGuJiTanEnterPanelLogic>(attrList.m_lstGameObj[1], false);
		this.m_TaiGuJiTanPanel.gameObject.SetActive(false);
	//	狸天幻境 ------杀狸除煞
		this.m_LiTianHuanJingPanel = this.CheckAndAddComp<LiTianHuanJingEnterPanelLogic>(attrList.m_lstGameObj[2], false);
		this.m_LiTianHuanJingPanel.gameObject.SetActive(false);
	//	血狮宝库 ------血狮宝库
		this.m_XueShiBaoKuPanel = this.CheckAndAddComp<XueShiBaoKuEnterPanelLogic>(attrList.m_lstGameObj[3], false);
		this.m_XueShiBaoKuPanel.gameObject.SetActive(false);
	//	聚魂副本 ------镇魂脉场
		this.m_JuHunPanel = this.CheckAndAddComp<JuHunCopyScene>(attrList.m_lstGameObj[4], false);
		this.m_JuHunPanel.gameObject.SetActive(false);
	//	唤天神殿 ------九霄天门
		this.m_HuanTianShenDianPanel = this.CheckAndAddComp<HuanTianShenDianEnterPanelLogic>(attrList.m_lstGameObj[5], false);
		this.m_HuanTianShenDianPanel.gameObject.SetActive(false);
	//	神王游乐场 ------与唤天神殿同一页（HuanTianShenDianEnterPanelLogic 按活动 61 换上神王游乐场的图标）
		this.m_ShenWangYouLeChangPanel = this.m_HuanTianShenDianPanel;
	//	通天秘室 ------仙武论道   通天秘室入口与唤天神殿一样，显示掉落而无挑战次数。
		this.m_TongTianMiShiPanel = this.CheckAndAddComp<HuanTianShenDianEnterPanelLogic>(attrList.m_lstGameObj[6], false);
		this.m_TongTianMiShiPanel.gameObject.SetActive(false);
		// GuDiMiJing reuses the HuanTianShenDian logic class but has its own page object at slot
		// 8, so its state stays apart from the other two pages of that class.
		this.m_GuDiMiJingPanel = this.CheckAndAddComp<HuanTianShenDianEnterPanelLogic>(attrList.m_lstGameObj[8], false);
		this.m_GuDiMiJingPanel.gameObject.SetActive(false);
	//	聚宝副本 ------峥嵘之路
		this.m_MoneyCopyScenePanel = this.CheckAndAddComp<MoneyCopySceneEnter>(attrList.m_lstGameObj[7], false);
		this.m_MoneyCopyScenePanel.gameObject.SetActive(false);
	//	通天战仙 ------虚界战仙台
		this.m_XuLingXianZhenPanel = this.CheckAndAddComp<XuLingXianZhenEnter>(attrList.m_lstGameObj[10], false);
		this.m_XuLingXianZhenPanel.gameObject.SetActive(false);
		// The title is the only component taken with the second argument true; its Init ties it to
		// the CopySceneEnter window and the bind, ZENGFU and YIN money types.
		this.m_Title = this.CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[9], true);
		this.m_Title.Init(UIConfig.CopySceneEnter, true, false, MONEYTYPE.MONEYTYPE_BIND, MONEYTYPE.MONEYTYPE_ZENGFU, MONEYTYPE.MONEYTYPE_YIN);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, new Action<ECopySceneEnterType, FB_ActivityBase>(this.SelectEnterPanel));
	}

	public override void OnDisable()
	{
		// Removal passes a new delegate over the same method and instance, which compares equal
		// under C# delegate equality to the one registered in OnEnable.
		CEventManager.Instance.UnRegisterEvent<ECopySceneEnterType, FB_ActivityBase>(EEventType.Event_SelectEnterPanel, new Action<ECopySceneEnterType, FB_ActivityBase>(this.SelectEnterPanel));
	}

	public override void OnDestroy()
	{
		// Destroy removes the handler as well, so a destroyed window gets no more selection
		// events.
		this.OnDisable();
	}

	/// <summary>
	/// For every handled type the page's InitEnterPanel gets two flags: the first shows the
	/// buy-count button and the second shows the ticket item. For example, Type_Exp passes true,
	/// true and Type_XueShiBaoKu passes false, false. Only Exp, TaiGuJiTanXu, LiTianHuanJing,
	/// XueShiBaoKu, JuHun and XuLingXianZhen set a title string. The other types leave the title as
	/// it already is.
	/// </summary>
	private void SelectEnterPanel(ECopySceneEnterType eType, FB_ActivityBase vData)
	{
		switch (eType)
		{
			case ECopySceneEnterType.Type_Exp:
				this.m_ExpPanel.gameObject.SetActive(true);
				// ProcessInit(null) runs before InitEnterPanel on every branch, so the page is
				// prepared before the activity data fills it.
				this.m_ExpPanel.ProcessInit(null);
				this.m_ExpPanel.InitEnterPanel(vData, true, true);
				if (this.m_Title != null)
				{
					this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(2010700, new object[0]));
				}
				break;
			case ECopySceneEnterType.Type_TaiGuJiTanXu:
				this.m_TaiGuJiTanPanel.gameObject.SetActive(true);
				this.m_TaiGuJiTanPanel.ProcessInit(null);
				this.m_TaiGuJiTanPanel.InitEnterPanel(vData, true, false);
				if (this.m_Title != null)
				{
					this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(2010600, new object[0]));
				}
				break;
			case ECopySceneEnterType.Type_LiTianHuanJing:
				this.m_LiTianHuanJingPanel.gameObject.SetActive(true);
				this.m_LiTianHuanJingPanel.ProcessInit(null);
				this.m_LiTianHuanJingPanel.InitEnterPanel(vData, false, true);
				if (this.m_Title != null)
				{
					this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(1669233, new object[0]));
				}
				break;
			case ECopySceneEnterType.Type_XueShiBaoKu:
				this.m_XueShiBaoKuPanel.gameObject.SetActive(true);
				this.m_XueShiBaoKuPanel.ProcessInit(null);
				this.m_XueShiBaoKuPanel.InitEnterPanel(vData, false, false);
				if (this.m_Title != null)
				{
					this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(1669234, new object[0]));
				}
				break;
			case ECopySceneEnterType.Type_JuHun:
				this.m_JuHunPanel.gameObject.SetActive(true);
				this.m_JuHunPanel.ProcessInit(null);
				this.m_JuHunPanel.InitEnterPanel(vData, true, false);
				if (this.m_Title != null)
				{
					this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(1669235, new object[0]));
				}
				break;
			case ECopySceneEnterType.Type_HuanTianShenDian:
				this.m_HuanTianShenDianPanel.gameObject.SetActive(true);
				this.m_HuanTianShenDianPanel.ProcessInit(null);
				this.m_HuanTianShenDianPanel.InitEnterPanel(vData, false, true);
				break;
			case ECopySceneEnterType.Type_TongTianMiShi:
				this.m_TongTianMiShiPanel.gameObject.SetActive(true);
				this.m_TongTianMiShiPanel.ProcessInit(null);
				this.m_TongTianMiShiPanel.InitEnterPanel(vData, false, true);
				break;
			case ECopySceneEnterType.Type_GuDiMiJing:
				this.m_GuDiMiJingPanel.gameObject.SetActive(true);
				this.m_GuDiMiJingPanel.ProcessInit(null);
				this.m_GuDiMiJingPanel.InitEnterPanel(vData, false, true);
				break;
			case ECopySceneEnterType.Type_MoneyCopyScene:
				this.m_MoneyCopyScenePanel.gameObject.SetActive(true);
				this.m_MoneyCopyScenePanel.ProcessInit(null);
				this.m_MoneyCopyScenePanel.InitEnterPanel(vData, false, true);
				break;
			// This branch drives the same component as Type_HuanTianShenDian, so the page is
			// filled from whichever activity row arrives last.
			case ECopySceneEnterType.Type_ShenWangYouLeChang:
				this.m_ShenWangYouLeChangPanel.gameObject.SetActive(true);
				this.m_ShenWangYouLeChangPanel.ProcessInit(null);
				this.m_ShenWangYouLeChangPanel.InitEnterPanel(vData, false, true);
				break;
                // These two types are accepted but change nothing on screen. Any type with no case
                // also leaves the window unchanged.
                case ECopySceneEnterType.Type_KingMoBai:  //魔王墓穴
                case ECopySceneEnterType.Type_MoDuo:  //锢魔址
                        break;
                case ECopySceneEnterType.Type_XuLingXianZhen://虚灵仙阵

                    this.m_XuLingXianZhenPanel.gameObject.SetActive(true);
                    this.m_XuLingXianZhenPanel.ProcessInit(null);
                    this.m_XuLingXianZhenPanel.InitEnterPanel(vData, false, false);
                    if (this.m_Title != null)
                    {
                        this.m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30060501, new object[0]));
                    }
                        break;
        }
    }

	/// <summary>
	/// Plays sound 22003 first and then closes this window by its UIConfig id.
	/// </summary>
	public void CloseUIBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		UIManager.CloseUI(UIConfig.CopySceneEnter, true, false, null, new object[0]);
	}
}
