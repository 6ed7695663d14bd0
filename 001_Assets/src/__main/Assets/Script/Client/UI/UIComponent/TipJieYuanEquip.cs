/*
 * Builds and runs a tooltip panel for one JieYuan equipment piece. Init binds the prefab's widgets
 * once and looks up the config row by the item's id. It then fills the header and builds the base,
 * decompose and suit attribute sub-tips under their root objects. For equipped pieces it adds a
 * strengthen suffix, then sets up the obtain-path panel and sizes the scroll area from the
 * sub-tips' heights. After a successful Init, a per-frame timer drives Update, which clears the
 * item control's selection when a click or new touch lands outside the panel.
 */
using System.Text;
using Shark;
using UnityEngine;

public class TipJieYuanEquip : ComponentBase
{
    //----------------------
    public GameObject m_BgIcon;
    public UISprite m_QuailtyBg;
    public Transform m_QuailtyBgTr;
    public JieYuanItemCtrl m_EquipCtrl;
    public UILabel m_ItemName;
    public UILabel m_JieYuanComonent;
    public UILabel m_LevelLimit;
    public UILabel m_JieYuanCombatPower;
    public UIScrollView m_EquipScrollView;
    private UIWidget m_Widget;
    private BoxCollider m_Collider;
    private GameObject m_Slider;

    public GameObject m_BaseAttrRoot;
    public GameObject m_FenJieAttrRoot;
    public GameObject m_SuitAttrRoot;
    public GameObject m_BaseAttrTip;
    public GameObject m_FenJieAttrTip;
    public GameObject m_SuitAttrTip;

    // 获取途径
    GameObject m_GetPath;
    UILabel m_NoPathLab;
    public bool m_IsGetPath = false;

    public BoxCollider m_CenterBox;
    public UIWidget m_AnchorWidget;
    public UISprite m_JieYuanSymbol;

    //------------------

    private SMDJieYuanItemUnit m_EquipItem;
    private FB_JieYuanBase m_Data;
    private JieYuanItemCtrl m_ItemCtrl;
    private GameObject m_ButtonGo;

    private bool m_bIsCompare;//是否需要折算战力比较
    AttributeList attriList;

    GameObject m_QualityEffect_Cheng;
    GameObject m_QualityEffect_Hong;
    GameObject m_QualityEffect_Jin;
    GameObject m_QualityEffect_TGHong;
    GameObject m_QualityEffect_TGJin;
    string m_QualityEffect_Cheng_Name;
    string m_QualityEffect_Hong_Name;
    string m_QualityEffect_Jin_Name;
    string m_QualityEffect_TGHong_Name;
    string m_QualityEffect_TGJin_Name;
#region  ComponetMegerd

    /// <summary>
    /// The body runs once per instance, because attriList stays non-null afterwards and later Init
    /// calls reuse the bound references. Each widget comes from a fixed slot of the prefab's
    /// AttributeList, so the prefab's slot order must match these indices or the wrong objects get
    /// bound.
    /// </summary>
    private void InitAttr()
    {
        if (attriList == null)
        {
            // The effect-instance names are fixed strings so SetQualityEffect can find an already
            // spawned effect child by name and reuse it.
            m_QualityEffect_Cheng_Name = "m_QualityEffect_Cheng_Name";
            m_QualityEffect_Hong_Name = "m_QualityEffect_Hong_Name";
            m_QualityEffect_Jin_Name = "m_QualityEffect_Jin_Name";
            m_QualityEffect_TGHong_Name = "m_QualityEffect_TGHong_Name";
            m_QualityEffect_TGJin_Name = "m_QualityEffect_TGJin_Name";

            attriList = GetAttrList();

            m_BgIcon = attriList.m_lstGameObj[14];
            m_EquipCtrl = CheckAndAddComp<JieYuanItemCtrl>(attriList.m_lstGameObj[15]);
            m_EquipScrollView = attriList.m_lstGameObj[5].GetComponent<UIScrollView>();
            m_BaseAttrRoot = attriList.m_lstGameObj[12];
            m_SuitAttrRoot = attriList.m_lstGameObj[13];

            m_BaseAttrTip = attriList.m_lstGameObj[16];
            m_FenJieAttrTip = attriList.m_lstGameObj[17];
            m_SuitAttrTip = attriList.m_lstGameObj[18];

            m_FenJieAttrRoot = attriList.m_lstGameObj[19];

            m_Widget = attriList.m_lstGameObj[20].GetComponent<UIWidget>();
            // The collider sits on the scroll widget's own object, and UpdateSize enables it only
            // when the content overflows.
            m_Collider = m_Widget.transform.GetComponent<BoxCollider>();
            m_Slider = attriList.m_lstGameObj[21];
            m_GetPath = attriList.m_lstGameObj[22];

            m_QuailtyBg = attriList.m_lstSprite[0];
            m_QuailtyBgTr = m_QuailtyBg.transform;

            m_ItemName = attriList.m_lstLabel[0];
            m_JieYuanComonent = attriList.m_lstLabel[2];
            m_LevelLimit = attriList.m_lstLabel[4];
            m_JieYuanCombatPower = attriList.m_lstLabel[3];

            m_NoPathLab = attriList.m_lstLabel[9];
            m_JieYuanSymbol = attriList.m_lstSprite[9];

            m_QualityEffect_Cheng =  attriList.m_lstGameObj[6];
            m_QualityEffect_Hong = attriList.m_lstGameObj[7];
            m_QualityEffect_Jin = attriList.m_lstGameObj[8];
            m_QualityEffect_TGHong = attriList.m_lstGameObj[9];
            m_QualityEffect_TGJin = attriList.m_lstGameObj[10];

        }
    }

