/*
 * Shows a tooltip for a single JieYuan item identified by its config id. Awake binds the prefab
 * widgets and starts a per-frame timer whose Update closes the tip on an outside click or new
 * touch. Init plays the grow animation, fills icon, name, description and decompose info from the
 * config row, and decides whether the action button shows. It then sizes the background and places
 * the tip beside the given position. The item instance used by the decompose button comes from
 * PlayerDataPool.TipJieYuanItem, not from Init's arguments.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Google.Protobuf.Collections;

public class TipJieYuanItem : ComponentBase
{
    private UIWidget m_AnchorWidget;
    private Transform m_AnchorWidgetTr;
    private UISprite m_BgIcon;
    private UISprite m_QualityBg;
    private JieYuanItemCtrl m_JieYuanCtrl;
    private UILabel m_ItemName;
    private JieYuanFenJieTip m_FenJieTip;
    private UILabel m_DescLabel;
    private GameObject m_ButtonObj;

    private FB_JieYuanBase m_Data;
    private SMDJieYuanItemUnit m_JieYuanItem;
    private JieYuanItemCtrl m_ItemCtrl;

    private bool m_IsShowButton;
    private GameObject m_ButtonGo;

    /// <summary>
    /// Each widget is read from a fixed AttributeList slot, 0 through 7, so the prefab's slot order
    /// must match these indices.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attList = GetAttrList();
        m_AnchorWidget = attList.m_lstGameObj[0].GetComponent<UIWidget>();
        m_AnchorWidgetTr = m_AnchorWidget.transform;
        m_BgIcon = attList.m_lstGameObj[1].GetComponent<UISprite>();
        m_QualityBg =attList.m_lstGameObj[2].GetComponent<UISprite>();
        m_JieYuanCtrl =        CheckAndAddComp<JieYuanItemCtrl>(attList.m_lstGameObj[3]);
        m_ItemName =      attList.m_lstGameObj[4].GetComponent<UILabel>();
        m_FenJieTip =     attList.m_lstGameObj[5].GetComponent<JieYuanFenJieTip>();
        m_DescLabel =  attList.m_lstGameObj[6].GetComponent<UILabel>();
        m_ButtonObj = attList.m_lstGameObj[7];
    }

    /// <summary>
    /// Moves the pivot to the edge facing the anchor point and shifts the children by half the
    /// width, e.g. 200 for a 400-wide widget. The scale tween then grows out of the left edge for a
    /// right-side tip and out of the right edge otherwise.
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
            TweenScale scale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (scale == null)
            {
                scale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            scale.from = Vector3.zero;
            scale.to = new Vector3(1, 1, 1);
            scale.style = UITweener.Style.Once;
            scale.duration = 0.25f;
            scale.delay = 0f;
            scale.ignoreTimeScale = true;
            scale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f),
                         new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f),
                         new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    public override void Awake()
    {
        SetAttributes();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    public void Init(int nItemd, Vector3 pos, bool bIsRight, bool bIsShowBtn)
    {
        //特效
        ScaleEffect(bIsRight);

        m_IsShowButton = bIsShowBtn;

        // Control and item come from the shared player data pool, and CheckToClose treats hits on
        // the control's GameObject as inside the tip.
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.JieYuanItemCtrl;
        m_JieYuanItem = GameManager.gameManager.PlayerDataPool.TipJieYuanItem;

        if (m_ItemCtrl != null)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        m_Data = FB_JieYuanBaseProvider.Instance.GetDataById(nItemd);

        // An unknown id stops here, before sizing and positioning.
        if (m_Data == null)
        {
            return;
        }

        m_JieYuanCtrl.ChangeItem(m_Data.ID,true);
        m_ItemName.text = m_Data.Name;
        m_DescLabel.text = m_Data.Describe;

        m_FenJieTip.InitFenJie(m_Data);

        //如果不是其他人在查看装备，则是自己操作了
        if (!(GameManager.gameManager.OtherPlayerData.IsOtherTips ||GameManager.gameManager.PlayerDataPool.IsAuctionTip) )
        {
            if (bIsShowBtn)
            {
                ShowBtn();
            }
        }

        UpdateSize(pos,bIsRight);
    }

    private void UpdateSize(Vector3 pos,bool bIsRight)
    {
        // The base height is 323, plus 82 when the button shows. The description line count is the
        // label height divided by 23, and each line past the first adds 23 and moves the button
        // down. Example: a 69-high label gives 3 lines and 46 extra, so 405 becomes 451.
        int nTotalHight = 0;
    
        if (m_IsShowButton)
        {
            nTotalHight = 323 + 82;//323 固定尺寸 + 82  按钮高度  
        }
        else
        {
            nTotalHight = 323;
        }

        int nTextCount = m_DescLabel.height / 23;
        int nMoveHeight = 0; //只有大于一行 才偏移。
        if (nTextCount > 1)
        {
            nMoveHeight = (nTextCount - 1) * 23;
        }
        else
        {
            nMoveHeight = 0;
        }

        if (m_IsShowButton)
        {
            m_ButtonObj.transform.localPosition = m_ButtonObj.transform.localPosition - new Vector3(0f, nMoveHeight, 0f);
        }

        nTotalHight = nTotalHight + nMoveHeight;
    
        //更新Size
        m_BgIcon.GetComponent<UISprite>().height = nTotalHight;
    
        //判断自适应
        float fWight = m_BgIcon.GetComponent<UISprite>().width;
        float fHight = nTotalHight;
    
        // The tip is placed half its background width to the right or left of pos, so it opens
        // beside the anchor point.
        if (bIsRight)
        {
            pos.x += fWight/2;
        }
        else
        {
            pos.x -= fWight/2;
        }

    
        UIRoot  ui= UIRoot.list[0];
        if(ui == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // r is half the UIRoot's manual height. If pos.y + r is less than the tip height, pos.y is
        // raised so the bottom edge stays at or above -r. Example: height 451, manual height 720
        // and pos.y 50 give 410 < 451, so pos.y becomes 91.
        float r = ui != null ? ui.manualHeight/2 : 0f;
        if (( pos.y + r) < fHight)
        {
            pos.y = fHight - r;
        }
    
        //设置
        transform.localPosition = pos;
    }

    
    private void ShowBtn()
    {
        // A missing control or item clears m_IsShowButton, which makes UpdateSize use the shorter
        // 323 height.
        if (m_ItemCtrl == null || m_JieYuanItem == null)
        {
            m_IsShowButton = false;
            return;
        }
        m_ButtonObj.SetActive(m_IsShowButton);
    }

    public void FenJieBtnOnClick()
    {
        // Sends one decompose request holding only this item's Guid; nothing is sent without an
        // item.
        if (m_JieYuanItem != null)
        {
            List<long> guids = new List<long>();
            guids.Add(m_JieYuanItem.Guid);
            CG_DecomposeJieYuan_Ask askMsg = new CG_DecomposeJieYuan_Ask();
            askMsg.List.AddRange(guids);

            NetworkSystem.Instance.SendMessage(askMsg);
        }
    }

    public void CheckToClose()
    {
        // Follows the same rules as TipJieYuanEquip.CheckToClose. A mouse press or new touch that
        // misses the background and the shared control closes the tip, while moving, stationary or
        // ended touches keep it open.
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
                    if (rays[i].collider.gameObject == m_BgIcon.gameObject)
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
                    ClosePopItemUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bClose = true;
                for (int i = 0; i < Input.touchCount; ++i)
                {//判断手指是否触碰UI
                    Touch touch = Input.GetTouch(i);

                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {

                        bClose = false;
                        break;

                    }
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] rays = Physics.RaycastAll(ray);

                    for (int j = 0; j < rays.Length; j++)
                    {
                        if (rays[j].collider.gameObject == m_BgIcon.gameObject)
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

                if (bClose)//没点击到
                {
                    ClosePopItemUI();
                }

            }
        }
    }

    public void ClosePopItemUI()
    {
        // Clears the selection on the shared item control and drops the reference, then closes the
        // window by its fixed UI id.
        if (m_ItemCtrl != null)
        {
            m_ItemCtrl.SetSelect(false);
        }
        m_ItemCtrl = null;
        UIManager.CloseUI(411);
    }
}
