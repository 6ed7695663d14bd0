/*
 * Builds the entry panel for the copy scene whose limit record has id 1400. The panel shows the
 * cost item, with the count held in the backpack against the count needed, and lists every
 * gold-copy award as an item icon in a scrolling grid. Awake resolves the item display bit number
 * first, then InitAttr binds widgets and button handlers, then InitPanel fills them, so InitPanel
 * relies on the earlier steps having set m_SquareItem, m_CoinSceneGrid and m_BitNum. Pressing
 * enter runs scene, cooldown and cost checks. It then either sends a go-to-copy-scene request or,
 * when the player is in a team, asks whether to quit the team or open the team panel.
 */
using UnityEngine;
using Games.Item;
using Shark;
using DataTable;
using System;

public class CoinSceneEnterUI : ComponentBase
{
    UICommonTitle m_Title;
    UILabel m_Titles;
    
    /// <summary>
    /// Item display bit number for ItemShowType27, passed to every ChangeItem call on this panel.
    /// </summary>
    int m_BitNum;

    #region Attr
    GameObject m_AttBtn;
    UIItemCtrl m_SquareItem;
    UIScrollView m_CopySceneScrollView;
    UIGrid m_CoinSceneGrid;
    GameObject m_CoinSceneGiftItem;
    GameObject m_EnterBtn;
    UILabel m_TiteLimit;
    UILabel m_CountLimit;
    UILabel m_TypeLimit;
    UILabel m_LevelLimit;
    UILabel m_CoinSceneDesc;
    #endregion

    bool bCanEnter;
    /// <summary>
    /// True when the backpack holds at least CostNum of the cost item. It is computed only in
    /// InitPanel, so OnClickEnter sees the count from when the panel was last filled.
    /// </summary>
    bool bIsEnough;

    FB_CopySceneLimit m_CopySceneData;
    FB_GoldCopyAward m_GoldCopyAward;

    public override void Awake()
    {
        // Set before base.Awake and InitPanel so that the icons built there receive it.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)(ItemShowTypeEnum.ItemShowType27));
        base.Awake();

        InitAttr();
        InitPanel();
    }