    /// <summary>
    /// Order matters here. Widgets must be bound before anything reads them, and InitBaseInfo must
    /// set the name before InitStrengthInfo appends to it. UpdateSize must run after the sub-tips
    /// exist because it reads their heights. An unknown config id returns before the update timer
    /// is created, so such a tip never checks for outside clicks.
    /// </summary>
    public void Init(SMDJieYuanItemUnit itemUnit, bool bIsGetPath)
    {
        m_IsGetPath = bIsGetPath;

        // 自动解析组件
        InitAttr();

        m_bIsCompare = false;
        // The control comes from the shared player data pool, and CheckToClose treats hits on its
        // GameObject as inside the tip.
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl;
        m_EquipItem = itemUnit;
        if (m_ItemCtrl != null)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        m_Data = FB_JieYuanBaseProvider.Instance.GetDataById(itemUnit.Id);

        if (m_Data == null)
        {
            return;
        }

        bool bIsInEquip = false;

        if (m_EquipItem != null)
        {
            // An item counts as equipped when the equipped-item lookup by Guid finds it. That
            // decides both the comparison flag and whether a strengthen suffix is shown.
            bIsInEquip = (GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInEquipByGuid(m_EquipItem.Guid) != null);
        }


        //是这个ItemInfo不为NULL。而且不是已经装备的道具话。
        if (m_EquipItem != null && !bIsInEquip)
        {
            m_bIsCompare = true;//则是排序攻击比较
        }

        InitBaseInfo();
        InitBaseAttr();
        InitFenJieAttr();
        InitSuitAttr();
        InitSpecialSymbol();

        // Strengthen level belongs to the equipped slot, so only worn pieces show it.
        if (m_EquipItem != null && bIsInEquip)
        {
            InitStrengthInfo();
        }

        InitGetPath();

        UpdateSize();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitBaseInfo()
    {
        // Passing the config id with an empty level label shows the icon without a level number.
        m_EquipCtrl.ChangeItem(m_Data.ID, true);
        m_EquipCtrl.SetLevelLabel(string.Empty);

        FB_JieYuanSuitInfo jieYuanSuitInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(m_Data.SuitId);
	    if (jieYuanSuitInfo != null)
	    {
            // The quality colour tag opens the string and [-] closes it. With a suit row, the suit
            // name is placed before the piece name.
            m_ItemName.text = string.Format("{0}{1}[-]", Utils.GetFellowNameColor(m_Data.Quality), jieYuanSuitInfo.Name + m_Data.Name);
	    }
	    else
	    {
            m_ItemName.text = string.Format("{0}{1}[-]", Utils.GetFellowNameColor(m_Data.Quality),m_Data.Name);
	    }

        m_JieYuanComonent.text = JieYuanData.GetJieYuanComponentName((EJieYuanComponent)(m_Data.Component));
        m_LevelLimit.text = Utils.GetLvlString(m_Data.UnLockLevel,true);
        // Red marks a piece the player cannot use yet, e.g. unlock level 60 at player level 55.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < m_Data.UnLockLevel)
        {
            m_LevelLimit.color = Color.red;
        }
        else
        {
            m_LevelLimit.color = Color.white;
        }

        if (m_QuailtyBg != null)
        {
            m_QuailtyBg.spriteName = Singleton<TipsManager>.Instance.GetQualityBg(m_Data.Quality);

            SetQualityEffect(m_Data.Quality);
        }
    }

    private void InitStrengthInfo()
    {
        // Strengthen level is read per component slot, not per item. For level 3 the name gains
        // the colour-tagged suffix [5FFFB9FF]+3[-], while level 0 or below adds nothing.
        int strengthProp = GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanStrengthenLevel(m_Data.Component);
        if (strengthProp > 0)
        {
            // The builder comes from a pool and is recycled only after ToString has produced the
            // string.
            StringBuilder bs = MyStrBuilder.Get();
            bs.Append("[5FFFB9FF]");
            bs.Append("+");
            bs.Append(strengthProp);
            bs.Append("[-]");
            string strength = bs.ToString();
            MyStrBuilder.Recycle(bs);
            m_ItemName.text += strength;
        }
    }

    //Update Tip's Height & Collider
    private void UpdateSize()
    {
        // Sums the visible sub-tip heights, with a 10px gap before the suit block, against a 265px
        // viewport. Example: base 150 and suit 80 put the suit root at y -160 and give 240. That
        // is under 265, so it becomes 244 and the widget is 244 high, raised 10 (21/2 in integer
        // division). The decompose block moves up 21 and the background becomes 489, plus 85 with
        // an obtain path.
        int nTotalHight = 0;
        if (m_BaseAttrRoot.transform.childCount>0)
        {
            JieYuanBaseAttrTip jYuanBaseAttrTip = CheckAndAddComp<JieYuanBaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
            if (jYuanBaseAttrTip.gameObject.activeSelf)
            {
                nTotalHight += jYuanBaseAttrTip.BaseAttrHeight;
            }
            
        }

        if (m_SuitAttrRoot.transform.childCount > 0)
        {
            JieYuanSuitAttrTip jYuanSuitAttrTip = CheckAndAddComp<JieYuanSuitAttrTip>(m_SuitAttrRoot.transform.GetChild(0).gameObject);
            if (jYuanSuitAttrTip.gameObject.activeSelf)
            {
                nTotalHight += 10;
                m_SuitAttrRoot.transform.localPosition = new Vector3(0, -nTotalHight, 0);
                nTotalHight += jYuanSuitAttrTip.AttrHeight;
            }
        }

        // Content of 265 or more keeps the full-size viewport, resets the offsets, and turns on
        // the collider and slider so the list can scroll.
        if (nTotalHight >= 265)
        {
            m_Widget.height = 265;
            m_Widget.transform.localPosition = Vector3.zero;
            m_FenJieAttrRoot.transform.localPosition = Vector3.zero;
            m_BgIcon.GetComponent<UISprite>().height = 510;

            if (m_IsGetPath)
            {
                m_BgIcon.GetComponent<UISprite>().height += 85;
            }

            m_Collider.enabled = true;
            if (!m_Slider.activeSelf)
            {
                m_Slider.SetActive(true);
            }
            
        }
        else
        {
            nTotalHight += 4;
            int temp = 265 - nTotalHight;
            m_Widget.height = nTotalHight;
            m_Widget.transform.localPosition = new Vector3(0, temp / 2, 0);
            m_FenJieAttrRoot.transform.localPosition = new Vector3(0, temp, 0);
            m_BgIcon.GetComponent<UISprite>().height = 510 - temp; ;

            if (m_IsGetPath)
            {
                m_BgIcon.GetComponent<UISprite>().height += 85;
            }

            m_Collider.enabled = false;

            if (m_Slider.activeSelf)
            {
                m_Slider.SetActive(false);
            }
        }

        // Called after resizing so the scroll view starts again at the top of its content.
        m_EquipScrollView.ResetPosition();
    }

    /// <summary>
    /// 根据品阶设置特效
    /// </summary>
    /// <param name="nQuality"></param>
    private void SetQualityEffect(int nQuality)
    {
        if (m_QuailtyBg == null)
        {
            return;
        }

        // Every existing effect child is hidden first, so at most one quality effect is visible
        // afterwards.
        for (int i = 0; i < m_QuailtyBgTr.childCount; i++)
        {
            m_QuailtyBgTr.GetChild(i).gameObject.SetActive(false);
        }

        //JieYuanQuality。FORMAL_QUALITY_NUM 3 乳白 ，4 橙
        if (nQuality < 4)
        { 
            return;
        }

        // Qualities 4, 5 and 6 or above pick the three effects. Each effect is found by its fixed
        // name, or spawned once from its prefab with NGUITools.AddChild and named so the next call
        // reuses it.
        Transform tr = null;
        if (nQuality == 4)
        {
            tr = m_QuailtyBgTr.Find(m_QualityEffect_Cheng_Name);
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                return;
            }

            tr = NGUITools.AddChild(m_QuailtyBg.gameObject, m_QualityEffect_Cheng).transform;
            tr.name = m_QualityEffect_Cheng_Name;
            tr.gameObject.SetActive(true);

            return;
        }
        else if (nQuality == 5)//红
        {
            tr = m_QuailtyBgTr.Find(m_QualityEffect_Hong_Name);
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                return;
            }

            tr = NGUITools.AddChild(m_QuailtyBg.gameObject, m_QualityEffect_Hong).transform;
            tr.name = m_QualityEffect_Hong_Name;
            tr.gameObject.SetActive(true);
            return;
        }
        else if (nQuality >= 6)
        {
            tr = m_QuailtyBgTr.Find(m_QualityEffect_Jin_Name);
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                return;
            }

