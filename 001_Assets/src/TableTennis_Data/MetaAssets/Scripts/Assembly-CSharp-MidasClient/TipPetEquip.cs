/*
 * Shows a tooltip for a pet equipment item, and a side-by-side comparison of two such items.
 * TipPetEquip binds its widgets from the attribute list when enabled, so binding must happen
 * before Init or Init_Compare runs. Those methods then resolve the item and its config data, fill
 * the description, base-attribute and miracle-attribute sections, and set the combat values. After
 * that they size the background from the measured content and, for a single tip, place it beside
 * the anchor. Each frame, Update closes the tip when a click or touch lands outside the background
 * and the item's own object. TipPetEquipCompare drives two TipPetEquip panels: the left one shows
 * the equipped item and the right one shows the candidate.
 */
using System;
using Common;
using UnityEngine;
using Shark;
using Random = UnityEngine.Random;

public class TipPetEquip : ComponentBase
{
    #region const
    /// <summary>
    /// Upper cap on the background height computed by both size methods.
    /// </summary>
    private const int TipMinSize = 576;
    /// <summary>
    /// Replaces the running height when the scroll content is taller than 195 units.
    /// </summary>
    private const int TipScrollSize = 360;
    /// <summary>
    /// Starting height of the background before content is added.
    /// </summary>
    private const int HeadLine = 172;
    private const int ListBgSize = 200;
    private const int ButtonArea = 84;
    private const int ButtonHollowHigh = 24;
    private const int BtnHeight = 90;
    /// <summary>
    /// Always added to the height after the scroll content is measured.
    /// </summary>
    private const int BtnHeight1 = 130;
    /// <summary>
    /// Gap inserted above the miracle section when it is stacked under the base section.
    /// </summary>
    private const int MiracleHeight = 20;
    #endregion

    #region  member
    private UILabel m_EquipName;
    private UILabel m_QiangHuaLvl;
    private ShenShouItemCtrl m_EquipItemCtrl;

    private UILabel m_EquipCombatValue;
    private UILabel m_EquipCommonValue;

    private UILabel m_EquipLimitTitle;
    private UILabel m_EquipLimitValue;

    private UILabel m_EquipDesc;

    private GameObject m_BgIcon;

    private UISprite m_QuailtyBg;

    private GameObject m_BaseAttrRoot;
    private GameObject m_MiracleAttrRoot;

    private GameObject m_BaseAttrTip;
    private GameObject m_MiracleOrXiLianAttrTip;

    private UIScrollView m_EquipScrollView;
    private GameObject m_ButtonObj;
    /// <summary>
    /// Read by UpdateSize to decide whether to reserve button space; ShowBtn can clear it.
    /// </summary>
    private bool m_IsShowButton;
    private BoxCollider m_CenterBox;
    private UIWidget m_AnchorWidget;
    private TipQualityEffect m_TipQualityEffect;

    private GameObject m_CombatUp;
    private GameObject m_CombatDown;

    private AttributeList m_attrlist;

    private ShenShouItemCtrl m_ItemCtrl;
    private Shark.SMDShenShouItem m_EquipItem;
    private Shark.SMDShenShouItem m_OtherEquipItem;
    /// <summary>
    /// The selected item control's object; clicks on it do not close the tip.
    /// </summary>
    private GameObject m_ButtonGo;
    private bool m_bIsEquiped;
    /// <summary>
    /// Bonus power gathered from the base attribute section and added to the base value for the
    /// total label.
    /// </summary>
    private float m_fAddCombatPower;
    /// <summary>
    /// Accumulated by the attribute sections, but InitAddCombatValue overwrites it whenever an
    /// owned item is present.
    /// </summary>
    private float m_fBaseCombatPower;
    private Shark.FB_ShenShouEquipBase m_ShenShouEquipData;
    private int m_nUnitId = -1;
    #endregion

