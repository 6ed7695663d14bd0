/*
 * Builds a floating tooltip for a star-soul equipment item. Init binds the slots once, plays a
 * pop-in scale, looks up the star-soul row and a level row, and then stacks up to three blocks:
 * base attributes, trait attributes and trait skill. UpdateSize lays these blocks out vertically,
 * sizes the background and clamps the tooltip's position. Update calls CheckToClose, which closes
 * the tooltip (UI 443) when a press lands on neither the background nor the player's item-control
 * object. m_fCombatPower is the running sum of the combat power reported by the base and trait
 * blocks.
 */
using System.Collections.Generic;
using Framework.Managers;
using Shark;
using Games.Item;
using UnityEngine;

public class TipNewStarSoulEquip : ComponentBase
{
    private GameObject m_BgIcon;
    private UISprite m_QuailtyBg;
    private UIItemCtrl m_EquipCtrl;
    private UILabel m_XingHunName;
    private UILabel m_XingHunJie;
    private UILabel m_XingHunCombat;
    private UIScrollView m_EquipScrollView;
    private GameObject m_XingHunRoot;
    private GameObject m_TeZhiRoot;
    private GameObject m_SkillRoot;
    
    private GameObject m_XingHunAttrTip;
    private GameObject m_TeZhiAttrTip;
    private GameObject m_SkillTip;

    private BoxCollider m_CenterBox;
    private UIWidget m_AnchorWidget;
    private Transform m_AnchorWidgetTr;

    private FB_XingHunUnitBase m_Data;
    private FB_XingHunLevelUp m_LevelData;
    
    private CItem m_EquipItem;
    private UIItemCtrl m_ItemCtrl;
    private UIItemCtrl m_ItemCtrl2;
    private GameObject m_ButtonGo;
    private bool m_IsShowButton;

    //战斗力
    private float m_fCombatPower;  
    private AttributeList m_AttriList;

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// bIsRight anchors the widget at its top-left and pushes its children half a width right;
    /// otherwise it anchors at top-right and pushes them half a width left. The tween then scales
    /// it from zero to full size over 0.25 s, regardless of time scale, so it grows out of the
    /// chosen corner.
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            
            TweenScale comp = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (comp == null)
            {
                comp = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }


