/*
 * Drives the entry panel for a copy scene that costs a ticket item but has no daily round count or
 * cooldown. InitEnterPanel shows the owned and needed item counts and records whether the player
 * has enough, and Btn3OnClick checks entry rules before sending the enter request. The event hooks
 * are empty, so nothing refreshes the counts after init.
 */
using UnityEngine;
using System.Text;
using Shark;
using System;


public class MoneyCopySceneEnter : EnterModelPanelLogic
{
    private int m_CDTime;
    private bool m_bIsCD;
    private bool m_bIsEnougth;
    private bool m_bCanJoin;
    private bool m_IsCD;
    /// <summary>
    /// Holds the record passed to InitEnterPanel; nothing else in this class reads it.
    /// </summary>
    FB_ActivityBase vActivityBase;
    /// <summary>
    /// 入场界面初始化
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    /// <summary>
    /// 入场公共界面初始化
    /// </summary>
    public override void InitEnterPanel(FB_ActivityBase vData,bool bIsCanBuyCount,bool bIsNeedMenPiao)
    {
        vActivityBase = vData;
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);

        Games.Item.CItem itemnumber = new Games.Item.CItem();
        itemnumber.ItemId = m_CopySceneData.CostItemID; 

        // Only the item id is set here; the counts are shown in m_MenPiaoCost below.
        m_MenPiaoCtrl.ChangeItem(itemnumber);

        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);
        // When the player has too few, the owned count is wrapped in a red colour tag. For
        // example, 2 owned of 5 needed gives "[ff0a0a]2[-]/5".
        if (count < m_CopySceneData.CostNum)
        {
            m_bIsEnougth = false;
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("[ff0a0a]");
            builder.Append(count);
            builder.Append("[-]/");
            builder.Append(m_CopySceneData.CostNum);
            string str = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_MenPiaoCost.text = str;
        }
        else
        {
            m_bIsEnougth = true;
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append(count);
            builder.Append("/");
            builder.Append(m_CopySceneData.CostNum);
            string str = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_MenPiaoCost.text = str; 
        }

        // Only the enter button is shown, with its label from the client dictionary.
        m_Btn1.SetActive(false);
        m_Btn2.SetActive(false);
        m_Btn3.SetActive(true);
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1671007);

    }

    /// <summary>
    /// 入场
    /// </summary>
    public override void Btn3OnClick()
    {
        // Runs the same scene, level and ticket checks as the other entry panels, but has no
        // cooldown check, before it closes UIs 142 and 314 and sends the request.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        base.Btn3OnClick();
        FB_SceneClass curSceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (curSceneData == null)
        {
            return;
        }

        if (m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
            return;
        }

        if (!curSceneData.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }

        if (curSceneData.Type == (int)ESceneCalssType.Activity || curSceneData.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        if (m_CopySceneData != null)
        {
            // m_bIsEnougth is set only in InitEnterPanel, so the ticket check uses the count from
            // when the panel opened.
            if (!m_bIsEnougth)
            {
                FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_CopySceneData.CostItemID);
                if (itemData != null)
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(24014, itemData.Name));

                return;
            }

            UIManager.CloseUI(142);
            UIManager.CloseUI(314);

            CG_RequestGoToCopyScene vNetData = new CG_RequestGoToCopyScene();
            vNetData.CopySceneId = m_CopySceneData.Id;
            NetworkSystem.Instance.SendMessage(vNetData); 
        }
    }
}