            tr = NGUITools.AddChild(m_QuailtyBg.gameObject, m_QualityEffect_Jin).transform;
            tr.name = m_QualityEffect_Jin_Name;
            tr.gameObject.SetActive(true);
            return;
        }

        return;

    }
    


    private void InitBaseAttr()
    {   
	    // The sub-tip is built only while the root has no child. Once built, later calls leave the
	    // existing sub-tip and the combat power label as they are.
	    if (m_BaseAttrTip != null && m_BaseAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip);
            JieYuanBaseAttrTip tip = CheckAndAddComp<JieYuanBaseAttrTip>(go);
            tip.InitJieYuanBaseAttr(m_Data, m_EquipItem, m_bIsCompare);
            // The cast truncates, e.g. 1234.9 shows as 1234.
            m_JieYuanCombatPower.text = "" + (int)(tip.BaseCombatPower);
        }
    }

    private void InitFenJieAttr()
    {
        if (m_FenJieAttrTip != null && m_FenJieAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_FenJieAttrRoot, m_FenJieAttrTip);
            JieYuanFenJieTip tip = CheckAndAddComp<JieYuanFenJieTip>(go);
            tip.InitFenJie(m_Data);
        }
    }

    public void InitSuitAttr()
    {
        if (m_SuitAttrTip != null && m_SuitAttrRoot.transform.childCount == 0)
        {
            // Pieces with SuitId 0 get no suit block, so UpdateSize finds no child under the suit
            // root and adds no height for it.
            if (m_Data.SuitId != 0)
            {
                GameObject go = NGUITools.AddChild(m_SuitAttrRoot, m_SuitAttrTip);

                JieYuanSuitAttrTip tip = CheckAndAddComp<JieYuanSuitAttrTip>(go);
                tip.InitSuitAttr(m_Data,false);
            }
        }
    }


    public void ShowBtn()
    {
        if (m_ItemCtrl == null || m_EquipItem == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInEquipByGuid(m_EquipItem.Guid);
    }

    #endregion

    #region  获取途径

    /// <summary>
    /// Must run before UpdateSize, which adds 85px to the background while m_IsGetPath is true.
    /// Missing config data or a false flag clears the flag and hides the panel. Otherwise the panel
    /// shows the dictionary text keyed by the path row's NoPathID, or stays hidden with an error
    /// log when the row is absent.
    /// </summary>
    public void InitGetPath()
    {
        if (m_Data == null || !m_IsGetPath)
        {
            m_IsGetPath = false;
            if (m_GetPath.activeSelf)
            {
                m_GetPath.SetActive(false);
            }
            return;
        }

        FB_GetPathInfo pathInfo = FB_GetPathInfoProvider.Instance.GetDataById(m_Data.GetPathId);
        if (pathInfo != null)
        {
            if (!m_GetPath.activeSelf)
            {
                m_GetPath.SetActive(true);
            }
            m_NoPathLab.text = StrDictionary.GetClientDictionaryString(pathInfo.NoPathID);
        }
        else
        {
            if (m_GetPath.activeSelf)
            {
                m_GetPath.SetActive(false);
            }
            LogModule.ErrorLog("FB_GetPathInfo表 ID 為 " + m_Data.GetPathId + " 的數據不存在！");
        }
    }

    /// <summary>
    /// SpecialSymbol values 0, 1 and 2 pick one of three tip sprites, and any other value hides the
    /// symbol.
    /// </summary>
    private void InitSpecialSymbol()
    {
        int nJieYuanSymbol = m_Data.SpecialSymbol;
        //特殊符号，默认不显示
        m_JieYuanSymbol.gameObject.SetActive(true);
        switch (nJieYuanSymbol)
        {
            case 0://保护符
                {
                    m_JieYuanSymbol.spriteName = "JieYuan_Tip_1";
                }
                break;
            case 1://传送符
                {
                    m_JieYuanSymbol.spriteName = "JieYuan_Tip_2";
                }
                break;
            case 2://魅惑符
                {
                    m_JieYuanSymbol.spriteName = "JieYuan_Tip_3";
                }
                break;
            default:
                {
                    m_JieYuanSymbol.gameObject.SetActive(false);
                }
                break;
        }
    }

    #endregion

    #region
    //-------------------------
    public void CheckToClose()
    {
        // Desktop builds use the mouse, and all other platforms use touches. A left-button press
        // casts one ray through the UI camera. The tip stays open if any hit collider is the
        // background or the shared item control's GameObject; otherwise the selection is cleared.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {//判断手指是否触碰UI
                bool bClose = true;
                Vector3 clickPosition = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(clickPosition);
                RaycastHit[] rays = Physics.RaycastAll(ray);
                for (int i = 0; i < rays.Length; i++)
                {
                    if (rays[i].collider.gameObject == m_BgIcon)
                    {//转按钮，左界缘选中状态，不关闭界缘tip
                        bClose = false;
                        break;
                    }

                    if (m_ButtonGo != null && rays[i].collider.gameObject == m_ButtonGo)
                    {//转按钮，左界缘选中状态，不关闭界缘tip
                        bClose = false;
                        break;
                    }
                }



                if (bClose)//没点击到
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {//判断手指是否触碰UI
                    Touch touch = Input.GetTouch(i);

                    // A touch that is already moving, stationary or ended keeps the tip open. Only
                    // touches in other phases, such as a fresh Began, are ray-tested against the
                    // background and control.
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {

                        bClose = false;
                        break;

                    }

                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] rays = Physics.RaycastAll(ray);
                    for (int j = 0; j < rays.Length; j++)
                    {
                        if (rays[j].collider.gameObject == m_BgIcon)
                        {//转按钮，左界缘选中状态，不关闭界缘tip
                            bClose = false;
                            break;
                        }

                        if (m_ButtonGo != null && rays[j].collider.gameObject == m_ButtonGo)
                        {//转按钮，左界缘选中状态，不关闭界缘tip
                            bClose = false;
                            break;
                        }
                    }

                    if (!bClose)
                    {
                        break;
                    }
                }

                if (bClose)
                {//没点击到
                    ClosePopEquipUI();
                }

            }
        }
    }

    public void ClosePopEquipUI()
    {
        // Clears the selection highlight and drops the reference, so later calls skip SetSelect.
        if (m_EquipCtrl != null)
        {
            m_EquipCtrl.SetSelect(false);
        }
        m_EquipCtrl = null;
    }

    // Update is called once per frame
    public override void Update()
    {
        CheckToClose();
    }

    public override void OnDestroy()
    {
        // Resets the shared other-player flag, which TipJieYuanItem.Init reads when deciding
        // whether action buttons may appear.
        GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
    }
    #endregion
}
