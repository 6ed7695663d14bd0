/*
 * Shows a quantity picker for a batch action on one item, where the action is use, delete,
 * decompose, split or sell. OpenPopBatchUsedUI shows the window and then fires
 * Event_OnOpenBatchTip. Awake subscribed Init to that event, so Init receives the item, the
 * callback and the action type. Init sets the allowed range and the starting count, and fills in
 * the labels. Plus and minus wrap around inside the range, and a keypad child can be opened on the
 * count label. Confirm reads the count back from the label text, passes it to the callback, and
 * closes the window after a short coroutine delay.
 */
using Framework;
using Games.GlobeDefine;
using Games.Item;
using System;
using System.Collections;
using UnityEngine;

public class PopBatchUsed : ComponentBase
{
    private GameObject KeyBoardPrefab;
    private GameObject KeyBoardRoot;
    /// <summary>
    /// A keypad created from the prefab under KeyBoardRoot in Awake, handed m_NumInput, and kept
    /// hidden until the count button is pressed.
    /// </summary>
    private TeamTargetKeyBoardUI KeyBoard;
    private UILabel m_TitleLabel;
    private UILabel m_NumInput;
    private UILabel m_ItemName;
    private GameObject m_ItemRoot;
    private UILabel m_DescLabel;
    private UIItemCtrl m_ItemCtrl;
    private int m_UseNum;
    private int m_MaxNum;
    private int m_MinNum;
    private CItem m_Item;
    private OnPopBatchBtnClick m_DelegateClick;
    private UICommonTitle m_title;
    /// <summary>
    /// The default is replaced in Awake before Init can run. The value is passed to
    /// UIItemCtrl.ChangeItem when the item icon is shown.
    /// </summary>
    int m_batchUsedItemBitNum = 1048575;

    /// <summary>
    /// The getter re-parses m_NumInput.text and caches it in m_UseNum, so it reflects whatever the
    /// label currently shows. It throws if the text is not an integer.
    /// </summary>
    public int UseNum
    {
        get
        {
            m_UseNum = Int32.Parse(m_NumInput.text);
            return m_UseNum;
        }
        // The range wraps: with max 5, 5 + 1 becomes 1, and 1 - 1 becomes 0, which becomes 5.
        set
        {
            m_UseNum = value;
            if (m_UseNum > m_MaxNum)
            {
                m_UseNum = m_MinNum;
            }
            if (m_UseNum < m_MinNum)
            {
                m_UseNum = m_MaxNum;
            }
            UpdateLabel();
        }
    }

    /// <summary>
    /// Sets the allowed range to 1..ItemCount, or 1..ItemCount-1 for Split. The count starts at the
    /// maximum, except that Split and one specific item id start at 1.
    /// </summary>
    public void Init(CItem vItem,OnPopBatchBtnClick vClick, BatchTipType vType)
    {
        m_Item = vItem;
        m_MaxNum = m_Item.ItemCount;
        if(vType== BatchTipType.Split)
        {
            m_MaxNum = m_Item.ItemCount - 1;
        }
        m_MinNum = 1;
        // Example: Use with ItemCount 7 gives range 1..7 and starts at 7. Split with ItemCount 10
        // gives range 1..9 and starts at 1.
        m_UseNum = m_MaxNum;

        if (vItem.ItemId==102300000)
        {
            m_UseNum = 1;
        }
        if (vType==BatchTipType.Split)
        {
            m_UseNum = m_MinNum;
        }
        m_ItemCtrl.ChangeItem(m_Item, m_batchUsedItemBitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        UIManager.SetLabel(m_ItemName, m_Item.GetName());
        // Writes m_UseNum directly, so the starting value does not go through the wrapping setter.
        UpdateLabel();
        m_DelegateClick = vClick;
        ResetDescLabel(vType);
        ResetTitleLabel(vType);
    }

    /// <summary>
    /// The count sent to the callback is parsed from the label at click time, and bConfirmed is
    /// always false here. The window closes through a 0.1 second coroutine instead of immediately.
    /// </summary>
    public void UseItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if(m_DelegateClick != null)
        {
            m_DelegateClick(m_Item, UseNum, false);
        }
        AddAndProcessCoroutine(CloseBatchUsedUI());
    }

    private IEnumerator CloseBatchUsedUI()
    {
        yield return new WaitForSeconds(0.1f);
        ClosePopBatchUsedUI();
    }