    void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        // Each index into the attribute lists must match the slot order set on the prefab's
        // attribute list.
        m_AttBtn = attrList.m_lstGameObj[0];
        m_SquareItem = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1]);
        m_CopySceneScrollView = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_CoinSceneGrid = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
        m_CoinSceneGiftItem = attrList.m_lstGameObj[5];
        m_EnterBtn = attrList.m_lstGameObj[6];
        m_Title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[7]);
        m_Title.Init((int)UIType.UI_CoinScene_Enter, true, false, MONEYTYPE.MONEYTYPE_BindGold, MONEYTYPE.MONEYTYPE_BindMoney, MONEYTYPE.MONEYTYPE_Silver, MONEYTYPE.MONEYTYPE_Invalid);
        m_TiteLimit = attrList.m_lstLabel[0];
        m_CountLimit = attrList.m_lstLabel[1];
        m_TypeLimit = attrList.m_lstLabel[2];
        m_LevelLimit = attrList.m_lstLabel[3];
        m_CoinSceneDesc = attrList.m_lstLabel[4];
        // Button 0 opens the help tip and button 2 tries to enter.
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickHelp));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickEnter));
    }

    GameObject itemRoot01 = null;
    void InitPanel()
    {
        // itemRoot01 is created once and then passed as the holding node to NGUITools.HideChildren
        // and GetChild for the award icons.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_CopySceneData  = FB_CopySceneLimitProvider.Instance.GetDataById(1400);

        // Example: with CostNum 1 and none held, bIsEnough becomes false and the icon still shows
        // 0 against the need of 1.
        int nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);
        if (nNum < m_CopySceneData.CostNum)
        {
            bIsEnough = false;
        }
        else
        {
            bIsEnough = true;
        }

        
        // The displayed item carries the held count, while SetNeedCount supplies the required
        // count shown beside it.
        CItem item = new CItem();
        item.ItemId = m_CopySceneData.CostItemID;
        item.ItemCount = nNum;
        m_SquareItem.SetNeedCount(m_CopySceneData.CostNum, true);
        m_SquareItem.ChangeItem(item, m_BitNum);
        m_SquareItem.SetBtnOnClickNoneBtn();

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Hides children left from an earlier fill before GetChild hands out one per award row.
        NGUITools.HideChildren(m_CoinSceneGrid, itemRoot01);
        int nCount = FB_GoldCopyAwardProvider.Instance.ListData.Count;
        for (int i = 0; i < nCount; i++)
        {
            GameObject item02 = NGUITools.GetChild(m_CoinSceneGrid.gameObject, itemRoot01, m_CoinSceneGiftItem);
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(item02);
            CItem tmpItem = new CItem();
            // Only the award ID is set; the item's count is left at whatever CItem starts with.
            tmpItem.ItemId = FB_GoldCopyAwardProvider.Instance.ListData[i].ID;
            itemCtrl.ChangeItem(tmpItem,m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // Reposition lays out the newly shown children, then ResetPosition scrolls the view back
        // to its start.
        m_CoinSceneGrid.Reposition();
        m_CopySceneScrollView.ResetPosition();
    }

    void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Escaped backslash-n sequences in the first dictionary string are turned into real line
        // breaks before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30006023).Replace("\\n", "\n"),
                            StrDictionary.GetClientDictionaryString(30006022), NGUIText.Alignment.Left, 0);

    }
    void OnClickEnter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioConst.UIPress);

        // The current scene must have a scene-table row, must allow entering copy scenes, and must
        // not itself be a copy scene or scene 1400. A missing row returns silently; the other two
        // failures show a tip.
        FB_SceneClass sceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneData == null)
        {
            return;
        }
        if (!sceneData.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        if (sceneData.Type == (int)SceneType.TYPE_COPYSCENE || sceneData.SceneID == 1400)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }
        // A copy scene still on cooldown returns without any tip.
        if (GameManager.gameManager.IsCopySceneCD(m_CopySceneData.Id))
        {
            return;
        }
        if (m_CopySceneData != null)
        {
            if (!bIsEnough)
            {
                // The not-enough tip appears only when the cost item has a common item row; the
                // click is refused either way.
                if (FB_CommonItemProvider.Instance.GetDataById(m_CopySceneData.CostItemID) != null)
                {
                    MessageTipManager.ShowTips(30006025);
                }
                return;
            }
            // In a team, an OK/Cancel box opens: OK runs LeaveTeamAndGoCopyScene, Cancel runs
            // JumpTeamUI, and m_CopySceneData.Id is also passed to the box.
            if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033), "", LeaveTeamAndGoCopyScene, JumpTeamUI, m_CopySceneData.Id, null, NGUIText.Alignment.Center, -1, -1,
                    StrDictionary.GetClientDictionaryString(1990001),
                    StrDictionary.GetClientDictionaryString(1662073));
            }
            else
            {

                // The panel closes first, then the copy scene id is sent in a
                // CG_RequestGoToCopyScene message.
                UIManager.CloseUI((int)UIType.UI_CoinScene_Enter);
               
                CG_RequestGoToCopyScene CoinCopy = new CG_RequestGoToCopyScene();
                CoinCopy.CopySceneId = m_CopySceneData.Id;
                NetworkSystem.Instance.SendMessage(CoinCopy);

            }
        }
    }

    /// <summary>
    /// OK handler of the team prompt: it asks to quit the team with the param it receives and
    /// closes both the message box and this panel. It sends no go-to-copy-scene request itself.
    /// </summary>
    public void LeaveTeamAndGoCopyScene(object param)
    {
        GameManager.gameManager.TeamManager.RequestQuitTeam(param);
        UIManager.CloseUI((int)UIType.UI_Massage);
        UIManager.CloseUI((int)UIType.UI_CoinScene_Enter);
    }

    /// <summary>
    /// Cancel handler: opens the team panel, fires a team-info update once the panel is shown, and
    /// closes this panel.
    /// </summary>
    public void JumpTeamUI(object param)
    {
        UIManager.ShowUI((int)UIType.UI_Team, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo);
        });
        UIManager.CloseUI((int)UIType.UI_CoinScene_Enter);
    }
}