    /// <summary>
    /// Grows the tip from its anchor edge. A tip on the right uses a TopLeft pivot and shifts every
    /// child by +width/2, and a tip on the left mirrors this. For example, width 400 puts the
    /// children at x=200 or x=-200. An existing TweenScale is reused rather than stacked.
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            Transform trans = m_AnchorWidget.transform;

            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft; 
                for (int i = 0; i < trans.childCount; i++)
                {
                    trans.GetChild(i).localPosition = new Vector3(+m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else 
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < trans.childCount; i++)
                {
                    trans.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            TweenScale tweenscale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (tweenscale == null)
            {
                tweenscale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            tweenscale.from = Vector3.zero;
            tweenscale.to = new Vector3(1, 1, 1);
            tweenscale.style = UITweener.Style.Once;
            tweenscale.duration = 0.25F;
            tweenscale.delay = 0;
            tweenscale.ignoreTimeScale = true;
            // Rises quickly to 0.65 at a quarter of the tween, then eases to full size; the tween
            // ignores time scale, so it also plays while the game is paused.
            tweenscale.animationCurve = new AnimationCurve(new Keyframe(0, 0.001708984F, 2.513753F, 2.513753F), new Keyframe(0.25F, 0.65F, 2.32096F, 1.031073F), new Keyframe(1F, 1F, 0.09053117F, 0.09053117F));
        }
    }
    
    public override void Awake()
    {
        // Binds at creation as well as on every later enable, so the fields are ready before Init
        // is called.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        InitBind();       
    }

    public override void Update()
    {
        CheckToClose();
    }
	
    /// <summary>
    /// Indices must match the order of objects in the prefab's attribute list; index 16 is not
    /// read.
    /// </summary>
    private void InitBind()
    {
        m_attrlist = GetAttrList();

        CheckAndAddComp<TipQualityEffect>(m_attrlist.m_lstGameObj[19]);

        m_EquipName = m_attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        m_QiangHuaLvl = m_attrlist.m_lstGameObj[1].GetComponent<UILabel>();
        m_EquipItemCtrl = CheckAndAddComp<ShenShouItemCtrl>(m_attrlist.m_lstGameObj[2]);


        m_EquipCombatValue = m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
        m_EquipCommonValue = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();

        m_EquipLimitTitle = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        m_EquipLimitValue = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();

        m_EquipDesc = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();

        m_BgIcon = m_attrlist.m_lstGameObj[8];

        m_QuailtyBg = m_attrlist.m_lstGameObj[9].GetComponent<UISprite>();

        m_BaseAttrRoot = m_attrlist.m_lstGameObj[10];
        m_MiracleAttrRoot = m_attrlist.m_lstGameObj[11];

        m_BaseAttrTip = m_attrlist.m_lstGameObj[12];
        m_MiracleOrXiLianAttrTip = m_attrlist.m_lstGameObj[13];

        m_EquipScrollView = m_attrlist.m_lstGameObj[14].GetComponent<UIScrollView>();
        m_ButtonObj = m_attrlist.m_lstGameObj[15];
        m_CenterBox = m_attrlist.m_lstGameObj[17].GetComponent<BoxCollider>();
        m_AnchorWidget = m_attrlist.m_lstGameObj[18].GetComponent<UIWidget>();
        m_TipQualityEffect = CheckAndAddComp<TipQualityEffect>(m_attrlist.m_lstGameObj[19]);


        m_CombatUp = m_attrlist.m_lstGameObj[20];
        m_CombatDown = m_attrlist.m_lstGameObj[21];
    }

    /// <summary>
    /// Reads the item and its item control from player data. Config comes from the item's Id when
    /// an item exists, or otherwise from the control's EquipData, which is the preview of an
    /// unowned item. The sections must be built before CheckLine and UpdateSize, because those
    /// measure the children that the sections create.
    /// </summary>
    public void Init(Vector3 pos, bool bIsRight, bool bIsShowButton, bool bIsEquiped, int nUnitId)
    {
        ScaleEffect(bIsRight);

        m_EquipItem = GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl;

        m_IsShowButton = bIsShowButton;
        m_bIsEquiped = bIsEquiped;
        m_nUnitId = nUnitId;

        if (m_ItemCtrl != null)
        {        
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        if (m_EquipItem == null)
        {          
            m_ShenShouEquipData = m_ItemCtrl.EquipData;
        }
        else
        {
            m_ShenShouEquipData =
                FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_EquipItem.Id);
        }

        if (m_ShenShouEquipData == null)
        {
            // Without config data the tip is left unfilled and unsized.
            return;
        }
        
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)//其他人的物品查看没有Button
        {
            if (!GameManager.gameManager.PlayerDataPool.IsAuctionTip)
            {
                if (bIsShowButton)
                {
                    // Runs before UpdateSize so that a cleared m_IsShowButton reserves no button
                    // space.
                    ShowBtn();
                }
            }
           
        }

        InitBaseInfo();
        InitEquipDesc();

        InitBaseAttr();
        InitMiracleAttr();

        // Comes after InitBaseAttr because it reads the add power that InitBaseAttr accumulates.
        InitAddCombatValue();

        CheckLine();

        UpdateSize(pos, bIsRight);
    }


