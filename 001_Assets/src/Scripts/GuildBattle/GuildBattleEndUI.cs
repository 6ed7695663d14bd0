/*
 * Shows the guild battle result screen: a win or lose banner for the player's guild and a ranked
 * player list built from GuildBattleData.EndInfo. Rows reuse the grid's existing children, new
 * ones are cloned from the Unit template only when more are needed, and surplus rows are hidden.
 * Without EndInfo the screen exits at once. Exiting sends a CG_OptOnCSEnd request and closes UI
 * 170, and disabling or destroying the component calls CleanUp on the shared battle data.
 */
using System.Collections.Generic;
using DataTable;
using UnityEngine;
using Shark;

internal class GuildBattleEndUILogic : ComponentBase
{
    public GameObject Win;
    public GameObject Lose;
    public UIGrid RankList;
    public GameObject RankPrefab;

    private GuildBattleData GuildBattleInfo
    {
        get { return GameManager.gameManager.GuildManager.GuildBattle; }
    }
    
    public override void Awake()
    {
        // The child paths are fixed, so a missing Win, Lose or Unit child throws here.
        // m_lstGameObj[0] must carry the UIGrid, and [1] is the exit button.
        Win = transform.Find("Win").gameObject;
        Lose = transform.Find("Lose").gameObject;
        RankPrefab = transform.Find("Main/ListPanel/Scroll View/List/Unit").gameObject;
        var attribute = transform.GetComponent<AttributeList>();
        RankList = attribute.m_lstGameObj[0].GetComponent<UIGrid>();
        UIEventListener.Get(attribute.m_lstGameObj[1]).onClick = OnExitBtnClick;
        OnEnable();
    }

    public override void OnEnable()
    {
        // With no result data, the screen takes the exit path instead of drawing.
        if (GuildBattleInfo.EndInfo == null)
        {
            OnExit();
            return;
        }
        Init();
    }

    public override void OnDisable()
    {
        GuildBattleInfo.CleanUp();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    
    private void Init()
    {
        long guid = GameManager.gameManager.PlayerDataPool.GuildId;
        // The banner depends on whether the winning guild id matches the player's own guild; a
        // player in any other guild sees Lose.
        bool win = GuildBattleInfo.EndInfo.WinGuildGuid == guid;
        Win.SetActive(win);
        Lose.SetActive(!win);
        int index = 0;
        Transform grid = RankList.transform;
        // index counts the rows used, so the loop after this one can hide children left over from
        // a longer earlier list.
        for (var i = 0; i < GuildBattleInfo.EndInfo.RankData.Count; i++)
        {
            GameObject targetObj = null;
            if (index < grid.childCount)
            {
                targetObj = grid.GetChild(index).gameObject;
            }
            if (targetObj == null)
            {
                targetObj = GameObject.Instantiate(RankPrefab, RankList.transform);
            }

            targetObj.SetActive(true);
            // Each row is renamed to its rank index, starting at 0 for first place.
            targetObj.name = i.ToString();
            SetUnit(targetObj.transform, GuildBattleInfo.EndInfo.RankData[i], i, GuildBattleInfo.EndInfo.WinGuildGuid, GuildBattleInfo.EndInfo.WinGuildMoney, GuildBattleInfo.EndInfo.LoseGuildMoney);
            index++;
        }
        
        for (int i = index; i < grid.childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void SetUnit(Transform trans, SMDRankUnit vUnit, int nIndex, long lWinGuid, int nWinGuildMoney, int nLoseGuildMoney)
    {
        // A row counts as red when its LongParam1 equals the red guild id; anything else is drawn
        // as blue.
        bool isRed = vUnit.LongParam1 == GuildBattleInfo.RedGuildGuid;
        Transform tmpTrans = trans.Find("Red");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(isRed);
        }
        tmpTrans = trans.Find("Blue");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(!isRed);
        }
        tmpTrans = trans.Find("First");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(nIndex == 0);
        }
        tmpTrans = trans.Find("Second");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(nIndex == 1);
        }
        tmpTrans = trans.Find("Third");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(nIndex == 2);
        }
        // Ranks 0 to 2 use the First, Second and Third badges. From index 3 on, the Num label
        // shows index+1; for example, index 3 shows 4.
        tmpTrans = trans.Find("Num");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(nIndex > 2);
            if (nIndex > 2)
            {
                UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), (nIndex + 1).ToString());
            }
        }
        tmpTrans = trans.Find("Name");
        if (tmpTrans != null)
        {
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(),vUnit.StrParam1);
        }
        tmpTrans = trans.Find("Kill");
        if (tmpTrans != null)
        {
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(),vUnit.IntParam3.ToString());
        }
        tmpTrans = trans.Find("Die");
        if (tmpTrans != null)
        {
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(),vUnit.IntParam4.ToString());
        }
        tmpTrans = trans.Find("Flag");
        if (tmpTrans != null)
        {
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(),vUnit.IntParam2.ToString());
        }
        tmpTrans = trans.Find("Mine");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(vUnit.Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID);
        }
        // The Point label appends a bracket in quality colour 0. It holds the win or lose text and
        // that side's guild money, chosen by whether the row's guild is the winner.
        bool isWin = vUnit.LongParam1 == lWinGuid;
        tmpTrans = trans.Find("Point");
        if (tmpTrans != null)
        {
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), vUnit.IntParam1.ToString() + ChatTool.SetTextColor(ColorManager.ItemQualityColor[0], string.Format("({0}+{1})", isWin ? StrDictionary.GetClientDictionaryString(1663069) : StrDictionary.GetClientDictionaryString(1663070), isWin ? nWinGuildMoney : nLoseGuildMoney)));
        }
    }

    public void OnExitBtnClick(GameObject go)
    {
        OnExit();
    }

    public void OnExit()
    {
        // Both the exit button and the missing-data path reach this request, which is sent before
        // UI 170 closes.
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();
        msg.OptRequest = 0;
        NetworkSystem.Instance.SendMessage(msg);
        UIManager.CloseUI(170);
    }
}
