/*
 * Shows one red packet from the activity as a tip. When Event_ShowTipAcRedBag arrives, Init reads
 * the current packet from AcRedBagData and shows either the unopened packet with its open button
 * or the opened packet with its reward item. The open button checks the world state and free bag
 * space, then sends a request for the packet index. Tapping the mask either closes the tip at once
 * or runs a chain of tweens that scales the panel, moves the packet toward its list button, then
 * closes the panel and tells the list to play the effect for that index.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;

public class TipAcRedBag : ComponentBase
{
    private GameObject m_RedBagNoOpen;
    private GameObject m_RedBagOpened;
    private GameObject m_SprNoOpen;
    private GameObject m_SprOpened;
    private UIButton m_BtnMask;
    private UILabel m_LabNoOpen;
    private UILabel m_LabName;
    private UIItemCtrl m_ItemCtrl;
    private UIButton m_BtnOpen;
    private TweenScale m_TSNoOpen;
    private TweenScale m_TSCloseBtn;
    private TweenPosition m_TPNoOpen;

    private int m_RedBagIndex;
    private string m_EOpenBtnName;
    private string m_EGOpenBtnName;
    private string m_ECloseBgName;
    private string m_EGCloseBgName;
    private string m_EOpenedBgName;
    private string m_EGOpenedBgName;
    private bool m_IsImmeClose;
    private bool m_canClose;
    /// <summary>
    /// InitVar runs first so the effect names exist before any effect is created. InitInspector
    /// wires the tween callbacks that the animated close depends on.
    /// </summary>
    public override void Awake()
    {
        InitVar();
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        // The mask is turned back on at each enable because the animated close path hides it.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowTipAcRedBag, Init);
        //保证每次打开都是开启马赛克
        if (m_BtnMask != null && !m_BtnMask.gameObject.activeSelf)
        {
            m_BtnMask.gameObject.SetActive(true);
        }
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowTipAcRedBag, Init);
    }
    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    /// <summary>
    /// mIsImmeClose chooses how the mask closes the panel. m_RedBagIndex is reset to -1 first. If
    /// the data or current packet is missing, the index stays -1 and the packet views are left as
    /// they were.
    /// </summary>
    public void Init(bool mIsImmeClose)
    {
        m_IsImmeClose = mIsImmeClose;
        m_RedBagIndex = -1;

        AcRedBagData acData = GameManager.gameManager.PlayerDataPool.AcRedBagData;
        if (acData == null)
        {
            return;
        }

        Shark.SMDTianCiHongFuData data = acData.CurAcRedbagData;
        if(data == null)
        {
            return;
        }

        m_RedBagIndex = data.GetRedPackageIndex;

        // Effects from an earlier Init are removed by group before new ones are created, so
        // reopening does not stack effects.
        EffectManager.Instance.RemoveByGroupName(m_EGOpenBtnName);
        EffectManager.Instance.RemoveByGroupName(m_EGCloseBgName);
        EffectManager.Instance.RemoveByGroupName(m_EGOpenedBgName);

        // Status 0 is the unopened packet, and any other value is shown as opened. Closing stays
        // blocked until the unopened scale tween finishes and PlayTSNoOpenDone allows it again.
        if (data.RedPackageStatu == 0)
        {
            //特效
            if (m_BtnOpen != null)
            {
                EffectManager.Instance.CreateEffect(m_EOpenBtnName, m_BtnOpen.gameObject, 0, m_EGOpenBtnName, -1, null);
            }
            if (m_SprNoOpen != null)
            {
                EffectManager.Instance.CreateEffect(m_ECloseBgName, m_SprNoOpen.gameObject, 0, m_EGCloseBgName, -1, null);
            }
            //打开状态
            SetRedBagState(false);
            //缩放动画
            m_canClose = false;
            m_TSNoOpen.PlayForward();
        }
        else
        {
            //打开状态
            SetRedBagState(true);
            //查找物品，并显示
            InitItem();
            //下次开红包时间，如果没结束的如果已经结束了就直接显示缩放动画
            if (acData.NextStartTime == -1)
            {
                m_LabNoOpen.text = StrDictionary.GetClientDictionaryString(30004004);
            }
            else
            {
                m_LabNoOpen.text = StrDictionary.GetClientDictionaryString(30004005);
            }
            //特效
            if (m_SprOpened != null)
            {
                EffectManager.Instance.CreateEffect(m_EOpenedBgName, m_SprOpened.gameObject, 0, m_EGOpenedBgName, -1, null);
            }
        }

        //保证每次打开都是开启马赛克
        if (m_BtnMask != null && !m_BtnMask.gameObject.activeSelf)
        {
            m_BtnMask.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjectList = attrList.m_lstGameObj;
        // Object slot 2 holds the item control, so the packet sprites sit at slots 3 and 4.
        m_RedBagNoOpen = gameObjectList[0];
        m_RedBagOpened = gameObjectList[1];
        m_SprNoOpen = gameObjectList[3];
        m_SprOpened = gameObjectList[4];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObjectList[2]);

        m_LabNoOpen = attrList.m_lstLabel[0];
        m_LabName = attrList.m_lstLabel[1];

        m_BtnOpen = attrList.m_lstUIButton[0];
        m_TSNoOpen = m_RedBagNoOpen.GetComponent<TweenScale>();
        m_TSCloseBtn = gameObject.GetComponent<TweenScale>();
        m_TPNoOpen = m_RedBagNoOpen.GetComponent<TweenPosition>();

        m_BtnOpen.onClick.Add(new EventDelegate(OnBtnOpenClick));

        m_BtnMask = attrList.m_lstUIButton[1];
        m_BtnMask.onClick.Add(new EventDelegate(OnBtnMask));

        // These three callbacks form the close animation. The panel's own scale tween leads to
        // PlayScaleDone, which starts the move tween, whose end leads to PlayMoveToBottomDone.
        m_TSCloseBtn.SetOnFinished(PlayScaleDone);
        m_TPNoOpen.SetOnFinished(PlayMoveToBottomDone);
        m_TSNoOpen.SetOnFinished(PlayTSNoOpenDone);
    }

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVar()
    {
        m_RedBagIndex = -1;
        m_EOpenBtnName = "WSUIeffect/WS_UI_TCHF_hongbao_01";
        m_EGOpenBtnName = "EGOpenBtnName";
        m_ECloseBgName = "WSUIeffect/WS_UI_TCHF_hongbao_02";
        m_EGCloseBgName = "EGCloseBgName";
        m_EOpenedBgName = "WSUIeffect/WS_UI_TCHF_hongbao_03";
        m_EGOpenedBgName = "EGOpenedBgName";
        m_IsImmeClose = true;
        m_canClose = true;
    }

    /// <summary>
    /// 重置控件
    /// </summary>
    private void ResetInspector()
    {
        m_RedBagNoOpen = null;
        m_RedBagOpened = null;
        m_SprNoOpen = null;
        m_SprOpened = null;
        m_ItemCtrl = null;
        m_LabNoOpen = null;
        m_LabName = null;
        m_BtnOpen = null;
        m_TSNoOpen = null;
        m_TSCloseBtn = null;
        m_TPNoOpen = null;
        m_BtnMask = null;
    }

    /// <summary>
    /// 重置变量
    /// </summary>
    private void ResetVar()
    {
        m_RedBagIndex = -1;
        m_EOpenBtnName = "";
        m_EGOpenBtnName = "";
        m_ECloseBgName = "";
        m_EGCloseBgName = "";
        m_EOpenedBgName = "";
        m_EGOpenedBgName = "";
        m_IsImmeClose = true;
        m_canClose = true;
    }

    private void OnBtnOpenClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        // The request is skipped in the other-world case or when the bag has no free slot.
        // Otherwise it is sent for the index stored by Init, which is -1 if Init found no packet.
        if (Utils.IsInOtherWorld(true))
        {
            return;
        }
        //开之前判断一下背包
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
        {
            MessageTipManager.ShowTips(30004011);
            return;
        }
        CG_GetRedPackageHandler.Execute(m_RedBagIndex);
    }

    private void OnBtnMask()
    {
        if(!m_canClose)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        //从其他界面点开该界面，不需要播放缩放移动动画
        if (m_IsImmeClose)
        {
            UIManager.CloseUI(UIInfo.TipAcRedBag);
        }
        else//不只一个红包或者从列表点开才需要播放缩放移动动画
        {
            // Hiding the mask during the animated close keeps it from being tapped again while the
            // tweens run.
            if (m_BtnMask != null && m_BtnMask.gameObject.activeSelf)
            {
                m_BtnMask.gameObject.SetActive(false);
            }
            CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList,true);

            m_TSCloseBtn.PlayForward();
        }
    }

    private void InitItem()
    {
        AcRedBagData acData = GameManager.gameManager.PlayerDataPool.AcRedBagData;
        if (acData == null)
        {
            return;
        }
        // The control's current CItem is cleared and reused; a new one is made only when the
        // control has none. The name label carries the reward count and is colored by item
        // quality.
        CItem CurItem = m_ItemCtrl.Item;
        if (CurItem == null)
            CurItem = new CItem();
        CurItem.CleanUp();
        CurItem.ItemId = acData.AwItemId;
        m_ItemCtrl.ChangeItem(CurItem, Utils.GetBitNumOfItemShowTypeList(ItemConst.ActivityItemShowTypeList));
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        string sName = StrDictionary.GetClientDictionaryString(30004015, CurItem.GetName(),acData.AwItemNum);
        UIManager.SetLabel(m_LabName, sName);
        
        m_LabName.color = Utils.GetColorByString(null, true, CurItem.GetQuality());
    }

    private void SetRedBagState(bool isOpened)
    {
        // Exactly one of the two packet views stays active.
        if (m_RedBagNoOpen.activeSelf == isOpened)
        {
            m_RedBagNoOpen.SetActive(!isOpened);
        }
        if (m_RedBagOpened.activeSelf != isOpened)
        {
            m_RedBagOpened.SetActive(isOpened);
        }
    }

    private void PlayScaleDone()
    {
        Vector3 tarPos = GetMoveTarPos();
        m_TPNoOpen.to = tarPos;
        m_TPNoOpen.PlayForward();
    }

    private void PlayMoveToBottomDone()
    {
        // The index is copied before CloseUI, so the event carries the value read before the panel
        // closes.
        int id = m_RedBagIndex;
        UIManager.CloseUI(UIInfo.TipAcRedBag);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList, false);
        CEventManager.Instance.FireEvent(EEventType.Event_PlayAcRedBagBtnItemBaoDian, id);
    }

    private void PlayTSNoOpenDone()
    {
        m_canClose = true;
    }

    /// <summary>
    /// 获取位移到列表位置坐标
    /// </summary>
    /// <returns></returns>
    private Vector3 GetMoveTarPos()
    {
        Transform acRedBagTrans = AcRedBagBtnList.AcRedBagBtnListTrans;
        AcRedBagData acData = GameManager.gameManager.PlayerDataPool.AcRedBagData;
        // The tween target falls back to zero when the data, the button list transform or the
        // packet list is missing, or when no packet matches.
        if(acData == null || acRedBagTrans == null)
        {
            return Vector3.zero;
        }
        List<Shark.SMDTianCiHongFuData> list = acData.AcRedbagDataList;
        if(list == null)
        {
            return Vector3.zero;    
        }
        int openedNum = 0;
        for(int i = 0; i < list.Count; i++)
        {
            Shark.SMDTianCiHongFuData data = list[i];
            if (data != null)
            {
                if (data.RedPackageStatu == 1)
                    openedNum++;
                // Packets with status 1 are counted up to and including the match, and that count
                // is subtracted from its position. For example, statuses [0,1,0] with the match at
                // 2 give child 1, and [1,0,1] give child 0. Mathf.Max keeps the index at least 0.
                if (data.GetRedPackageIndex == m_RedBagIndex && i < acRedBagTrans.childCount)
                {
                    return GetRelativePos(acRedBagTrans.GetChild(Mathf.Max(0, i - openedNum)), m_TPNoOpen.transform);
                }
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// 将父变量下的子节点坐标把父变量锚点考虑进去转相对运动父变量坐标
    /// </summary>
    /// <param name="mTar">父</param>
    /// <param name="mMove">子</param>
    /// <returns>子相对父的坐标（看起来像目标节点子相对与运动父）</returns>
    private Vector3 GetRelativePos(Transform mTar,Transform mMove)
    {
        if(mTar != null && mMove != null)
        {
            // mMove's local position is mapped through mTar into world space, then back into
            // mMove's own space, and multiplied componentwise by mMove's localScale. For example,
            // (100, 40, 0) with scale (0.5, 0.5, 1) becomes (50, 20, 0).
            Vector3 pos = mTar.TransformPoint(mMove.transform.localPosition);
            pos = mMove.transform.InverseTransformPoint(pos);
            //处理不是一比一的缩放
            Vector3 scale = mMove.transform.localScale;
            pos = new Vector3(pos.x * scale.x, pos.y * scale.y, pos.z * scale.z);
            return pos;
        }
        LogModule.WarningLog(" GetRelativePos mTar is null or mMove is null");
        return Vector3.zero;
    }
}