    /// <summary>
    /// With bIsCompare true, this panel shows vRight as an unequipped candidate with a button. With
    /// bIsCompare false, it shows vLeft as the equipped item with no button. The chosen item must
    /// be non-null, because its Id is read directly.
    /// </summary>
    public void Init_Compare(Shark.SMDShenShouItem vLeft, Shark.SMDShenShouItem vRight, bool bIsCompare, int nUnitId)
    {
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl;
        m_EquipItem = GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem;
        m_nUnitId = nUnitId;

        if (bIsCompare)
        {
            m_IsShowButton = true;
            m_bIsEquiped = false;
            m_EquipItem = vRight;

            m_OtherEquipItem = vLeft;
        }
        else
        {
            m_IsShowButton = false;
            m_bIsEquiped = true;
            m_EquipItem = vLeft;

            m_OtherEquipItem = vRight;
        }


        m_ShenShouEquipData =
            FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_EquipItem.Id);

        if (m_QuailtyBg != null)
        {
            FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_EquipItem.Id);
        }

        InitBaseInfo();
        InitEquipDesc();

        InitBaseAttr();
        InitMiracleAttr();

        InitAddCombatValue();

        CheckLine();

        UpdateSize_Compare(bIsCompare);


        // The arrows and the button are applied only on the candidate panel, after sizing, which
        // already used bIsCompare to reserve button space.
        if (bIsCompare)
        {
            InitEquipCompare( vLeft,  vRight);
            ShowBtn_Compare();
        }
    }


    /// <summary>
    /// Marks whether the right item beats the left one. For example, left 1200 and right 1500 show
    /// the up arrow, reversed values show the down arrow, and equal values show neither.
    /// </summary>
    public void InitEquipCompare(Shark.SMDShenShouItem vLeft, Shark.SMDShenShouItem vRight)
    {

        if (m_CombatUp != null && m_CombatDown != null)
        {
            int nValueLeft = GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(vLeft);
            int nvalueRight = GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(vRight);
            if (nValueLeft > nvalueRight)
            {
                m_CombatUp.SetActive(false);
                m_CombatDown.SetActive(true);
            }
            else if (nValueLeft < nvalueRight)
            {
                m_CombatUp.SetActive(true);
                m_CombatDown.SetActive(false);
            }
            else
            {
                m_CombatUp.SetActive(false);
                m_CombatDown.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Hides the separator line on the first miracle section, when one exists.
    /// </summary>
    private void CheckLine()
    {
        if (m_MiracleAttrRoot.transform.childCount > 0)
        {
            MiracleOrXiLianAttrTip miracle = CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
            miracle.CloseLine();
        }
    }

    /// <summary>
    /// Builds the height from HeadLine plus the scroll content, then adds BtnHeight1 and, in
    /// compare mode, ButtonArea, capped at TipMinSize. Example: content of 150 gives 172+150+130+84
    /// = 536, below the 576 cap.
    /// </summary>
    private void UpdateSize_Compare(bool bIsCompare)
    {
        int height = HeadLine;

        int head = 0;
        // head stacks the sections: a base height of 120 gives head 140 after the gap, so the
        // miracle root sits at y=-140.
        if (m_BaseAttrRoot.transform.childCount != 0)
        {
            BaseAttrTip baseAttr = CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
            head += baseAttr.BaseAttrHeight;
        }

        if (m_MiracleAttrRoot.transform.childCount != 0)
        {
            head += MiracleHeight;
            m_MiracleAttrRoot.transform.localPosition = new Vector3(0, -head, 0);
            MiracleOrXiLianAttrTip miracle = CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
            head += miracle.MiracleAttrHeight;
        }

        height += (int) m_EquipScrollView.bounds.size.y;

        //ScrollView
        if (m_EquipScrollView.bounds.size.y > 195f) // out bar
        {
            // Once the content scrolls, the height is fixed at 360, the collider spans the
            // 200-unit list area and dragging is enabled. Example: 360+130+84 = 574.
            height = TipScrollSize;
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_EquipScrollView.bounds.size.x, ListBgSize, m_EquipScrollView.bounds.size.z);
            m_EquipScrollView.disableDragIfFits = false;
        }
        else
        {
            // Content that fits leaves empty space; 150 tall gives 50 empty, so the collider moves
            // up by 25 to cover the content, and dragging is disabled.
            int iEmptyArea = (ListBgSize - (int)m_EquipScrollView.bounds.size.y);
            m_CenterBox.center = new Vector3(0,iEmptyArea /2, 0); 
            m_CenterBox.size = m_EquipScrollView.bounds.size;
            m_EquipScrollView.disableDragIfFits = true;

        }

        height += BtnHeight1;

        if (bIsCompare)
        {
            // The button sits just below the content, raised by ButtonHollowHigh.
            m_ButtonObj.transform.localPosition = new Vector3(0, (-height + ButtonHollowHigh), 0);
            height += ButtonArea;

        }

        if (height > TipMinSize)
            height = TipMinSize;

        m_BgIcon.GetComponent<UISprite>().height = height;
    }

    /// <summary>
    /// Works like UpdateSize_Compare, but reserves BtnHeight only when m_IsShowButton is still set.
    /// It also shifts the tip half its width toward the requested side. It then keeps the
    /// top-pivoted tip from running past the bottom of the screen.
    /// </summary>
    private void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int height = HeadLine;

        int head = 0;
        if (m_BaseAttrRoot.transform.childCount != 0)
        {
            BaseAttrTip baseAttr = CheckAndAddComp<BaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
            head += baseAttr.BaseAttrHeight;
        }

        if (m_MiracleAttrRoot.transform.childCount != 0)
        {
            head += MiracleHeight;
            m_MiracleAttrRoot.transform.localPosition = new Vector3(0, -head, 0);
            MiracleOrXiLianAttrTip miracle = CheckAndAddComp<MiracleOrXiLianAttrTip>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
            head += miracle.MiracleAttrHeight;
        }

        height += (int) m_EquipScrollView.bounds.size.y;

        //ScrollView
        if (m_EquipScrollView.bounds.size.y > 195f) // out bar
        {
            height = TipScrollSize;
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_EquipScrollView.bounds.size.x, ListBgSize, m_EquipScrollView.bounds.size.z);
            m_EquipScrollView.disableDragIfFits = false;
        }
        else
        {
            int iEmptyArea = (ListBgSize - (int)m_EquipScrollView.bounds.size.y);
            m_CenterBox.center = new Vector3(0,iEmptyArea /2, 0); 
            m_CenterBox.size = m_EquipScrollView.bounds.size;
            m_EquipScrollView.disableDragIfFits = true;

        }

        height += BtnHeight1;

        if (m_IsShowButton)
        {
            m_ButtonObj.transform.localPosition = new Vector3(0, (-height + ButtonHollowHigh), 0);
            height += BtnHeight;

        }

        if (height > TipMinSize)
            height = TipMinSize;

        m_BgIcon.GetComponent<UISprite>().height = height;

        float width = m_BgIcon.GetComponent<UISprite>().width;
        float height2 = height;
        if (bIsRight)
        {
            pos.x += width/2;
        }
        else
        {
            pos.x -= width/2;
        }

        UIRoot root = UIRoot.list[0];
        if (null == root)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // Example: manualHeight 720 gives a limit of 360. With pos.y -100 and height 452, -100+360
        // = 260 is below 452, so pos.y becomes 92.
        float heightLimit = root.manualHeight / 2;
        if (pos.y + heightLimit < height2)
        {
            pos.y = height2 - heightLimit;
        }

        transform.localPosition = pos;
    }

    /// <summary>
    /// With an owned item, the base value comes from the item's combat calculation and the total
    /// adds the accumulated bonus, both truncated to int. A preview item shows a dictionary string
    /// in both labels.
    /// </summary>
    private void InitAddCombatValue()
    {
        if (m_EquipItem != null)
        {
            m_fBaseCombatPower = GameManager.gameManager.PlayerDataPool.ShenShouData.GetEquipCombat(m_EquipItem);
            m_EquipCombatValue.text = ((int)m_fBaseCombatPower).ToString();
            int temp = (int) (m_fAddCombatPower + m_fBaseCombatPower);
            m_EquipCommonValue.text = temp.ToString();
        }
        else
        {
            m_EquipCombatValue.text = StrDictionary.GetClientDictionaryString(1662171);
            m_EquipCommonValue.text = StrDictionary.GetClientDictionaryString(1662171);
        }
    }

    int m_nQHLvl = -1;
    private void InitBaseInfo()
    {
        // A preview without an owned item counts as level 0.
        m_nQHLvl = (m_EquipItem == null) ? 0 : m_EquipItem.Level;
    }


    private void InitEquipDesc()
    {
        // Turns the "#r" markers in the config text into line breaks.
        m_EquipDesc.text = m_ShenShouEquipData.Tips.Replace("#r", "\n");
    }

    /// <summary>
    /// The section is created only when its root is empty. A second Init therefore reuses the
    /// existing child and adds no combat power again. Owned items use their instance attributes,
    /// and previews use the config defaults.
    /// </summary>
    private void InitBaseAttr()
    {
        if (m_BaseAttrTip != null && m_BaseAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip, false);
            BaseAttrTip baseAttr = CheckAndAddComp<BaseAttrTip>(go);

            if (m_EquipItem != null)
            {
                baseAttr.InitPetEquipBaseAttr(m_EquipItem);
            }
            else
            {
                baseAttr.InitPetEquipBaseAttr_Preview(m_ShenShouEquipData);
            }
            m_fBaseCombatPower += baseAttr.BaseCombatPower;

            m_fAddCombatPower += baseAttr.AddCombatPower;
      }
    }

    /// <summary>
    /// Follows the same single-creation rule as the base section. A preview item gets a random
    /// miracle roll from the config, while an owned item shows its own rolls.
    /// </summary>
    private void InitMiracleAttr()
    {
        if (m_MiracleOrXiLianAttrTip != null && m_MiracleAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip, false);
            MiracleOrXiLianAttrTip miracleAttr = CheckAndAddComp<MiracleOrXiLianAttrTip>(go);

            if (m_EquipItem != null)
            {
                miracleAttr.InitMiracleAttr(m_EquipItem);
            }
            else
            {
                miracleAttr.InitRandomMiracleAttr(m_ShenShouEquipData);
            }

            m_fBaseCombatPower += miracleAttr.BaseCombatPower;
        }
    }

    /// <summary>
    /// The button is activated only when there is an item; otherwise the flag is cleared.
    /// </summary>
    private void ShowBtn_Compare()
    {

        if (m_EquipItem == null)
        {
            m_IsShowButton = false;
            return;
        }
        m_IsShowButton = true;
        m_ButtonObj.SetActive(true);
    }

    /// <summary>
    /// The button needs both an item control and an item; without either, the flag is cleared so no
    /// button space is reserved.
    /// </summary>
    private void ShowBtn()
    {

        if (m_ItemCtrl == null)
        {
            m_IsShowButton = false;
            return;
        }
        else
        {
            if (m_EquipItem == null)
            {
                m_IsShowButton = false;
                return;
            }
            
            m_IsShowButton = true;
            m_ButtonObj.SetActive(true);
        }
    }

    /// <summary>
    /// On desktop builds, a left press closes the tip unless a ray through the UI camera hits the
    /// background or the item control's object. On other builds, the same hit test runs per touch.
    /// However, any touch found in the Moved, Ended or Stationary phase stops the check without
    /// closing. So the tip closes only when none of the touches checked hits either object and no
    /// such touch is reached.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {//判断了获取到的屏幕坐标点是否在自己以及按钮的范围之内，如果是那么就返回，不进行操作
                bool isClickUIorButton = true;
                Vector3 screenPos = Input.mousePosition;

                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(screenPos));
                for (int i = 0; i < hits.Length; i++)
                {
                    if (hits[i].collider.gameObject == m_BgIcon)
                    {
                        isClickUIorButton = false;
                        break;
                    }
                    if (null != m_ButtonGo && hits[i].collider.gameObject == m_ButtonGo)
                    {
                        isClickUIorButton = false;
                        break;
                    }
                }
                if (isClickUIorButton)
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool breakFlag = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    if ((TouchPhase.Moved == touch.phase) || (TouchPhase.Ended == touch.phase) ||
                        (TouchPhase.Stationary == touch.phase))
                    {
                        breakFlag = false;
                        break;
                    }
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    for (int j = 0; j < hits.Length; j++)
                    {
                        if (hits[j].collider.gameObject == m_BgIcon)
                        {
                            breakFlag = false;
                            break;
                        }

                        if (null != m_ButtonGo && hits[j].collider.gameObject == m_ButtonGo)
                        {
                            breakFlag = false;
                            break;
                        }
                    }

                    if (breakFlag == false)
                    {
                        break;
                    }
                }
                if (breakFlag)
                {
                    ClosePopEquipUI();
                }
            }
        }
    }

    /// <summary>
    /// Deselects the source item, drops the reference, closes the tip UI, and records the closing
    /// frame in GameManager.TipFrameCount.
    /// </summary>
    public void ClosePopEquipUI()
    {
        if (m_ItemCtrl != null)
        {
            m_ItemCtrl.SetSelect(false);
        }

        m_ItemCtrl = null;

        UIManager.CloseUI(344,true);
        GameManager.TipFrameCount = Time.frameCount;
    }
}


