/*
 * Runs a timed three-way pick. Event_UpdateMarryTestIconPanel delivers three icon indices, which
 * are shuffled and written into the grid's children. Each child's name stores its index so a click
 * can send it to the server. A countdown of about 15 seconds fills a progress bar each frame. On
 * expiry it sends the first slot's index, if nothing was picked yet, and closes the window.
 * bSelect makes sure at most one choice is sent per panel.
 */
using DataTable;
using Games.GlobeDefine;
using Games.LogicObj;
using GCGame;
using GCGame.Chat;
using Games.Item;
using Games.Map;
using Games.Operation;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Events;

public class MarryTestUI : ComponentBase
{
    private UIGrid m_Grid;
    private UIProgressBar m_CoolDownSprite;

    private UIButton[] m_SelectBtn = new UIButton[3];
    private UILabel[] m_SelectLabel = new UILabel[3];

    /// <summary>
    /// Indices 1–6 map to entries 0–5 through index - 1. Any other index raises an out-of-range
    /// exception in InitPanel.
    /// </summary>
    private string[] m_Sprite = new string[6] { "qy_byn", "qy_llz", "qy_qlj", "qy_txj", "qy_xsd", "qy_yyx" };
    private string[] m_Quiality = new string[6] { "public_quality_blue", "public_quality_blue", "public_quality_purple",
        "public_quality_purple", "public_quality_orange", "public_quality_orange" };
    private UILabel m_DescLabel;

    private float Duration = 15f;
    private int nTime = -1;
    private float StartTime;
    private bool bUpdate;
    private bool bSelect;
    public override void Awake()
    {
        InitAttr();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void InitAttr()
    {
        var vAttr = GetAttrList();

        m_Grid = vAttr.m_lstGameObj[0].GetComponent<UIGrid>();
        m_CoolDownSprite = vAttr.m_lstGameObj[1].GetComponent<UIProgressBar>();
        m_DescLabel = vAttr.m_lstLabel[0];
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_UpdateMarryTestIconPanel, this.InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_UpdateMarryTestIconPanel, this.InitPanel);
    }

    /// <summary>
    /// Input must hold exactly three indices, or the panel is left unchanged. The loop reads
    /// randomIndex[i] and fills the three-slot arrays, so the grid must have no more than three
    /// children. Each call restarts the countdown and clears bSelect.
    /// </summary>
    void InitPanel(List<int> iconIndex)
    {
        if (iconIndex == null || iconIndex.Count != 3)
        {
            return;
        }


        List<int> randomIndex = RandomSortList(iconIndex);
        bSelect = false;
        bUpdate = true;
        StartTime = Time.time;

        for (int i = 0; i < m_Grid.transform.childCount; ++i)
        {
            var item = m_Grid.GetChild(i);
            // The child's name carries the chosen index, which the click handlers parse back with
            // int.TryParse.
            item.name = randomIndex[i].ToString();

            var child = item.Find("ItemIcon");
            if (child != null)
            {
                child.GetComponent<UISprite>().spriteName = m_Sprite[randomIndex[i] - 1];
            }

            child = item.Find("QualityIcon");
            if (child != null)
            {
                child.GetComponent<UISprite>().spriteName = m_Quiality[randomIndex[i] - 1];
            }

            child = item.Find("SelectBtn");
            if (child != null)
            {
                m_SelectBtn[i] = child.GetComponent<UIButton>();
                m_SelectLabel[i] = child.Find("Label").GetComponent<UILabel>();
                UIEventListener.Get(child.gameObject).onClick = SelectIconOnClick;
            }

        }
        // The shuffled list came from MyListPool and goes back here. The names and sprites have
        // already copied what they need.
        MyListPool<int>.Recycle(randomIndex);
    }

    /// <summary>
    /// Shuffles by inserting each element at a random position from 0 to the current count. Example
    /// for [4,1,6]: [4], then Next(2)=0 gives [1,4], then Next(3)=1 gives [1,6,4]. The input list
    /// is not changed; the caller owns the pooled result and must recycle it.
    /// </summary>
    public List<int> RandomSortList(List<int> ListT)
    {
        System.Random random = new System.Random();
        List<int> newList = MyListPool<int>.Get();
        foreach (var item in ListT)
        {
            newList.Insert(random.Next(newList.Count + 1), item);
        }
        return newList;
    }

    public override void Update()
    {
        UpdateCoolDown();
    }

    void UpdateCoolDown()
    {
        if (!bUpdate)
        {
            return;
        }
        // Remaining time is 16 minus elapsed, capped at 15. The +1 keeps the bar full for the
        // first second. Example: elapsed 10 gives 6, so the bar is at 0.4.
        float offsetSecond = Mathf.Min(Duration, Duration - (Time.time - StartTime) + 1f);

        float value = offsetSecond / Duration;
        int second = (int)offsetSecond;
        m_CoolDownSprite.Set(value);
        // The int cast truncates toward zero, so offsets from -0.99 to 0 still give 0. The timeout
        // fires once elapsed reaches 17 s, about a second after the bar shows empty.
        if (second < 0)
        {
            SelectFirstIconOnClick();
            bUpdate = false;
            UIManager.CloseUI((int)EUIType.EUIType_MarryTest);
        }
    }

    void SelectIconOnClick(GameObject go)
    {
        if (bSelect)
        {
            return;
        }
        // Set before parsing, so even a failed parse blocks any later choice, including the
        // timeout's automatic pick.
        bSelect = true;
        int chooseType = -1;
        bool bRet = int.TryParse(go.transform.parent.name, out chooseType);
        if (!bRet)
        {
            return;
        }
        
        // Greys out every button and label, which assumes InitPanel filled all three slots.
        for (int i = 0; i < m_SelectBtn.Length; ++i)
        {
            m_SelectBtn[i].isEnabled = false;
            UIManager.SetLabelColor(m_SelectLabel[i], "[4f4f4fff]");
        }
        UIManager.SetLabel(m_DescLabel, StrDictionary.GetClientDictionaryString(2030470));

        CG_ChooseQingYuan_Ask Message = new CG_ChooseQingYuan_Ask();
        Message.ChooseType = chooseType;
        NetworkSystem.Instance.SendMessage(Message);
    }

    /// <summary>
    /// The timeout path picks slot 0, the first grid child after shuffling. It skips greying the
    /// buttons because the window closes right after.
    /// </summary>
    void SelectFirstIconOnClick()
    {
        if (bSelect)
        {
            return;
        }
        bSelect = true;
        int chooseType = -1;
        bool bRet = int.TryParse(m_SelectBtn[0].transform.parent.name, out chooseType);
        if (!bRet)
        {
            return;
        }
        CG_ChooseQingYuan_Ask Message = new CG_ChooseQingYuan_Ask();
        Message.ChooseType = chooseType;
        NetworkSystem.Instance.SendMessage(Message);
    }
}
