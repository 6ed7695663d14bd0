/*
 * Builds a panel where the player picks backpack items to consume for experience. GetTunShiList
 * gathers class-12 items and eligible equipment, and InitLoopItemList copies them into m_ShowList
 * and feeds a 30-cell recycling scroll list. DoSelectBySort then auto-selects items through three
 * dropdown filters: quality, Jie tier and star count. The shared m_CacheSelectList holds the
 * chosen items: filter changes rebuild it, cell clicks toggle entries, SetExp totals their value,
 * and TunShiBtnOnClick finally sends their GUIDs in a CG_EquipTunShi_Ask. Awake must build the
 * list before the first DoSelectBySort, because filtering reads m_ShowList and ResetSelect reads
 * the pooled cells.
 */
using System;
using System.Collections.Generic;
using DataTable;
using Games.GlobeDefine;
using Games.Item;
using UnityEngine;
using GCGame.Table;
using Games.LogicObj;
using GCGame;
using Games;
using Shark;

/// <summary>
/// Relies on ComponentBase for GetAttrList and CheckAndAddComp, which supply every scene object and
/// component this panel binds.
/// </summary>
public class TipEquipTunShi : ComponentBase
{
    /// <summary>
    /// Dropdown panel holding the quality choices; the Jie and Star groups below follow the same
    /// panel, header button, option buttons and two-arrow layout.
    /// </summary>
    private GameObject m_QualityPanel;
    private GameObject m_QualityBtn;
    private GameObject m_RedBtn;
    private GameObject m_OrangeBtn;
    private GameObject m_PurpleBtn;
    private GameObject m_QualityCancleBtn;
    private GameObject m_QualityArrow;
    private GameObject m_QualityArrowOpened;
    private ItemWrapScrollViewContent WrapSVContent;
    private GameObject WrapSVContentObj;
    private UICommonTitle m_title;
    private GameObject m_StarBtn;
    private GameObject m_StarPanel;
    private GameObject m_StarArrow;
    private GameObject m_StarArrowOpened;
    private GameObject m_TwoStarBtn;
    private GameObject m_OneStarBtn;
    private GameObject m_ZeroStarBtn;
    private GameObject m_ClearStarBtn;
    private GameObject m_JiePanel;
    private GameObject m_JieBtn;
    private GameObject m_TwoAndDownJieBtn;
    private GameObject m_OneJieBtn;
    private GameObject m_AnyBtn;
    private GameObject m_JieCancelBtn;
    private GameObject m_JieArrow;
    private GameObject m_JieArrowOpened;
    /// <summary>
    /// Stores an EQualitySelectType as int: 0 Red, 1 Orange, 2 Purple, 3 Cancel. The literal 3 and
    /// 2 comparisons in the handlers depend on these values.
    /// </summary>
    private int m_QualitySort;
    /// <summary>
    /// Stores an EJieSelectType as int: -1 Cancel, 0 Any, and 1 to 17 for the highest tier
    /// accepted.
    /// </summary>
    private int m_JieSort;
    /// <summary>
    /// Stores an EStarSelectType as int: 0 ZeroStar, 1 OneStar, 2 TwoStar, 3 ClearStar. The literal
    /// 3 in the handlers means ClearStar.
    /// </summary>
    private int m_StarSort;
    private UIScrollView m_ItemScrollView;
    private UIGrid m_ItemGrid;
    private GameObject itemRoot01;
    private GameObject m_ItemObj;
    /// <summary>
    /// Pooled cell controls in creation order. ResetSelect indexes this list by WrapSVContent's
    /// child count, so the two must stay aligned.
    /// </summary>
    private List<UIItemCtrl> m_CacheItemList;
    /// <summary>
    /// Items currently chosen for consumption. DoSelectBySort, SelectItem, SetExp, TunShiBtnOnClick
    /// and ClosePanelOnSend all read or write this one list.
    /// </summary>
    private List<CItem> m_CacheSelectList;
    private UILabel m_Explabel;
    private GameObject m_Vip;
    private AttributeList m_attrlist;
    private UIButton m_starBtn;
    private UIButton m_closeBtn;
    private UIButton m_okBtn;
    private UITable m_ExpTable;
    private GameObject m_TunShiEffect;
    private GameObject m_TunShiEffectRoot;

	public override void Awake()
	{
		InitBing();

        // Replaces the 0x1FFFFF field default with the display mask for list 2003; every
        // ChangeItem call passes this mask.
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2003);

        m_CacheItemList = new List<UIItemCtrl>();
        m_CacheSelectList = new List<CItem>();

        // When a different player opened the panel last, the saved filters are discarded and reset
        // to Purple quality, Jie Any (0) and ZeroStar (0).
        if (PlayerPreferenceData.LastGuid!= Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            m_QualitySort = (int)(EQualitySelectType.Type_Purple);
            m_JieSort = 0;
            m_StarSort = 0;

            PlayerPreferenceData.EquipTunShiQuality = m_QualitySort;
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            PlayerPreferenceData.EquipTunShiStar = m_StarSort;

            // Records CurGuid so that the next open by the same player takes the else branch and
            // restores the saved filters.
            PlayerPreferenceData.LastGuid = PlayerPreferenceData.CurGuid;
            SetSelectBtnName(m_QualitySort, m_JieSort, m_StarSort);
        }
        else
        {
            m_QualitySort = PlayerPreferenceData.EquipTunShiQuality;
            m_JieSort = PlayerPreferenceData.EquipTunShiJie;
            m_StarSort = PlayerPreferenceData.EquipTunShiStar;

            SetSelectBtnName(m_QualitySort, m_JieSort, m_StarSort);
        }

