/*
 * Shows a timed marriage prompt built from the player data pool's MemMarryType, MemMarryName and
 * MemMarryTime, plus reward items from the marriage base table. Awake binds widgets from fixed
 * AttributeList indices, computes m_BitNum, builds the panel once through InitPanel, then starts
 * the update timer. Update counts down to ten minutes after MemMarryTime and, once that moment
 * passes, runs the same path as button 1. Buttons 1 and 2 each send CG_RequestMarry_Ret with a
 * different RetType, reset the three MemMarry fields in the shared player data pool, and close the
 * panel.
 */
using System;
using UnityEngine;

using Shark;
using Games.Item;

public class WoMenJieHunBa : ComponentBase
{
    public UILabel m_Label;
    public UILabel m_Time;
    public UIGrid m_Grid;
    public GameObject m_Item;

    public UISprite m_Sprite;

    /// <summary>
    /// Display flag value for item show type list 7304; every UIItemCtrl.ChangeItem call in
    /// InitPanel passes it.
    /// </summary>
    int m_BitNum = 0;

    public override void Awake()
{
        // Set before InitPanel runs at the end of Awake, because the item boxes built there read
        // it.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7304);

        // The indices must match the prefab's AttributeList order: objects 0–4 are title label,
        // countdown label, grid, item template and title sprite; buttons 0–3 are close, button 1,
        // button 2 and help.
        AttributeList al = transform.GetComponent<AttributeList>();
        m_Label = al.m_lstGameObj[0].GetComponent<UILabel>();
        m_Time = al.m_lstGameObj[1].GetComponent<UILabel>();
        m_Grid = al.m_lstGameObj[2].GetComponent<UIGrid>();
        m_Item = al.m_lstGameObj[3];
        m_Sprite = al.m_lstGameObj[4].GetComponent<UISprite>();

        al.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        al.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickBtn_1));
        al.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBtn_2));
        al.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickHelp));

        InitPanel();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// Starts at -1 so the first Update always writes the countdown label, since a positive
    /// remaining TimeSpan has Seconds in 0–59.
    /// </summary>
    int m_lastSecond = -1;

    /// <summary>
    /// Remaining time is recomputed from server time on each call instead of being decremented, so
    /// a late or skipped call does not make the countdown drift.
    /// </summary>
    public override void Update()
    {
        // Both times are millisecond counts multiplied by 10000 to get DateTime ticks (100 ns
        // each); only their difference is used, so the epoch does not matter as long as both share
        // it.
        DateTime vMarryTime = new DateTime(GameManager.gameManager.PlayerDataPool.MemMarryTime * 10000);
        vMarryTime = vMarryTime.AddMinutes(10);
        DateTime vCur = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        // Once the deadline is reached, the panel takes the button 1 path, which sends RetType 17
        // and closes it.
        if (vMarryTime <= vCur)
        {
            OnClickBtn_1();
        }

        TimeSpan vTime = vMarryTime - vCur;

        // The label is rebuilt only when the seconds field changes. Example: marry time plus 10
        // minutes, 3 min 5 s already elapsed, gives vTime 6:55 and the text "00:06:55". The hours
        // part is always written as "00".
        if (m_lastSecond != vTime.Seconds)
        {
            System.Text.StringBuilder vString = MyStrBuilder.Get();
            vString.Append("00:");
            vString.Append(vTime.Minutes.ToString("00"));
            vString.Append(":");
            vString.Append(vTime.Seconds.ToString("00"));

            // The string is taken before the pooled builder is recycled, because the pool may hand
            // the same builder out again.
            string nstr = vString.ToString();
            MyStrBuilder.Recycle(vString);

            m_Time.text = nstr;

            m_lastSecond = vTime.Seconds;
        }
    }

    void InitPanel()
    {


        // The row is looked up by marry type; with no row the panel closes at once and no items or
        // labels are set.
        var vTab = FB_MarryBaseInfoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MemMarryType);
        if (vTab == null)
        {
            OnClickClose();
            return;
        }

        // Type 1 shows title_36, type 2 shows title_35, and any other value, including -1, shows
        // title_34.
        if (GameManager.gameManager.PlayerDataPool.MemMarryType == 1)
        {
            m_Sprite.spriteName = "title_36";
        }
        else if (GameManager.gameManager.PlayerDataPool.MemMarryType == 2)
        {
            m_Sprite.spriteName = "title_35";
        }
        else
        {
            m_Sprite.spriteName = "title_34";
        }

        
        // Dictionary string 34508 is formatted with the stored MemMarryName.
        m_Label.text = StrDictionary.GetClientDictionaryString(34508, GameManager.gameManager.PlayerDataPool.MemMarryName);

        // Each of the up to three reward slots adds one copy of the m_Item template under the
        // grid, but only when the id is positive and the item table has that id.
        if (vTab.ItemId > 0)
        {
            var vData = FB_CommonItemProvider.Instance.GetDataById(vTab.ItemId);
            if(vData != null)
            {
                GameObject vItemBox = NGUITools.AddChild(m_Grid.gameObject, m_Item, false);
                CItem vItemInfo = new CItem();
                vItemInfo.ItemId = vTab.ItemId;
                vItemInfo.ItemCount = vTab.ItemNum;
                if (!vItemBox.activeSelf)
                {
                    // The template may be inactive in the prefab, so each new copy is activated
                    // explicitly.
                    vItemBox.SetActive(true);
                }
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).ChangeItem(vItemInfo, m_BitNum);
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        // 门派相关的物品
        if(vTab.GetFirstMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) > 0)
        {
            // The per-school list index is MenPai / 10 - 1 with integer division, so MenPai 10–19
            // reads index 0 and 35 reads index 2; the count comes from FirstItemNum for any
            // school.
            var vData = FB_CommonItemProvider.Instance.GetDataById(vTab.GetFirstMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1));
            if (vData != null)
            {
                GameObject vItemBox = NGUITools.AddChild(m_Grid.gameObject, m_Item, false);
                CItem vItemInfo = new CItem();
                vItemInfo.ItemId = vTab.GetFirstMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
                vItemInfo.ItemCount = vTab.FirstItemNum;
                if (!vItemBox.activeSelf)
                {
                    vItemBox.SetActive(true);
                }
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).ChangeItem(vItemInfo, m_BitNum);
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        // The second per-school slot uses the same index rule, with its count from SecondItemNum.
        if (vTab.GetSecondMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) > 0)
        {
            var vData = FB_CommonItemProvider.Instance.GetDataById(vTab.GetSecondMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1));
            if (vData != null)
            {
                GameObject vItemBox = NGUITools.AddChild(m_Grid.gameObject, m_Item, false);
                CItem vItemInfo = new CItem();
                vItemInfo.ItemId = vTab.GetSecondMenPaiItemIdList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
                vItemInfo.ItemCount = vTab.SecondItemNum;
                if (!vItemBox.activeSelf)
                {
                    vItemBox.SetActive(true);
                }
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).ChangeItem(vItemInfo, m_BitNum);
                this.CheckAndAddComp<UIItemCtrl>(vItemBox, true, null).SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        // Layout runs once after all slots are added, so the grid positions however many of the up
        // to three items were created.
        m_Grid.Reposition();
    }

    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Open);
        // Literal backslash-n sequences in dictionary text 34542 become real line breaks before
        // the left-aligned help box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(34542).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(34541), NGUIText.Alignment.Left, 0);
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);
        UIManager.CloseUI(UIInfo.WoMenJieHunBa);
    }

    /// <summary>
    /// Fires Event_FindEventUnit with 15, sends RetType 17, then clears the stored marry type, time
    /// and name so later panels do not read the old request.
    /// </summary>
    public void OnClickBtn_1()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, 15);
        CG_RequestMarry_Ret vNetData = new CG_RequestMarry_Ret();
        vNetData.RetType = 17;
        NetworkSystem.Instance.SendMessage(vNetData);
        GameManager.gameManager.PlayerDataPool.MemMarryType = -1;
        GameManager.gameManager.PlayerDataPool.MemMarryTime = 0;
        GameManager.gameManager.PlayerDataPool.MemMarryName = "";
        OnClickClose();
    }

    /// <summary>
    /// Identical to button 1 except that it sends RetType 16.
    /// </summary>
    public void OnClickBtn_2()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, 15);
        CG_RequestMarry_Ret vNetData = new CG_RequestMarry_Ret();
        vNetData.RetType = 16;
        NetworkSystem.Instance.SendMessage(vNetData);
        GameManager.gameManager.PlayerDataPool.MemMarryType = -1;
        GameManager.gameManager.PlayerDataPool.MemMarryTime = 0;
        GameManager.gameManager.PlayerDataPool.MemMarryName = "";
        OnClickClose();
    }
}
