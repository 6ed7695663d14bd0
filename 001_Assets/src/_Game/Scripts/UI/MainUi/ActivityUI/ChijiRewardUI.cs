/*
 * Shows the four ChiJi reward groups from the FB_ChiJiRewardBase table and marks the group that
 * holds the player's current rank. Awake binds highlights, separator lines, four rows of four
 * reward slots, effect roots and labels by fixed attribute-list indexes, then runs InitContent
 * once. InitContent fills every group's items and labels from the table, then looks up the
 * player's rank in the same table. The matching group gets its highlight shown and an effect
 * created under its effect root.
 */
using System;
using Games.Item;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;

public class ChijiRewardUI : ComponentBase
{
    private GameObject[] m_HighlightGos = new GameObject[4];
    private GameObject[] m_Lines = new GameObject[3];

    private UIItemCtrl[] m_RewardList0 = new UIItemCtrl[4];
    private UIItemCtrl[] m_RewardList1 = new UIItemCtrl[4];
    private UIItemCtrl[] m_RewardList2 = new UIItemCtrl[4];
    private UIItemCtrl[] m_RewardList3 = new UIItemCtrl[4];
    private GameObject m_EffectPref;
    private GameObject[] m_EffectRoot = new GameObject[4];

    private UILabel[] m_InfoLabel = new UILabel[4];
    private UILabel[] m_LevelLabel = new UILabel[4];
    /// <summary>
    /// Maps a group value to its slot row. SetRewardItem checks the type against the entry count,
    /// so the lookup lines up only while the Group1 to Group4 values equal the indexes 0 to 3.
    /// </summary>
    private Dictionary<int, UIItemCtrl[]> m_RewardDic = new Dictionary<int, UIItemCtrl[]>();

    private UILabel m_TipLabal;

    ChiJiData ChiJiData { get { return GameManager.gameManager.PlayerDataPool.ChiJiData; } }