        // The VIP marker uses the same level-4 threshold at which SetExp adds its 50 percent
        // bonus.
        if (GameManager.gameManager.PlayerDataPool.VipLvl >= 4)
        {
            m_Vip.SetActive(true);
        }
        else
        {
            m_Vip.SetActive(false);
        }

        // Must run before DoSelectBySort, which reads m_ShowList and the pooled cells that this
        // call creates.
        InitLoopItemList();
        
        DoSelectBySort();
	}

    public override void OnDisable()
    {
        // Fires 0 so that listeners showing the pending experience drop this panel's total once it
        // closes.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulAddExpIcon, 0L);
        m_CacheItemList.Clear();
        m_CacheSelectList.Clear();
    }

	private void InitBing()
	{
        // Binds scene objects by fixed position in the attribute list, so the prefab's list order
        // must match these indexes exactly.
        m_attrlist = GetAttrList();
        m_QualityPanel = m_attrlist.m_lstGameObj[0];
        m_QualityBtn = m_attrlist.m_lstGameObj[1];
        m_RedBtn = m_attrlist.m_lstGameObj[2];
        m_OrangeBtn = m_attrlist.m_lstGameObj[3];
        m_PurpleBtn = m_attrlist.m_lstGameObj[4];
        m_QualityCancleBtn = m_attrlist.m_lstGameObj[5];
        m_QualityArrow = m_attrlist.m_lstGameObj[6];

       
        m_JiePanel = m_attrlist.m_lstGameObj[7];
        m_JieBtn = m_attrlist.m_lstGameObj[8];
        m_TwoAndDownJieBtn = m_attrlist.m_lstGameObj[9];
        m_OneJieBtn = m_attrlist.m_lstGameObj[10];
        m_AnyBtn = m_attrlist.m_lstGameObj[11];
        m_JieCancelBtn = m_attrlist.m_lstGameObj[12];
        m_JieArrow = m_attrlist.m_lstGameObj[13];

        m_ItemScrollView = m_attrlist.m_lstGameObj[15].GetComponent<UIScrollView>();
        m_ItemGrid = m_attrlist.m_lstGameObj[16].GetComponent<UIGrid>();
        m_Explabel = m_attrlist.m_lstGameObj[17].GetComponent<UILabel>();
        m_Vip = m_attrlist.m_lstGameObj[18];
        m_QualityArrowOpened = m_attrlist.m_lstGameObj[19];
        // The opened-arrow icons start hidden. Each header click then toggles the panel, the
        // closed arrow and the opened arrow together.
        m_QualityArrowOpened.SetActive(false);
        m_JieArrowOpened = m_attrlist.m_lstGameObj[20];
        m_JieArrowOpened.SetActive(false);
        m_ItemObj = m_attrlist.m_lstGameObj[21];
        WrapSVContentObj = m_attrlist.m_lstGameObj[22];
        m_TunShiEffect = m_attrlist.m_lstGameObj[25];
        m_TunShiEffectRoot = m_attrlist.m_lstGameObj[26];

        m_StarBtn = m_attrlist.m_lstGameObj[27];
        m_StarPanel = m_attrlist.m_lstGameObj[28];
        m_StarArrow = m_attrlist.m_lstGameObj[29];
        m_StarArrowOpened = m_attrlist.m_lstGameObj[30];

        m_TwoStarBtn = m_attrlist.m_lstGameObj[31];
        m_OneStarBtn = m_attrlist.m_lstGameObj[32];
        m_ZeroStarBtn = m_attrlist.m_lstGameObj[33];
        m_ClearStarBtn = m_attrlist.m_lstGameObj[34];

        m_title = CheckAndAddComp<UICommonTitle>(m_attrlist.m_lstGameObj[24]);
        // Sets up the common title bar with this panel's UI id and three currency displays; the
        // fourth slot is E_MONEY_NULL.
        m_title.Init((int)EUIModel.TipEquipTunShi, true, false, MONEYTYPE.E_MONEY_BIND_YUANBAO, MONEYTYPE.E_MONEY_BANGBANGTANG, MONEYTYPE.E_MONEY_KUMAN, MONEYTYPE.E_MONEY_NULL);
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Index 1 is stored as the close button and index 2 as the confirm button, which is wired
        // to TunShiBtnOnClick below.
        m_closeBtn = m_attrlist.m_lstUIButton[1];
        m_okBtn = m_attrlist.m_lstUIButton[2];

        // Each dropdown handler receives the clicked GameObject and picks its branch from it. The
        // star and quality handlers compare by reference; the Jie handler compares by parsed name.
        m_StarBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_StarBtn));
        m_TwoStarBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_TwoStarBtn));
        m_OneStarBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_OneStarBtn));
        m_ZeroStarBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_ZeroStarBtn));
        m_ClearStarBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_ClearStarBtn));

        m_QualityBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_QualityBtn));
        m_RedBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_RedBtn));
        m_OrangeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_OrangeBtn));
        m_PurpleBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_PurpleBtn));
        m_QualityCancleBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_QualityCancleBtn));

        m_JieBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_JieBtn));
        m_TwoAndDownJieBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_TwoAndDownJieBtn));
        m_OneJieBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_OneJieBtn));
        m_AnyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_AnyBtn));
        m_JieCancelBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_JieCancelBtn));

        // Buttons 3 to 15 go to the Jie handler with their own GameObject, so each one's name must
        // be the tier number that JieSelectBtnOnClick parses.
        for (int i=3;i<16;i++)
        {
            m_attrlist.m_lstUIButton[i].onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_attrlist.m_lstUIButton[i].gameObject));
        }

        // Buttons 16 to 18 pass the header objects, so they act as extra open/close toggles for
        // the three dropdowns.
        m_attrlist.m_lstUIButton[16].onClick.Add(new EventDelegate(QualitySelectBtnOnClick, m_QualityBtn));
        m_attrlist.m_lstUIButton[17].onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_JieBtn));
        m_attrlist.m_lstUIButton[18].onClick.Add(new EventDelegate(StarSelectBtnOnClick, m_StarBtn));
        m_okBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(TunShiBtnOnClick));
        // Buttons 19 and 20 are further Jie options, likewise selected through their GameObject
        // names.
        m_attrlist.m_lstUIButton[19].onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_attrlist.m_lstUIButton[19].gameObject));
        m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(JieSelectBtnOnClick, m_attrlist.m_lstUIButton[20].gameObject));

        
    }

    /// <summary>
    /// Toggles one cell. A selected cell is removed by ItemGuid match rather than by reference, an
    /// unselected one is appended, and the experience total is then recalculated.
    /// </summary>
    private void SelectItem(UIItemCtrl vItemCtrl)
    {
        CItem item = vItemCtrl.Item;
        if (vItemCtrl.IsSelect)
        {
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                if (item.ItemGuid == m_CacheSelectList[i].ItemGuid)
                {
                    m_CacheSelectList.RemoveAt(i);
                    vItemCtrl.SetSelect(false);
                    break;
                }
            }
        }
        else
        {
            vItemCtrl.SetSelect(true);
            m_CacheSelectList.Add(item);
        }
        SetExp();
    }

    #region 选择按钮点击
    /// <summary>
    /// Star dropdown handler: the header button toggles the panel, and each concrete star choice is
    /// saved, filtered and then closes the dropdowns.
    /// </summary>
    public void StarSelectBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);

        if (vObj==m_StarBtn)
        {
            m_StarPanel.SetActive(!m_StarPanel.activeSelf);
            m_StarArrow.SetActive(!m_StarArrow.activeSelf);
            m_StarArrowOpened.SetActive(!m_StarArrowOpened.activeSelf);
        }
        else if (vObj == m_TwoStarBtn)
        {
            m_StarSort = (int)(EStarSelectType.Type_TwoStar);
            PlayerPreferenceData.EquipTunShiStar = m_StarSort;
            // A concrete choice lifts any cancelled filter back to its default (Jie Any, Quality
            // Purple). Otherwise DoSelectBySort would see a cancel and reset all three filters
            // again.
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
                
            }
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (vObj == m_OneStarBtn)
        {
            m_StarSort = (int)(EStarSelectType.Type_OneStar);
            PlayerPreferenceData.EquipTunShiStar = m_StarSort;
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
               
            }
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (vObj == m_ZeroStarBtn)
        {
            m_StarSort = (int)(EStarSelectType.Type_ZeroStar);
            PlayerPreferenceData.EquipTunShiStar = m_StarSort;
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
                
            }
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (vObj == m_ClearStarBtn)
        {
            // ClearStar is not written to PlayerPreferenceData. DoSelectBySort then cancels all
            // three filters, so a reopen by the same player restores the last saved choices.
            m_StarSort = (int)(EStarSelectType.Type_ClearStar);
            DoSelectBySort();
            CloseSelectPanel();
        }
    }

    /// <summary>
    /// Quality dropdown handler, following the same pattern: a concrete choice is saved and
    /// restores a cancelled Jie to Any and a cleared Star to ZeroStar.
    /// </summary>
    public void QualitySelectBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);

        if (vObj == m_QualityBtn)
        {
            m_QualityPanel.SetActive(!m_QualityPanel.activeSelf);
            m_QualityArrow.SetActive(!m_QualityArrow.activeSelf);
            m_QualityArrowOpened.SetActive(!m_QualityArrowOpened.activeSelf);
        }     
        else if (vObj == m_RedBtn)
        {
            m_QualitySort = (int)(EQualitySelectType.Type_Red);
            PlayerPreferenceData.EquipTunShiQuality = m_QualitySort;
            
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
                
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }            
        else if (vObj == m_OrangeBtn)
        {
            m_QualitySort = (int)(EQualitySelectType.Type_Orange);
            PlayerPreferenceData.EquipTunShiQuality = m_QualitySort;
            
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
                
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }          
        else if (vObj == m_PurpleBtn)
        {
            m_QualitySort = (int)(EQualitySelectType.Type_Purple);
            PlayerPreferenceData.EquipTunShiQuality = m_QualitySort;
            
            if (m_JieSort == -1)
            {
                m_JieSort = 0;
                
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }          
        else if (vObj == m_QualityCancleBtn)
        {
            // Like the star clear, Cancel is not saved and makes DoSelectBySort cancel every
            // filter and deselect all items.
            m_QualitySort = (int)(EQualitySelectType.Type_Cancel);            
            DoSelectBySort();
            CloseSelectPanel();
        }
    }
    
    public void JieSelectBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);

        int type;
        // The option is identified by its GameObject name, not by reference. A name that fails to
        // parse leaves type at 0, which matches Type_Any.
        int.TryParse(vObj.name, out type);

        // The header is checked by reference first, so its name is never treated as a tier.
        if (vObj == m_JieBtn)
        {
            m_JiePanel.SetActive(!m_JiePanel.activeSelf);
            m_JieArrow.SetActive(!m_JieArrow.activeSelf);
            m_JieArrowOpened.SetActive(!m_JieArrowOpened.activeSelf);
        }        
        else if (type == (int)EJieSelectType.Type_Any)
        {
            // Every concrete tier branch below does the same four steps with only the value
            // changed: save, lift a cancelled Quality to Purple and a cleared Star to ZeroStar,
            // refilter, close the dropdowns.
            m_JieSort = (int)(EJieSelectType.Type_Any);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort ==3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();

        }              
        else if (type == (int)EJieSelectType.Type_1)
        {
            m_JieSort = (int)(EJieSelectType.Type_1);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort ==3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }         
        else if (type == (int)EJieSelectType.Type_2)
        {
            m_JieSort = (int)(EJieSelectType.Type_2);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_3)
        {
            m_JieSort = (int)(EJieSelectType.Type_3);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }

            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_4)
        {
            m_JieSort = (int)(EJieSelectType.Type_4);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_5)
        {
            m_JieSort = (int)(EJieSelectType.Type_5);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_6)
        {
            m_JieSort = (int)(EJieSelectType.Type_6);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }
            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_7)
        {
            m_JieSort = (int)(EJieSelectType.Type_7);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_8)
        {
            m_JieSort = (int)(EJieSelectType.Type_8);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }          
        else if (type == (int)EJieSelectType.Type_9)
        {
            m_JieSort = (int)(EJieSelectType.Type_9);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_10)
        {
            m_JieSort = (int)(EJieSelectType.Type_10);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_11)
        {
            m_JieSort = (int)(EJieSelectType.Type_11);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }          
        else if (type == (int)EJieSelectType.Type_12)
        {
            m_JieSort = (int)(EJieSelectType.Type_12);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }            
        else if (type == (int)EJieSelectType.Type_13)
        {
            m_JieSort = (int)(EJieSelectType.Type_13);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }         
        else if (type == (int)EJieSelectType.Type_14)
        {
            m_JieSort = (int)(EJieSelectType.Type_14);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }         
        else if (type == (int)EJieSelectType.Type_15)
        {
            m_JieSort = (int)(EJieSelectType.Type_15);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }         
        else if (type == (int)EJieSelectType.Type_16)
        {
            m_JieSort = (int)(EJieSelectType.Type_16);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }  
        else if (type == (int)EJieSelectType.Type_17)
        {
            m_JieSort = (int)(EJieSelectType.Type_17);
            PlayerPreferenceData.EquipTunShiJie = m_JieSort;
            if (m_QualitySort == 3)
            {
                m_QualitySort = 2;
            }

            if (m_StarSort == 3)
            {
                m_StarSort = 0;
            }
            DoSelectBySort();
            CloseSelectPanel();
        }
        else if (type == (int)EJieSelectType.Type_Cancel)
        {
            // The Jie cancel button's name must parse to -1 to reach this branch.
            m_JieSort = (int)(EJieSelectType.Type_Cancel);
            DoSelectBySort();
            CloseSelectPanel();
        }
    }
    #endregion

    #region 筛选物品
    /// <summary>
    /// Returns the candidate list: every ClassID 12 item first, sorted by quality, then eligible
    /// equipment sorted by quality, slot, tier and stars.
    /// </summary>
    List<CItem> GetTunShiList()
    {
        List<CItem> lstItem = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> itemList = new List<CItem>();
        List<CItem> equipList = new List<CItem>();

        for (int i = 0; i < lstItem.Count; i++)
        {
            CItem item = lstItem[i];
            // ClassID 12 items are taken regardless of quality or any equipment rule.
            if (item.GetCommonItemTab.ClassID == 12)
            {
                itemList.Add(item);
            }

         
            
                // Equipment qualifies only if it is not ShenZhuang, has quality of at least 3, has
                // a MenPaiRequire other than -1 and has an RMBAttribute of -1. Quality above 5 is
                // then skipped, so only qualities 3 to 5 remain.
                if (item.IsEquipMent()
                 && item.GetEquipAttrTab.IsShenZhuang == false
                 && item.GetQuality() >= 3
                 && item.GetCommonItemTab.MenPaiRequire != -1
                 && item.GetEquipAttrTab.RMBAttribute == -1
                 )
                {
                    if (item.GetQuality() > 5)
                    {
                        continue;
                    }

                    equipList.Add(item);
                }
            

        }

        // List.Sort is not stable, so items that tie on every compared key keep no guaranteed
        // relative order.
        itemList.Sort((CItem x, CItem  y) => {  return TunShiItemCompare(x, y); });
        equipList.Sort((CItem x, CItem y) => { return TunShiEquipCompare(x, y); });

        List<CItem> tunShiList = new List<CItem>();
        tunShiList.AddRange(itemList);
        tunShiList.AddRange(equipList);

        return tunShiList;
    }

    /// <summary>
    /// Reports whether an equipment item outranks a worn piece in the same slot by combat value. It
    /// returns false when the item has no equip table, when its job group differs from the
    /// player's, or when no worn piece shares its Component.
    /// </summary>
    bool IsBetterThanEquiped(CItem vItem)
    {
        bool isBetter = false;
        FB_EquipAttr currEquipAttr = vItem.GetEquipAttrTab;
        if (currEquipAttr == null)
        {
            return false;
        }
        // Integer division by 10 compares job groups rather than exact jobs. For example,
        // ChangeJobId 21 and MenPaiRequire 23 both give 2 and count as a match.
        if (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 != vItem.GetCommonItemTab.MenPaiRequire / 10)
        {
            return false;
        }
        List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        //获取位置和自己一样的装备
        for (int i = 0; i < equipList.Count; i++)
        {
            CItem item = equipList[i];
            FB_EquipAttr attr = item.GetEquipAttrTab;
            if (attr != null)
            {
                if (attr.Component == currEquipAttr.Component)
                {
                    // One weaker worn piece in the slot is enough to return true.
                    if(item.GetCombatValue() < vItem.GetCombatValue())
                    {
                        isBetter = true;
                        break;
                    }
                }
            }
        }

        return isBetter;
    }

    /// <summary>
    /// Sorts materials by ascending quality only.
    /// </summary>
    public int TunShiItemCompare(CItem x, CItem y)
    {
        int compareFlag;

        compareFlag = x.GetQuality() - y.GetQuality();

        return compareFlag;
    }

    /// <summary>
    /// Sorts equipment ascending by quality, then Component, then JieLvl, then StartCount, each key
    /// used only when all earlier ones tie.
    /// </summary>
    public int TunShiEquipCompare(CItem x, CItem y)
    {
        int compareFlag;

        if (x.GetQuality() == y.GetQuality())
        {
            if (x.GetEquipAttrTab.Component == y.GetEquipAttrTab.Component)
            {
                if (x.GetEquipAttrTab.JieLvl == y.GetEquipAttrTab.JieLvl)
                {
                    compareFlag = x.StartCount - y.StartCount;
                }
                else
                {
                    compareFlag = x.GetEquipAttrTab.JieLvl - y.GetEquipAttrTab.JieLvl;
                }
            }
            else
            {
                compareFlag = x.GetEquipAttrTab.Component - y.GetEquipAttrTab.Component;
            }
        }
        else
        {
            compareFlag = x.GetQuality() - y.GetQuality();
        }

        return compareFlag;
    }
    #endregion

    #region 筛选相关处理
    /// <summary>
    /// Rebuilds m_CacheSelectList from the current filters, updates the header labels, then syncs
    /// cell highlights and the experience total through ResetSelect.
    /// </summary>
    private void DoSelectBySort()
    {
        m_CacheSelectList.Clear();

        // Cancelling any one filter cancels all three and leaves the selection empty. This is why
        // the handlers lift cancelled filters when a concrete value is picked.
        if (m_QualitySort == 3
            || m_JieSort == -1
            || m_StarSort == 3)
        {
            m_QualitySort = 3;
            m_JieSort = -1;
            m_StarSort = 3;
            SetSelectBtnName(m_QualitySort, m_JieSort, m_StarSort);
            ResetSelect();
            return;
        }

        SetSelectBtnName(m_QualitySort, m_JieSort, m_StarSort);
        for (int k=0;k< m_ShowList.Length;k++)
        {
            var item = m_ShowList[k];
            if (item != null && item.GetCommonItemTab!=null)
            {
                // While the filters are active, every ClassID 12 item is auto-selected.
                if (item.GetCommonItemTab.ClassID == 12)
                {
                    m_CacheSelectList.Add(item);
                }

                if (item.IsEquipMent())
                {
                    bool canAdd1 = false;
                    bool canAdd2 = false;
                    bool canAdd3 = false;
                    bool canAdd4 = false;

                    // Each threshold accepts its quality and everything below it: Red allows up to
                    // 5, Orange up to 4, Purple up to 3.
                    switch (m_QualitySort)
                    {
                       
                        case (int)EQualitySelectType.Type_Red:
                            canAdd1 = item.GetQuality() <= 5;
                            break;
                        case (int)EQualitySelectType.Type_Orange:
                            canAdd1 = item.GetQuality() <= 4;
                            break;
                        case (int)EQualitySelectType.Type_Purple:
                            canAdd1 = item.GetQuality() <= 3;
                            break;
                    }

                    // Tier N accepts JieLvl up to N, and Any accepts every tier.
                    switch (m_JieSort)
                    {
                        case (int)EJieSelectType.Type_17:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 17;
                            break;
                        case (int)EJieSelectType.Type_16:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 16;
                            break;
                        case (int)EJieSelectType.Type_15:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 15;
                            break;
                        case (int)EJieSelectType.Type_14:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 14;
                            break;
                        case (int)EJieSelectType.Type_13:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 13;
                            break;

                        case (int)EJieSelectType.Type_12:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 12;
                            break;
                        case (int)EJieSelectType.Type_11:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 11;
                            break;
                        case (int)EJieSelectType.Type_10:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 10;
                            break;
                        case (int)EJieSelectType.Type_9:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 9;
                            break;
                        case (int)EJieSelectType.Type_8:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 8;
                            break;

                        case (int)EJieSelectType.Type_7:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 7;
                            break;
                        case (int)EJieSelectType.Type_6:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 6;
                            break;
                        case (int)EJieSelectType.Type_5:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 5;
                            break;
                        case (int)EJieSelectType.Type_4:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 4;
                            break;
                        case (int)EJieSelectType.Type_3:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 3;
                            break;

                        case (int)EJieSelectType.Type_2:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 2;
                            break;
                        case (int)EJieSelectType.Type_1:
                            canAdd2 = item.GetEquipAttrTab.JieLvl <= 1;
                            break;
                        case (int)EJieSelectType.Type_Any:
                            canAdd2 = true;
                            break;
                    }

                    // TwoStar accepts up to 2 stars, OneStar up to 1, and ZeroStar only 0.
                    switch (m_StarSort)
                    {
                        case (int)EStarSelectType.Type_TwoStar:
                            canAdd3 = item.StartCount <= 2;
                            break;
                        case (int)EStarSelectType.Type_OneStar:
                            canAdd3 = item.StartCount <= 1;
                            break;
                        case (int)EStarSelectType.Type_ZeroStar:
                            canAdd3 = item.StartCount == 0;
                            break;
                    }

                    // Equipment that beats a worn piece in its slot is never auto-selected.
                    canAdd4 = !IsBetterThanEquiped(item);
                    // Example: with Orange, tier 5 and OneStar, a quality-4 item at JieLvl 5 with
                    // 1 star is selected if it is not better than worn gear, while a quality-5
                    // item fails canAdd1.
                    if (canAdd1 && canAdd2 && canAdd3 && canAdd4)
                    {
                        m_CacheSelectList.Add(item);
                    }
                }
            }
        }
       
        ResetSelect();
    }

    /// <summary>
    /// Highlights each pooled cell whose current item is in the selection and clears the rest, then
    /// refreshes the experience total.
    /// </summary>
    private void ResetSelect()
    {
        for (int i = 0;i < WrapSVContent.transform.childCount; i++)
        {
            if (m_CacheSelectList.Contains(m_CacheItemList[i].Item))
            {
                m_CacheItemList[i].SetSelect(true);
            }
            else
            {
                m_CacheItemList[i].SetSelect(false);
            }
        }
        SetExp();
    }

    /// <summary>
    /// Sums UseParam times ItemCount over the selection. For example, 100×3 plus 50×1 gives 350,
    /// and at VIP 4 or above this becomes 525.
    /// </summary>
    private void SetExp()
    {
        long exp = 0;
        if (m_CacheSelectList.Count>0)
        {
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                exp += m_CacheSelectList[i].GetCommonItemTab.UseParam*m_CacheSelectList[i].ItemCount;
            }
            if (GameManager.gameManager.PlayerDataPool.VipLvl >= 4)
            {
                // Integer division rounds the bonus down; for example, 101 becomes 151.
                exp += (exp / 2);
            }

            m_Explabel.text = exp.ToString();
        }
        else
        {
            m_Explabel.text = "0";
        }
        
        // Fires even when the total is 0, so listeners always receive the current value.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulAddExpIcon, exp);
    }

    /// <summary>
    /// Each header button needs a child named "Label". A value without a case here, such as Jie 16
    /// or 17, leaves that label's text unchanged.
    /// </summary>
    private void SetSelectBtnName(int nQualitySort, int nJieSort, int nStarSort)
    {
        UILabel labelQuality = m_QualityBtn.transform.Find("Label").GetComponent<UILabel>();
        UILabel labelJie = m_JieBtn.transform.Find("Label").GetComponent<UILabel>();
        UILabel labelStar = m_StarBtn.transform.Find("Label").GetComponent<UILabel>();

        

        switch (nQualitySort)
        {
            case (int)EQualitySelectType.Type_Red:
                labelQuality.text = StrDictionary.GetClientDictionaryString(1662383);
                break;
            case (int)EQualitySelectType.Type_Orange:
                labelQuality.text = StrDictionary.GetClientDictionaryString(1662384);
                break;
            case (int)EQualitySelectType.Type_Purple:
                labelQuality.text = StrDictionary.GetClientDictionaryString(1662385);
                break;
            case (int)EQualitySelectType.Type_Cancel:
                labelQuality.text = StrDictionary.GetClientDictionaryString(1662386);
                break;
        }

        switch (nJieSort)
        {
            case (int)EJieSelectType.Type_15:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662387);
                break;
            case (int)EJieSelectType.Type_14:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662388);
                break;
            case (int)EJieSelectType.Type_13:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662389);
                break;

            case (int)EJieSelectType.Type_12:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662390);
                break;
            case (int)EJieSelectType.Type_11:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662391);
                break;
            case (int)EJieSelectType.Type_10:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662392);
                break;
            case (int)EJieSelectType.Type_9:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662393);
                break;
            case (int)EJieSelectType.Type_8:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662394);
                break;

            case (int)EJieSelectType.Type_7:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662395);
                break;
            case (int)EJieSelectType.Type_6:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662396);
                break;
            case (int)EJieSelectType.Type_5:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662397);
                break;
            case (int)EJieSelectType.Type_4:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662398);
                break;
            case (int)EJieSelectType.Type_3:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662399);
                break;

            case (int)EJieSelectType.Type_2:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662400);
                break;
            case (int)EJieSelectType.Type_1:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662091);
                break;
            case (int)EJieSelectType.Type_Any:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662090);
                break;
            case (int)EJieSelectType.Type_Cancel:
                labelJie.text = StrDictionary.GetClientDictionaryString(1662386);
                break;
        }

        switch (nStarSort)
        {
            case (int)EStarSelectType.Type_TwoStar:
                labelStar.text = StrDictionary.GetClientDictionaryString(1669501);
                break;
            case (int)EStarSelectType.Type_OneStar:
                labelStar.text = StrDictionary.GetClientDictionaryString(1669502);
                break;
            case (int)EStarSelectType.Type_ZeroStar:
                labelStar.text = StrDictionary.GetClientDictionaryString(1669503);
                break;
            case (int)EStarSelectType.Type_ClearStar:
                labelStar.text = StrDictionary.GetClientDictionaryString(1669504);
                break;
        }
    }

    /// <summary>
    /// Closes whichever dropdowns are open and restores their closed-arrow icons. Dropdowns that
    /// are already closed are left untouched.
    /// </summary>
    public void CloseSelectPanel()
    {
        if (m_QualityPanel.activeSelf)
        {
            m_QualityPanel.SetActive(false);
            m_QualityArrow.SetActive(true);
            m_QualityArrowOpened.SetActive(false);
        }
        if (m_JiePanel.activeSelf)
        {
            m_JiePanel.SetActive(false);
            m_JieArrow.SetActive(true);
            m_JieArrowOpened.SetActive(false);
        }
        if(m_StarPanel.activeSelf)
        {
            m_StarPanel.SetActive(false);
            m_StarArrow.SetActive(true);
            m_StarArrowOpened.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// With an empty selection only a tip is shown. Otherwise the send goes ahead directly, or
    /// through an OK/Cancel box whose OK runs SendTunShi.
    /// </summary>
    public void TunShiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_CacheSelectList.Count > 0)
        {
            bool hasTwoStar = false;
            for (int i = 0; i < m_CacheSelectList.Count; i++)
            {
                if (m_CacheSelectList[i].IsEquipMent())
                {
                    // The confirmation box is triggered by any selected equipment with 2 or more
                    // stars or a positive RMBAttribute.
                    if (m_CacheSelectList[i].StartCount >= 2 || m_CacheSelectList[i].GetEquipAttrTab.RMBAttribute > 0)
                    {
                        hasTwoStar = true;
                        break;
                    }
                }
            }
            if (hasTwoStar)
            {
                string msg = StrDictionary.GetClientDictionaryString(1662401);
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11814), msg, SendTunShi);
            }
            else
            {
                SendTunShi();
            }
        }
        else
        {
            MessageTipManager.ShowTips(1662402);
        }
    }

    /// <summary>
    /// Set on the first send and not reset in this class, so a repeated confirm or click after that
    /// does nothing.
    /// </summary>
    bool bClick = false;
    void SendTunShi()
    {
        if (bClick == true)
        {
            return;
        }

        bClick = true;
        // Spawns one effect per cell that is both selected and inside the viewport, placed at that
        // cell's local position.
        for (int i = 0; i < m_CacheItemList.Count; i++)
        {
            if (m_CacheItemList[i].IsSelect && IsVisible(m_CacheItemList[i]))
            {
                GameObject effectObj = GameObject.Instantiate(m_TunShiEffect, m_TunShiEffectRoot.transform);
                effectObj.transform.localPosition = m_CacheItemList[i].transform.localPosition;
            }
            
        }
        // The tween only moves alpha between 1 and 0.99, so it serves as a 0.6-second delay before
        // ClosePanelOnSend. Sending requires a TweenAlpha on this object.
        TweenAlpha ta = gameObject.GetComponent<TweenAlpha>();
        if (ta != null)
        {
            ta.duration = 0.6f;
            ta.from = 1;
            ta.to = 0.99f;
            ta.SetOnFinished(ClosePanelOnSend);
            ta.PlayReverse();
        }

    }

    /// <summary>
    /// Sends the GUIDs of the whole selection, including items scrolled out of view, then closes
    /// this UI.
    /// </summary>
    void ClosePanelOnSend()
    {
        CG_EquipTunShi_Ask cmd = new CG_EquipTunShi_Ask();
        List<long> itemIdList = new List<long>();
        for (int i = 0; i < m_CacheSelectList.Count; i++)
        {
            CItem item = m_CacheSelectList[i];
            itemIdList.Add(item.ItemGuid);
        }
        cmd.ItemGuid.AddRange(itemIdList);
        NetworkSystem.Instance.SendMessage(cmd);

        UIManager.CloseUI((int)EUIModel.TipEquipTunShi);
    }

    /// <summary>
    /// Treats a cell as visible when its position, in scroll-view local space, lies between the
    /// panel's bottom and top edges. Only the vertical axis is tested.
    /// </summary>
    bool IsVisible(UIItemCtrl vCutItem)
    {
        bool result = false;
        if (vCutItem != null && m_ItemScrollView && m_ItemScrollView.panel)
        {
            // NGUI orders panel corners bottom-left, top-left, top-right, bottom-right, so index 1
            // gives the top edge and index 0 the bottom.
            Vector3[] corners = m_ItemScrollView.panel.worldCorners;
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = corners[i];

                v = m_ItemScrollView.transform.InverseTransformPoint(v);
                corners[i] = v;
            }

            Vector3 newv = m_ItemScrollView.transform.InverseTransformPoint(vCutItem.transform.position);
            if (newv.y <= corners[1].y)
            {
                UIWidget widget = vCutItem.gameObject.GetComponent<UIWidget>();
                if (widget != null)
                {
                    var height = widget.height;
                    if (newv.y >= corners[0].y)
                    {
                        result = true;
                    }
                }
                else
                {
                    // A cell without a UIWidget counts as visible once it is below the top edge.
                    result = true;
                }
            }
        }
        return result;
    }

    #region 展示item循环列表


    /// <summary>
    /// 30 cell objects are pooled and recycled, and 86 is the per-cell size passed to the wrap
    /// content.
    /// </summary>
    const int InitCount = 3 * 10;
    const int ItemSize = 86;
    /// <summary>
    /// Indexed by the real list index that the wrap content reports to OnGoToBack.
    /// </summary>
    CItem[] m_ShowList;
    int TotleCount;

    /// <summary>
    /// Builds the candidate array, sets up the recycling scroll content, then creates the pooled
    /// cells.
    /// </summary>
    void InitLoopItemList()
    {
        List<CItem> lstItem = GetTunShiList();
        TotleCount = lstItem.Count;
        m_ShowList = new CItem[TotleCount] ;

        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        // The same callback is passed for both recycle directions, since each call just binds the
        // real index to the given cell.
        WrapSVContent.Init(ItemSize, TotleCount, InitCount, OnGoToBack, OnGoToBack);
        CalShowItemCount();
        CalShowArrayList();
        CreateItemObj(InitCount);
    }

    /// <summary>
    /// Instantiates the pooled cells under the wrap content, names each by its index, and binds the
    /// first m_ShowList entries.
    /// </summary>
    void CreateItemObj(int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            GameObject itemObj = GameObject.Instantiate(m_ItemObj, WrapSVContent.transform);
            itemObj.name = i.ToString();
            itemObj.transform.localPosition = new Vector3(1, 1, 1);
            itemObj.transform.localRotation = Quaternion.identity;
            itemObj.transform.localScale = new Vector3(1, 1, 1);
            itemObj.SetActive(true);
           
            UIItemCtrl t_ItemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj); 
             m_CacheItemList.Add(t_ItemCtrl);

            if (i< m_ShowList.Length)
            {
                CItem item = m_ShowList[i];
                t_ItemCtrl.ChangeItem(item , m_ItemCtrlBitNum);
                // The closure captures the control rather than the item, so after recycling a
                // click acts on whatever item the cell shows at that moment.
                t_ItemCtrl.SetButtonClick(new EventDelegate(() =>
                {
                    SelectItem(t_ItemCtrl);
                }));
            }
            else
            {
                // When there are fewer than 30 items, the extra cells show empty and get no click
                // handler.
                t_ItemCtrl.ChangeItem(null, m_ItemCtrlBitNum);
            }

        }

        WrapSVContent.CalChild(WrapSVContent.transform);
    }

    /// <summary>
    /// Called when a cell scrolls into a new slot. Indexes outside the item range leave the cell as
    /// it was.
    /// </summary>
    void OnGoToBack(int nRealIndex, GameObject go)
    {
        if (nRealIndex >= 0 && nRealIndex < TotleCount)
        {
            if (go.activeSelf == false)
            {
                go.SetActive(true);
            }
            UIItemCtrl ctrl = ComponentFactory.Inst.GetComponent<UIItemCtrl>(go);
            if (ctrl == null)
            {
                return;
            }
            CItem item = m_ShowList[nRealIndex];
            ctrl.ChangeItem(item , m_ItemCtrlBitNum);
            // Only sets the highlight on; any clearing is left to ChangeItem or ResetSelect.
            if (m_CacheSelectList.Contains(item))
            {
                ctrl.SetSelect(true);
            }
        }
    }

    int m_ItemCtrlBitNum = 0x1FFFFF;

    /// <summary>
    /// Pads the count and then caps it at the array length. For example, 23 items: 23 % 5 is 3, 23
    /// + 7 gives 30, and the cap returns 23.
    /// </summary>
    void CalShowItemCount()
    {
        int nSettingCount = TotleCount;
        int nSurplus = nSettingCount % 5;
        nSettingCount += (10 - nSurplus);
        nSettingCount = Math.Min(m_ShowList.Length , nSettingCount);
        WrapSVContent.SetTotalSize(nSettingCount);
    }

    /// <summary>
    /// Calls GetTunShiList a second time and copies it in order. The backpack must not have grown
    /// since the array was sized, or the copy runs past its end.
    /// </summary>
    void CalShowArrayList()
    {
        List<CItem> lstItem = GetTunShiList();
        int list = 0;
        int add = 0;
        while (list < lstItem.Count)
        {
            m_ShowList[add] = lstItem[list];
            add++;
            list++;
        }
    }
    #endregion

    #region types

    /// <summary>
    /// Jie filter values: -1 cancels all filters, 0 accepts any tier, and 1 to 17 give the highest
    /// tier accepted.
    /// </summary>
    private enum EJieSelectType
    {
        Type_Cancel = -1,
        Type_Any,
        Type_1,
        Type_2,
        Type_3,
        Type_4,
        Type_5,
        Type_6,
        Type_7,
        Type_8,
        Type_9,
        Type_10,
        Type_11,
        Type_12,
        Type_13,
        Type_14,
        Type_15,
        Type_16,
        Type_17

    }

    /// <summary>
    /// Quality filter values 0 to 3, where Cancel (3) cancels all filters.
    /// </summary>
    private enum EQualitySelectType
    {
        Type_Red,
        Type_Orange,
        Type_Purple,
        Type_Cancel
    }

    /// <summary>
    /// Star filter values 0 to 3, where ClearStar (3) cancels all filters.
    /// </summary>
    private enum EStarSelectType
    {
        Type_ZeroStar,
        Type_OneStar,
        Type_TwoStar,
        Type_ClearStar
    }
    #endregion
}