/// <summary>
/// Hosts two TipPetEquip panels for an equipped item and a candidate item, with one close button.
/// </summary>
public class TipPetEquipCompare : ComponentBase
{

    #region member
    TipPetEquip m_MyEquip_Left;
    TipPetEquip m_MyEquip_Right;
    private UIWidget m_AnchorWidget;

    private AttributeList m_attrlist;
    #endregion

    /// <summary>
    /// Plays the same pop-in tween as the single tip, without changing pivots or children.
    /// </summary>
    private void ScaleEffect()
    {
        
        if (m_AnchorWidget != null)
        {

            TweenScale tweenscale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (tweenscale == null)
            {
                tweenscale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            tweenscale.from = Vector3.zero;
            tweenscale.to = new Vector3(1, 1, 1);
            tweenscale.style = UITweener.Style.Once;
            tweenscale.duration = 0.25F;
            tweenscale.delay = 0;
            tweenscale.ignoreTimeScale = true;
            tweenscale.animationCurve = new AnimationCurve(new Keyframe(0, 0.001708984F, 2.513753F, 2.513753F), new Keyframe(0.25F, 0.65F, 2.32096F, 1.031073F), new Keyframe(1F, 1F, 0.09053117F, 0.09053117F));
        }
    }

    /// <summary>
    /// Binds the panels from attribute list entries 0 and 1 and wires button 0 to close. Both
    /// panels receive the same pair of items: the left panel gets false and shows vLeft as
    /// equipped, and the right panel gets true and shows vRight with its button and comparison
    /// arrows.
    /// </summary>
    public void InitCompare(Shark.SMDShenShouItem vLeft, Shark.SMDShenShouItem vRight, int nUnitId)
    {

        ScaleEffect();

        m_attrlist = GetAttrList();
        m_MyEquip_Left = CheckAndAddComp<TipPetEquip>(m_attrlist.m_lstGameObj[0]);
        m_MyEquip_Right = CheckAndAddComp<TipPetEquip>(m_attrlist.m_lstGameObj[1]);

        UIEventListener.Get(m_attrlist.m_lstUIButton[0].gameObject).onClick = CloseUIBtnOnClick;
        


        m_MyEquip_Left.Init_Compare(vLeft, vRight,false, nUnitId);
        m_MyEquip_Right.Init_Compare(vLeft, vRight,true, nUnitId);
    }


    /// <summary>
    /// Closes the comparison UI through UIManager.
    /// </summary>
    public void CloseUIBtnOnClick(GameObject go)
    {
        UIManager.CloseUI(345,true);
    
    }
}