    private void InitInspector()
    {
        AttributeList attr_tList = GetAttrList();
        List<GameObject> objs = attr_tList.m_lstGameObj;
        List<UILabel> labels = attr_tList.m_lstLabel;
        List<UISprite> sprites = attr_tList.m_lstSprite;
        List<UITexture> textures = attr_tList.m_lstTexture;
        List<UIButton> buttonts = attr_tList.m_lstUIButton;

        // Attribute list layout: objs 0-3 are highlights, 4-6 lines, 7-22 four groups of four
        // reward slots, 23-26 effect roots and 27 the effect object. Labels 0-3 are titles, 4-7
        // levels and 8 the tip.
        for (int i = 0; i < m_HighlightGos.Length; i++)
        {
            m_HighlightGos[i] = objs[i];
        }

        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i] = objs[4 + i];
        }

        for (int i = 0; i < m_RewardList0.Length; i++)
        {
            m_RewardList0[i] = CheckAndAddComp<UIItemCtrl>(objs[7 + i]);
            CheckAndAddBtnDelegate(objs[7 + i], m_RewardList0[i]);
        }
        for (int i = 0; i < m_RewardList1.Length; i++)
        {
            m_RewardList1[i] = CheckAndAddComp<UIItemCtrl>(objs[11 + i]);
            CheckAndAddBtnDelegate(objs[11 + i], m_RewardList1[i]);
        }
        for (int i = 0; i < m_RewardList2.Length; i++)
        {
            m_RewardList2[i] = CheckAndAddComp<UIItemCtrl>(objs[15 + i]);
            CheckAndAddBtnDelegate(objs[15 + i], m_RewardList2[i]);
        }
        for (int i = 0; i < m_RewardList3.Length; i++)
        {
            m_RewardList3[i] = CheckAndAddComp<UIItemCtrl>(objs[19 + i]);
            CheckAndAddBtnDelegate(objs[19 + i], m_RewardList3[i]);
        }

        for (int i = 0; i < m_EffectRoot.Length; i++)
        {
            m_EffectRoot[i] = objs[23 + i];
        }

        m_EffectPref = objs[27];

        m_RewardDic.Add((int)ChiJiRewardType.Group1, m_RewardList0);
        m_RewardDic.Add((int)ChiJiRewardType.Group2, m_RewardList1);
        m_RewardDic.Add((int)ChiJiRewardType.Group3, m_RewardList2);
        m_RewardDic.Add((int)ChiJiRewardType.Group4, m_RewardList3);

        for (int i = 0; i < m_InfoLabel.Length; i++)
        {
            m_InfoLabel[i] = labels[i];
        }

        for (int i = 0; i < m_LevelLabel.Length; i++)
        {
            m_LevelLabel[i] = labels[4 + i];
        }

        m_TipLabal = labels[8];
    }

    private void CheckAndAddBtnDelegate(GameObject btnObj, UIItemCtrl item)
    {
        UIButton btn = btnObj.GetComponent<UIButton>();
        if (btn != null && item != null)
        {
            // Adds the slot's BtnOnClick without clearing the button's existing handlers; nothing
            // is added when either the button or the item is missing.
            btn.onClick.Add(new EventDelegate(item.BtnOnClick));
        }
    }

    public override void Awake()
    {
        InitInspector();
        Start();
    }

    private void Start()
    {
        InitContent();
    }

    private void InitContent()
    {
        m_TipLabal.text = StrDictionary.GetClientDictionaryString(1663198);

        SetAllHighlightFalse();

        InitItem();

        int nType = GetRewardType();
        if (nType != -1)
        {
            SwitchReward(nType);

            SetEffect(nType);
        }
    }

    private void InitItem()
    {
        List<FB_ChiJiRewardBase> lstData = FB_ChiJiRewardBaseProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            FB_ChiJiRewardBase data = lstData[i];

            // Every table row writes to its type's group. SetRewardItem hides the whole row first,
            // so a later row with the same type replaces an earlier one.
            SetRewardItem(data.Type, data);
            SetLabel(data.Type, data);
        }
    }

    private void SetRewardItem(int nType, FB_ChiJiRewardBase nData)
    {
        if (nType < 0 || nType >= m_RewardDic.Count)
        {
            return;
        }

        UIItemCtrl[] itemGo = m_RewardDic[nType];
        if (itemGo == null)
        {
            return;
        }

        for (int i = 0; i < itemGo.Length; i++)
        {
            itemGo[i].gameObject.SetActive(false);
        }

        // Slots are filled by reward index, up to four, and a negative id leaves its slot hidden;
        // ids {a, -1, b} show slots 0 and 2.
        for (int i = 0; i < nData.RewardIDListLength; i++)
        {
            if (i >= itemGo.Length)
                break;

            int rewardId = nData.GetRewardIDList(i);
            int rewardCount = nData.GetRewardCountList(i);
            if (rewardId >= 0)
            {
                var item = itemGo[i];
                if (item != null)
                {
                    item.gameObject.SetActive(true);
                    CItem itemInfo = new CItem();
                    itemInfo.ItemId = rewardId;
                    itemInfo.ItemCount = rewardCount;
                    // Unlike the match panel, no show-type value is passed to ChangeItem here.
                    item.ChangeItem(itemInfo);
                    item.SetShowGetWay(false);
                    item.m_Combat.gameObject.SetActive(false);
                }
            }
        }
    }

    private void SetLabel(int nType, FB_ChiJiRewardBase nData)
    {
        // Types outside 0 to 3 are ignored; Title and Level are dictionary ids that are turned
        // into display text here.
        if (nType < 0 || nType >= m_InfoLabel.Length)
        {
            return;
        }

        m_InfoLabel[nType].text = StrDictionary.GetClientDictionaryString(nData.Title);
        m_LevelLabel[nType].text = StrDictionary.GetClientDictionaryString(nData.Level);
    }

    private void SetEffect(int nType)
    {
        if (nType < 0 || nType >= m_EffectRoot.Length)
        {
            return;
        }

        // Each call creates a new effect under the group's root; InitContent makes this call once
        // per Awake.
        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_chiji_01", m_EffectRoot[nType], 0, "firstEffect", -1, null, false);
    }

    private int GetRewardType()
    {
        // Rank 0, or any rank no row covers, returns -1, and InitContent then shows no highlight
        // or effect. When ranges overlap, the first matching row wins.
        int rank = ChiJiData.Rank;

        List<FB_ChiJiRewardBase> lstData = FB_ChiJiRewardBaseProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            FB_ChiJiRewardBase data = lstData[i];
            if (rank >= data.MinRank && rank <= data.MaxRank)
            {
                return data.Type;
            }
        }

        return -1;
    }

    private void SwitchReward(int nType)
    {
        // Clears every highlight and all separator lines before showing one highlight; the lines
        // stay hidden afterwards.
        SetAllHighlightFalse();

        if (nType >= 0 && nType < m_HighlightGos.Length)
        {
            m_HighlightGos[nType].SetActive(true);
        }
    }

    private void SetAllHighlightFalse()
    {
        for (int i = 0; i < m_HighlightGos.Length; i++)
        {
            m_HighlightGos[i].SetActive(false);
        }

        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].SetActive(false);
        }
    }
}
