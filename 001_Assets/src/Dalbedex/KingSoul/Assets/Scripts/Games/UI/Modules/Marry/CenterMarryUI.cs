/*
 * Controls the wedding-scene overlay. It shows a progress bar and label for a scene value capped
 * at 3344. It shows four action buttons only when the current HunLiId equals the player's
 * MyHunLiId, and a red dot while applications are pending. It also moves a central block up or
 * down with the main chat button. OnEnable subscribes to the scene-value, red-point and
 * chat-button events. Both the progress and red-point handlers end in InItPanel, so button
 * visibility is checked again whenever either changes.
 */
using System;
using UnityEngine;

public class CenterMarryUI : ComponentBase
{
    #region 变量
    public UIProgressBar UIProgressBar;
    public UILabel m_ExpLabel;
    public UIGrid m_Grid;
    public GameObject m_RedPoint;
    /// <summary>
    /// Holds the four buttons that InItPanel shows or hides together. The array has a fixed size of
    /// 4, and InItPanel loops over exactly four entries.
    /// </summary>
    public GameObject[] Btn_List = new GameObject[4];
    /// <summary>
    /// The transform moved by 120 units on y when the chat-button state changes.
    /// </summary>
    private Transform m_CenterTrm;
    #endregion
    public override void Awake()
    {
        AttributeList m_AttrTemp = transform.GetComponent<AttributeList>();
        this.UIProgressBar = m_AttrTemp.m_lstGameObj[0].GetComponent<UIProgressBar>();
        m_ExpLabel = m_AttrTemp.m_lstGameObj[1].GetComponent<UILabel>();
        Btn_List[0] = m_AttrTemp.m_lstGameObj[2];
        Btn_List[1] = m_AttrTemp.m_lstGameObj[3];
        Btn_List[2] = m_AttrTemp.m_lstGameObj[4];
        Btn_List[3] = m_AttrTemp.m_lstGameObj[5];
        m_Grid = m_AttrTemp.m_lstGameObj[6].GetComponent<UIGrid>();
        m_RedPoint = m_AttrTemp.m_lstGameObj[7];
        m_CenterTrm = m_AttrTemp.m_lstGameObj[8].transform;
        m_AttrTemp.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBaiTang)));
        m_AttrTemp.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickWuNv)));
        m_AttrTemp.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickShop)));
        m_AttrTemp.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBinKeGuanLi)));
        // Events are registered before Start runs its first update.
        OnEnable();
        Start();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateMarrySceneValue, new System.Action<int>(UpdateExp));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryRedPoint, new System.Action(UpdateBinkeGuanLiRedPoint));
        CEventManager.Instance.RegisterEvent<bool, Games.GlobeDefine.EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, new System.Action<bool, Games.GlobeDefine.EMainChatBtnOpt>(CenterBtnOpt));
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateMarrySceneValue, new System.Action<int>(UpdateExp));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryRedPoint, new System.Action(UpdateBinkeGuanLiRedPoint));
        CEventManager.Instance.UnRegisterEvent<bool, Games.GlobeDefine.EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, new System.Action<bool, Games.GlobeDefine.EMainChatBtnOpt>(CenterBtnOpt));
    }
    public void Start()
    {
        // Starts the bar at zero, which also runs InItPanel once through UpdateExp.
        UpdateExp(0);
    }
    public void InItPanel()
    {
        // The buttons show only when HunLiId equals MyHunLiId and is not -1. The -1 check keeps
        // two unset ids from counting as a match.
        if (GameManager.gameManager.PlayerDataPool.HunLiId == GameManager.gameManager.PlayerDataPool.MyHunLiId && GameManager.gameManager.PlayerDataPool.HunLiId != -1)
        {
            for (int i = 0; i < 4; i++)
            {
                if (!Btn_List[i].activeSelf)
                {
                    Btn_List[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                if (Btn_List[i].activeSelf)
                {
                    Btn_List[i].SetActive(false);
                }
            }
        }
        // Rearranges the grid after the visibility changes.
        m_Grid.Reposition();
    }

    public void InitCenterMarryPos()
    {
        // Adds to the current position, so each call while the chat UI is open raises the block by
        // another 120.
        if (GameManager.gameManager.m_bIsOpenMainChatUI == true)
        {
            m_CenterTrm.localPosition += new UnityEngine.Vector3(0f, 120f, 0f);
        }
    }
    #region Btn functions
    //百堂
    public void OnClickBaiTang()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        // If the ids do not match, the click only plays the sound.
        if (GameManager.gameManager.PlayerDataPool.HunLiId == GameManager.gameManager.PlayerDataPool.MyHunLiId)
        {
            Shark.CG_BaiTang_Ask msgTmp = new Shark.CG_BaiTang_Ask();
            Shark.NetworkSystem.Instance.SendMessage(msgTmp);
        }
    }

    //五女信纸
    public void OnClickWuNv()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        UIManager.ShowUI(403);
    }

    //购物
    public void OnClickShop()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        ShopHelper.OpenShopBuyItemById(103050002);
    }

    //宾客管理
    public void OnClickBinKeGuanLi()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        if (GameManager.gameManager.PlayerDataPool.HunLiId == GameManager.gameManager.PlayerDataPool.MyHunLiId)
        {
            // Opening the guest panel uses the same id check as the bow request.
            UIManager.ShowUI(404);
        }
    }
    #endregion

    #region 自定义函数
    //更新宾客管理红点
    public void UpdateBinkeGuanLiRedPoint()
    {
        // A null list and an empty list both hide the red dot.
        if (GameManager.gameManager.PlayerDataPool.MarryApplyList != null && GameManager.gameManager.PlayerDataPool.MarryApplyList.Count > 0)
        {
            if (m_RedPoint.activeSelf == false)
            {
                m_RedPoint.SetActive(true);
            }
        }
        else
        {
            if (m_RedPoint.activeSelf == true)
            {
                m_RedPoint.SetActive(false);
            }
        }
        InItPanel();
    }

    //更新进度条
    public void UpdateExp(int value)
    {
        // Values above 3344 are capped. For example, 1672 gives a bar value of 0.5 and the label
        // 1672/3344, while 5000 shows a full bar and 3344/3344.
        if (value > 3344)
        {
            value = 3344;
        }
        // Dividing by the float 3344f avoids integer division, which would give 0 for every value
        // below the cap.
        this.UIProgressBar.value = value / 3344f;
        m_ExpLabel.text = value.ToString() + @"/3344";
        InItPanel();
    }

    private void CenterBtnOpt(bool bIsOpen, Games.GlobeDefine.EMainChatBtnOpt eType)
    {
        // Only the marry-button event type moves the block. Open adds 120 on y and close subtracts
        // 120, so the block returns to its start only when open and close events come in pairs.
        if (eType == Games.GlobeDefine.EMainChatBtnOpt.EType_MarryBtn)
        {
            if(bIsOpen == true)
            {
                m_CenterTrm.localPosition += new UnityEngine.Vector3(0f, 120f, 0f);
            }
            else
            {
                m_CenterTrm.localPosition -= new UnityEngine.Vector3(0f, 120f, 0f);
            }
        }
    }
    #endregion
}
