/*
 * Shows the result of a finished competition instance when Event_OfflineCompetitionEndPanel
 * delivers a GC_CopySceneEnd. InitPanel switches between the win and lose views, may raise the
 * stored current rank, and lays out the reward items. It reuses existing children under m_itemRoot
 * and instantiates the prefab only when it runs out of them. It then starts a timer that counts
 * seconds down on m_CountDownLabel. Either reaching zero or the OK button runs CountDownEnd, which
 * sends CG_OptOnCSEnd and closes UI 848.
 */
using System.Collections.Generic;
using Games.FakeObject;
using Shark;
using UnityEngine;


public class OfflineCompetitionCopySceneEndPanel : ComponentBase
{

    private GameObject m_winPanel;
    private GameObject m_losePanel;

    private GameObject m_itemRoot;
    private GameObject m_ItemPre;

    private GameObject m_FailDesc;
    private UILabel m_RankUpLabel;
    private UILabel m_CountDownLabel;

    /// <summary>
    /// Read once in Awake and passed to every reward item's ChangeItem.
    /// </summary>
    private int m_BitNum;
    
    /// <summary>
    /// Countdown length in seconds, used only when no limit row exists for the current copy scene.
    /// </summary>
    public const int COUNT_DOWN_TIME_DELAY = 10;

    /// <summary>
    /// Seconds left on the countdown. The timer handle stays -1 until StartCountDown runs.
    /// </summary>
    private int m_counter;
    private int nTimeId = -1;

    private void InitInspector()
    {
        var vAttrList = GetAttrList();
        List<GameObject> GameObjList = vAttrList.m_lstGameObj;
        m_winPanel = GameObjList[0];
        m_losePanel = GameObjList[1];
        m_itemRoot = GameObjList[2];
        m_ItemPre = GameObjList[3];
        m_FailDesc = GameObjList[4];

        List<UILabel> LabelsList = vAttrList.m_lstLabel;
        m_RankUpLabel = LabelsList[0];
        m_CountDownLabel = LabelsList[1];

        List<UIButton> UiBtns = vAttrList.m_lstUIButton;
        UiBtns[0].onClick.Add(new EventDelegate(OnOKBtnClick));

    }

    public override void Awake()
    {
        InitInspector();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(22010);
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_CopySceneEnd>(EEventType.Event_OfflineCompetitionEndPanel,InitPanel);
       
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_CopySceneEnd>(EEventType.Event_OfflineCompetitionEndPanel, InitPanel);
    }

    void InitPanel(GC_CopySceneEnd vMsg)
    {
        if (vMsg.IsSuccess)
        {
            m_winPanel.SetActive(true);
            m_losePanel.SetActive(false);
            // On a win with PingJi 1, the rank label shows CopySceneParam. The stored current rank
            // is replaced only when CopySceneParam is larger than it.
            if (vMsg.PingJi == 1)
            {
                m_RankUpLabel.gameObject.SetActive(true);
                m_FailDesc.SetActive(false);
                m_RankUpLabel.text = StrDictionary.GetClientDictionaryString(71423, vMsg.CopySceneParam);
                if (vMsg.CopySceneParam > GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank)
                {
                    GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank = vMsg.CopySceneParam;
                }
            }
            else
            {
                m_RankUpLabel.gameObject.SetActive(false);
                m_FailDesc.SetActive(true);
            }
        }
        else
        {
            m_winPanel.SetActive(false);
            m_losePanel.SetActive(true);
            m_RankUpLabel.gameObject.SetActive(false);
            m_FailDesc.SetActive(true);
        }
        // itemMaxIndex counts only the rewards actually shown, so ids of 0 or less leave no gaps.
        // With ids [5, 0, 7], children 0 and 1 are filled.
        int itemMaxIndex = 0;
        for (int i = 0; i < vMsg.RewardItemId.Count; i++)
        {
            if (vMsg.RewardItemId[i] > 0)
            {
                GameObject itemObj;
                if (itemMaxIndex < m_itemRoot.transform.childCount)
                {
                    itemObj = m_itemRoot.transform.GetChild(itemMaxIndex).gameObject;
                }
                else
                {
                    itemObj = NGUITools.AddChild(m_itemRoot, m_ItemPre);
                }
                if (!itemObj.activeSelf)
                {
                    itemObj.SetActive(true);
                }
                
                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = vMsg.RewardItemId[i];
                // RewardItemCount is read at the same index as RewardItemId, so it must be at
                // least as long, or indexing throws.
                item.ItemCount = vMsg.RewardItemCount[i];

                UIItemCtrl uiItem = CheckAndAddComp<UIItemCtrl>(itemObj);
                uiItem.ChangeItem(item, m_BitNum);
                uiItem.SetBtnOnClickNoneBtn();
                itemMaxIndex += 1;
            }
        }

        // Hides children left over from an earlier, longer reward list.
        for (int i = itemMaxIndex; i < m_itemRoot.transform.childCount; i++)
        {
            m_itemRoot.transform.GetChild(i).gameObject.SetActive(false);
        }
        
        StartCountDown();
    }

    //开始倒计时
    public void StartCountDown()
    {
        var _data = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
        // The timer calls UpdateTime. m_counter is set just below, before any tick is handled
        // here.
        nTimeId = CreateAndAddTimer(0, 1, -1, false, UpdateTime);
        int _sumTime = 0;
        if (_data != null)
        {
            // WaitEndTime is divided by 1000, so 15000 gives 15 seconds. Row id 57 takes 4 off
            // that, giving 11.
            _sumTime = _data.WaitEndTime / 1000;
            if (_data.Id == 57)
            {
                _sumTime = _sumTime - 4;
            }
        }
        else
        {
            _sumTime = COUNT_DOWN_TIME_DELAY;
        }
        m_counter = _sumTime;
        UpdateReturnBtnCountDownTxt(m_counter);
    }

    /// <summary>
    /// Each tick lowers the counter before redrawing, so a start of 10 first shows 9. CountDownEnd
    /// runs only when the counter equals exactly 0.
    /// </summary>
    private void UpdateTime(object obj)
    {
        m_counter--;
        UpdateReturnBtnCountDownTxt(m_counter);

        if (m_counter == 0)
        {
            CountDownEnd();
        }
    }

    //更新倒计时
    public void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(m_CountDownLabel, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    //告诉服务器结束
    public void MaskOnClck()
    {
        // Request code 0 is the only option this panel sends.
        var sendMsg = new CG_OptOnCSEnd();
        sendMsg.OptRequest = 0;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    /// <summary>
    /// Shared by the timer and the OK button: it notifies the server first, then closes UI 848.
    /// </summary>
    public void CountDownEnd()
    {
        MaskOnClck();
        UIManager.CloseUI(848);
    }

    void OnOKBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CountDownEnd();
    }
}