            comp.from = Vector3.zero;
            comp.to = new Vector3(1f, 1f, 1f);
            comp.style = UITweener.Style.Once;
            comp.duration = 0.25f;
            comp.delay = 0.0f;
            comp.ignoreTimeScale = true;
            comp.animationCurve = new AnimationCurve(new[]
            {
                new Keyframe(0.0f, 0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f),
                new Keyframe(1f, 1f, 0.09053117f, 0.09053117f),
            });
        }
    }

    /// <summary>
    /// Binds the slots only on the first call, guarded by m_AttriList, so later Init calls on the
    /// same instance reuse the same references.
    /// </summary>
    private void InitAttr()
    {
        //获取组件节点
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_BgIcon = m_AttriList.m_lstGameObj[0];
            m_QuailtyBg = m_AttriList.m_lstSprite[0];
            m_EquipCtrl = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[1]);
            m_XingHunName = m_AttriList.m_lstLabel[0];
            m_XingHunJie = m_AttriList.m_lstLabel[1];
            m_XingHunCombat = m_AttriList.m_lstLabel[2];
            m_EquipScrollView = m_AttriList.m_lstGameObj[2].GetComponent<UIScrollView>();
            m_XingHunRoot = m_AttriList.m_lstGameObj[3];
            m_TeZhiRoot = m_AttriList.m_lstGameObj[4];
            m_SkillRoot = m_AttriList.m_lstGameObj[5];
            m_XingHunAttrTip = m_AttriList.m_lstGameObj[6];
            m_TeZhiAttrTip = m_AttriList.m_lstGameObj[7];
            m_SkillTip = m_AttriList.m_lstGameObj[8];
            m_CenterBox = m_AttriList.m_lstGameObj[11].GetComponent<BoxCollider>();
            m_AnchorWidget = m_AttriList.m_lstGameObj[12].GetComponent<UIWidget>();
            m_AnchorWidgetTr = m_AnchorWidget.transform;
            m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[13]);

        }
    }
    

    /// <summary>
    /// 创建浮动窗口
    /// </summary>
    /// <param name="vItem"></param>
    /// <param name="pos"></param>
    /// <param name="bIsRight">pos是左边还是右边？</param>
    /// <param name="OtherXingHunLvl">如果是其他玩家星魂星级,没有传-1</param>
    public void Init(CItem vItem, Vector3 pos, bool bIsRight,bool bIsShowBtn,int OtherXingHunLvl)
    {
        InitAttr();
        ScaleEffect(bIsRight);
        m_IsShowButton = bIsShowBtn;
        m_EquipItem = vItem;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
        if (m_ItemCtrl != null)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }
        m_Data = FB_XingHunUnitBaseProvider.Instance.GetDataById(m_EquipItem.GetCommonItemTab.UseParam);
        // A non-negative OtherXingHunLvl selects that level row; a negative one, such as the -1
        // described above, uses the local player's own XingHunLvl.
        if(OtherXingHunLvl >= 0)
        {
            m_LevelData = FB_XingHunLevelUpProvider.Instance.GetDataById(OtherXingHunLvl);
        }
        else
        {
            m_LevelData = FB_XingHunLevelUpProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl);
        }
        




        // The blocks, separator lines and size are only built when both table rows exist;
        // otherwise only the slots, scale effect and stored fields are set.
        if (m_Data != null && m_LevelData != null)
        {
            InitBaseInfo();

            InitXingHunAttr();

            InitTeZhiAttr();
            
            InitSkill();
            
            CheckLine();
            UpdateSize(pos, bIsRight);
        }


        CreateUpdateTimer(UpdateTimerType.FRAME);
      
    }

    /// <summary>
    /// Height starts at 172 plus the scroll view's content height, is capped at 458, and then gets
    /// 20 more. For example, 200 of content gives 372 and then 392, while 400 of content gives 572,
    /// is capped at 458, and ends at 478.
    /// </summary>
    private void UpdateSize(Vector3 pos,bool bIsRight)
    {
        int height = 172;
        int baseAttrHeight = 0;
        // The trait block is placed 20 below the base block's reported height, and the skill block
        // 20 below the trait block. For example, heights of 100 and 60 put the trait root at -120
        // and the skill root at -200.
        if (m_XingHunRoot.transform.childCount != 0)
        {
            NewStarSoulBaseAttrTip tooltip_BaseAttr = CheckAndAddComp<NewStarSoulBaseAttrTip>(m_XingHunRoot.transform.GetChild(0).gameObject);
            baseAttrHeight += tooltip_BaseAttr.BaseAttrHeight;
        }
        
        if (m_TeZhiRoot.transform.childCount != 0)
        {
            baseAttrHeight+=20;
            m_TeZhiRoot.transform.localPosition = new Vector3(0,-baseAttrHeight,0);
            NewTeZhiAttrTip tooltip_BaseAttr = CheckAndAddComp<NewTeZhiAttrTip>(m_TeZhiRoot.transform.GetChild(0).gameObject);
            baseAttrHeight += tooltip_BaseAttr.BaseAttrHeight;
        }

        if (m_SkillRoot.transform.childCount != 0)
        {
            baseAttrHeight+=20;
            m_SkillRoot.transform.localPosition = new Vector3(0,-baseAttrHeight,0);
        }
       
        height += (int)m_EquipScrollView.bounds.size.y;
        
        m_EquipScrollView.ResetPosition();
        
        if (height > 458)
        {
            height = 458;
        }
        height += 20;
        if (height > 576)
        {
            height = 576;
        }
        m_BgIcon.GetComponent<UISprite>().height = height;
        float width = m_BgIcon.GetComponent<UISprite>().width;
        float showHeight = height;

        // Shifts the anchor point by half the background width toward the side given by bIsRight,
        // matching the pivot chosen in ScaleEffect.
        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // tempH is half the root's manual height, using integer division. If the panel would
        // extend past that distance below centre, it is raised. For example, with a manualHeight
        // of 720, tempH is 360; a showHeight of 392 at pos.y 0 moves pos.y to 32.
        float tempH = root.manualHeight / 2;

        if (pos.y + tempH < showHeight)
        {
            pos.y = showHeight - tempH;
        }

        transform.localPosition = pos;
    }

    /// <summary>
    /// Hides the separator line of whichever block ends up last: the base block when there is no
    /// trait block, otherwise the trait block when there is no skill block. It expects the base
    /// root to already have a child.
    /// </summary>
    private void CheckLine()
    {
        if (m_TeZhiRoot.transform.childCount == 0)
        {
            NewStarSoulBaseAttrTip tooltip_BaseAttr = CheckAndAddComp<NewStarSoulBaseAttrTip>(m_XingHunRoot.transform.GetChild(0).gameObject);
            tooltip_BaseAttr.CloseLine();
        }
        else if (m_SkillRoot.transform.childCount == 0)
        {
            NewTeZhiAttrTip tooltip_BaseAttr = CheckAndAddComp<NewTeZhiAttrTip>(m_TeZhiRoot.transform.GetChild(0).gameObject);
            tooltip_BaseAttr.CloseLine();
        }
    }

    //初始化界面显示
    private void InitBaseInfo()
    {
        m_XingHunName.text = m_Data.Name;
        m_XingHunJie.text = (m_LevelData.Step + StrDictionary.GetClientDictionaryString(1662355)
                            + m_LevelData.SubLevel + Utils.Ji);
        
        // A fresh CItem carrying only the star soul's ItemId is built just to drive the icon
        // control.
        CItem itemInstance = new CItem();
        itemInstance.ItemId = m_Data.ItemId;
        m_EquipCtrl.ChangeItem(itemInstance);
        
        FB_CommonItem itemTable = FB_CommonItemProvider.Instance.GetDataById(m_Data.ItemId);

        if(itemTable == null)
            return;

    }

    private void InitXingHunAttr()
    {
        // The child block is instantiated only while the root is empty. On later calls the
        // existing child is left as is and nothing is added to the combat total.
        if (m_XingHunAttrTip != null && m_XingHunRoot.transform.childCount == 0)
        {
            GameObject attrTip = NGUITools.AddChild(m_XingHunRoot, m_XingHunAttrTip);
            NewStarSoulBaseAttrTip tooltip_BaseAttr = CheckAndAddComp<NewStarSoulBaseAttrTip>(attrTip);
            tooltip_BaseAttr.InitXingHunAttr(m_Data, m_LevelData);
            m_fCombatPower += tooltip_BaseAttr.BaseCombatPower;
            m_XingHunCombat.text = ((int)m_fCombatPower).ToString();
        }
    }

    private void InitTeZhiAttr()
    {
        // Trait and skill blocks are skipped while IsOtherTips is set, so another player's tooltip
        // shows only the base block. Trait attributes always come from the local player's data.
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
        {
            List<XingHunData.TeZhiAttr> attrs = GameManager.gameManager.PlayerDataPool.XingHunData.GetTeZhiAllAttr();
            if (attrs.Count > 0 && m_TeZhiAttrTip != null)
            {
                if (m_TeZhiRoot.transform.childCount == 0)
                {
                    GameObject attrTip = NGUITools.AddChild(m_TeZhiRoot, m_TeZhiAttrTip);
                    NewTeZhiAttrTip tooltip_BaseAttr = CheckAndAddComp<NewTeZhiAttrTip>(attrTip);
                    tooltip_BaseAttr.InitTeZhiAttr(attrs);
                    m_fCombatPower += tooltip_BaseAttr.BaseCombatPower;
                    m_XingHunCombat.text = ((int)m_fCombatPower).ToString();
                }
               
            }
        }
    }

    private void InitSkill()
    {
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
        {
            int strengthLvl = GameManager.gameManager.PlayerDataPool.XingHunData.GetAllTeZhiStrengthLvl();
            // The skill block appears only when the summed trait strength level is above zero;
            // that level is passed to the block.
            if (strengthLvl > 0 && m_SkillTip != null)
            {
                if (m_SkillRoot.transform.childCount == 0)
                {
                    GameObject skillTip = NGUITools.AddChild(m_SkillRoot, m_SkillTip);
                    TeZhiSkillTip tooltip_Skill = CheckAndAddComp<TeZhiSkillTip>(skillTip);
                    tooltip_Skill.InitTiZhiSkill(strengthLvl);
                }
              
            }
        }
    }

    /// <summary>
    /// The editor and standalone builds check a left-click ray. Other builds check touches: any
    /// touch in the Moved, Ended or Stationary phase keeps the tooltip open straight away, and only
    /// the remaining touches are raycast.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bIsClose = true;
                Vector3 pos = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(pos);
                RaycastHit[] rayHits = Physics.RaycastAll(ray);
                foreach (RaycastHit hitObj in rayHits)
                {
                    // A hit on the background sprite or on the item-control object keeps the
                    // tooltip open; any other press closes it.
                    if (hitObj.collider.gameObject == m_BgIcon)
                    {
                        bIsClose = false;
                        break;
                    }
                    if (m_ButtonGo != null && hitObj.collider.gameObject == m_ButtonGo)
                    {
                        bIsClose = false;
                        break;
                    }
                }

                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bIsClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        bIsClose = false;
                        break;
                    }
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] rayHits = Physics.RaycastAll(ray);
                    foreach (RaycastHit hitObj in rayHits)
                    {
                        if (hitObj.collider.gameObject == m_BgIcon)
                        {
                            bIsClose = false;
                            break;
                        }
                        if (m_ButtonGo != null && hitObj.collider.gameObject == m_ButtonGo)
                        {
                            bIsClose = false;
                            break;
                        }
                    }
                    if (!bIsClose)
                        break;
                }


                if (bIsClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
    }

    public void ClosePopEquipUI()
    {
        if (m_EquipCtrl != null)
        {
            m_EquipCtrl.SetSelect(false);
        }
        // Clears the selection highlight before dropping the reference, so the control is not left
        // selected after the UI closes.
        m_EquipCtrl = null;

        UIManager.CloseUI(443);
    }

}