    /// <summary>
    /// Opens the keypad only if it is hidden. The arguments here are ordered min, max, current
    /// count.
    /// </summary>
    public void OnItemCountBtnClick()
    {
        if (!KeyBoard.gameObject.activeSelf)
        {
            KeyBoard.gameObject.SetActive(true);
            KeyBoard.SetMaxMinNum(m_MinNum, m_MaxNum, m_UseNum);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
    } 

    /// <summary>
    /// += reads through the getter, so the step starts from the label's current text, not from the
    /// cached m_UseNum.
    /// </summary>
    public void AddBtnOnClick()
    {
        UseNum += 1;
    }
    public void SubBtnOnClick()
    {
        UseNum -= 1;
    }

    /// <summary>
    /// Shows the cached m_UseNum without re-reading or re-checking the range.
    /// </summary>
    private void UpdateLabel()
    {
        UIManager.SetLabel(m_NumInput, m_UseNum.ToString());
    }

    /// <summary>
    /// Each action type maps to its own dictionary string; Use and any value not listed fall to the
    /// default case.
    /// </summary>
    private void ResetDescLabel(BatchTipType type)
    {
        string StrDesc = null;
        switch (type)
        {
            case BatchTipType.Use:
            default:
                StrDesc = StrDictionary.GetClientDictionaryString(1672030);
                break;
            case BatchTipType.Delete:
                StrDesc = StrDictionary.GetClientDictionaryString(1672031);
                break;
            case BatchTipType.Decompose:
                StrDesc = StrDictionary.GetClientDictionaryString(1672032);
                break;
            case BatchTipType.Split:
                StrDesc = StrDictionary.GetClientDictionaryString(1672033);
                break;
            case BatchTipType.Sell:
                StrDesc = StrDictionary.GetClientDictionaryString(1672034);
                break;
        }
        UIManager.SetLabel(m_DescLabel, StrDesc);
    }

    /// <summary>
    /// Picks the window title per action type, in the same way as ResetDescLabel, from a parallel
    /// set of dictionary ids.
    /// </summary>
    private void ResetTitleLabel(BatchTipType type)
    {
        string StrDesc = null;
        switch (type)
        {
            case BatchTipType.Use:
            default:
                StrDesc = StrDictionary.GetClientDictionaryString(1672050);
                break;
            case BatchTipType.Delete:
                StrDesc = StrDictionary.GetClientDictionaryString(1672051);
                break;
            case BatchTipType.Decompose:
                StrDesc = StrDictionary.GetClientDictionaryString(1672052);
                break;
            case BatchTipType.Split:
                StrDesc = StrDictionary.GetClientDictionaryString(1672053);
                break;
            case BatchTipType.Sell:
                StrDesc = StrDictionary.GetClientDictionaryString(1672054);
                break;
        }
        UIManager.SetLabel(m_TitleLabel, StrDesc);
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        ClosePopBatchUsedUI();
    }

    void ClosePopBatchUsedUI()
    {
        UIManager.CloseUI(80);
    }

    /// <summary>
    /// Static open handler. It does nothing on failure or with fewer than three parameters, and
    /// otherwise re-fires the open event with the unpacked values.
    /// </summary>
    public static void OnPopBatchUsedOpen(bool bSuccess, params object[] param)
    {
        if (!bSuccess)
            return;
        if (param.Length < 3)
            return;
        CItem vItem = param[0] as CItem;
        OnPopBatchBtnClick click = param[1] as OnPopBatchBtnClick;
        // This is an unboxing cast, so a null or non-BatchTipType value throws. The two `as` casts
        // above yield null on a type mismatch instead.
        BatchTipType type = (BatchTipType)param[2];
        CEventManager.Instance.FireEvent(EEventType.Event_OnOpenBatchTip, vItem, click, type);
    }

    /// <summary>
    /// Shows the window first and fires the event from the completion callback. This relies on this
    /// component's Awake having already subscribed Init.
    /// </summary>
    public static void OpenPopBatchUsedUI(CItem vItem, OnPopBatchBtnClick click,
        BatchTipType type)
    {
        UIManager.ShowUI(80, delegate (bool bSync, object[] vParams) 
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnOpenBatchTip, vItem, click, type);
        });
    }

    /// <summary>
    /// SetAttributes must run first, because the keypad creation below needs KeyBoardRoot,
    /// KeyBoardPrefab and m_NumInput bound.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        m_batchUsedItemBitNum = Utils.GetBitNumOfItemShowTypeList(2105);
        GameObject keyBoardObj = NGUITools.AddChild(KeyBoardRoot, KeyBoardPrefab, false);
        KeyBoard = CheckAndAddComp<TeamTargetKeyBoardUI>(keyBoardObj, true);
        KeyBoard.Init(m_NumInput, TeamTargetKeyBoardUI.NumType.CountNum);
        keyBoardObj.SetActive(false);

        // 注册事件
        CEventManager.Instance.RegisterEvent<CItem, OnPopBatchBtnClick, BatchTipType>(
            EEventType.Event_OnOpenBatchTip, Init);
    }

    /// <summary>
    /// Expects at least nine game objects and four buttons in this index order. The buttons are
    /// confirm, add, subtract and open keypad.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList _AttributeList = GetAttrList();

        KeyBoardPrefab = _AttributeList.m_lstGameObj[0];
        KeyBoardRoot = _AttributeList.m_lstGameObj[1];
        m_TitleLabel = _AttributeList.m_lstGameObj[2].GetComponent<UILabel>();
        m_NumInput = _AttributeList.m_lstGameObj[3].GetComponent<UILabel>();
        m_ItemName = _AttributeList.m_lstGameObj[4].GetComponent<UILabel>();
        m_ItemRoot = _AttributeList.m_lstGameObj[5];
        m_DescLabel = _AttributeList.m_lstGameObj[6].GetComponent<UILabel>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(_AttributeList.m_lstGameObj[7],true);
        m_title = CheckAndAddComp<UICommonTitle>(_AttributeList.m_lstGameObj[8],true);
        m_title.Init(80,true,false,Shark.MONEYTYPE.MONEYTYPE_MIRACLE,
            Shark.MONEYTYPE.MONEYTYPE_SHARDS, Shark.MONEYTYPE.MONEYTYPE_SILVER);

        _AttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(UseItemBtnOnClick));
        _AttributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(AddBtnOnClick));
        _AttributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(SubBtnOnClick));
        _AttributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnItemCountBtnClick));
    }

    /// <summary>
    /// Unsubscribes Init every time the window is disabled.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();

        CEventManager.Instance.UnRegisterEvent<CItem, OnPopBatchBtnClick, BatchTipType>(
            EEventType.Event_OnOpenBatchTip, Init);
    }

    public enum BatchTipType
    {
        Use,
        Delete,
        Decompose,
        Split,
        Sell,
    }

    /// <summary>
    /// Signature used by the open calls and by confirm: the item, the chosen count and a
    /// confirmation flag.
    /// </summary>
    public delegate void OnPopBatchBtnClick(CItem vItem, int nCount, bool bConfirmed);

}
