/*
 * Shows a scrollable panel listing the player's active buffs. Init passes the list to UpdateList,
 * which builds one row for each entry that has FB_Impact data. It reuses rows already under the
 * table and clones the ImpactItem template when it runs out. Each row gets an icon, stack count,
 * name, description and remaining time, and is sized from its description height before the
 * background is sized. UpdateTime, driven by the update timer created in Awake, refreshes the time
 * labels gathered there. The panel hides itself when there is nothing to show.
 */
using System;
using System.Collections.Generic;
using Games.ImpactModle;
using UnityEngine;
using System.Text;
using Shark;


public class BuffPanelUILogic : ComponentBase
{
    private GameObject ImpactItem;
    private UITable ImpactList;
    private Transform ImpactListTr;
    private UIScrollView ScrollView;
    private UISprite m_Bg;

    /// <summary>
    /// Same list object the caller passed to Init; UpdateList may remove an entry from it.
    /// </summary>
    private List<ClientImpactInfo> ImpactInfo;
    /// <summary>
    /// Time labels in the order their rows were built; UpdateTime pairs them with ImpactInfo by
    /// position.
    /// </summary>
    private List<UILabel> TimeLabel;

    // Use this for initialization
    public override void Awake()
    {
        InitInspector();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        ImpactItem = attrList.m_lstGameObj[0];
        ImpactList = attrList.m_lstGameObj[1].GetComponent<UITable>();
        ImpactListTr = ImpactList.transform;
        ScrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();

        TimeLabel = new List<UILabel>();
        attrList.m_lstGameObj[3].GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(OnCloseBtnClick));
        m_Bg = attrList.m_lstSprite[0];
    }

    //倒计时
    public override void Update()
    {
        UpdateTime();
    }

    public void Init(List<ClientImpactInfo> lstImpact)
    {
        UpdateList(lstImpact);
    }

    public void OnCloseBtnClick()
    {
        gameObject.SetActive(false);
    }

    //对列表进行更新
    private void UpdateList(List<ClientImpactInfo> lstImpact)
    {
        // TimeLabel is cleared on every rebuild so that UpdateTime never writes to labels from an
        // earlier list.
        ImpactInfo = lstImpact;
        TimeLabel.Clear();
        if (ImpactInfo == null || lstImpact.Count == 0)
        {
            OnCloseBtnClick();
            return;
        }
        int tempActiveCount = 0;
        int tempShowCount = 0;
        int tempShowHeight = 0;
        UISprite BGForCountH;
        for (int i = 0; i < ImpactInfo.Count; i++)
        {
            FB_Impact impactInfo = FB_ImpactProvider.Instance.GetDataById(ImpactInfo[i].ImpactId);
            if (impactInfo != null)
            {
                GameObject tempGo = null;
                Transform tempTrans = null;
                Transform tempChildTrans = null;
                UISprite tempT = null;
                UILabel tempLab = null;
                // tempActiveCount is both the number of rows built so far and the index of the
                // next child to reuse; a clone is made only once the existing children run out.
                if (tempActiveCount < ImpactListTr.childCount)
                {
                    tempTrans = ImpactListTr.GetChild(tempActiveCount);
                    if (tempTrans != null)
                    {
                        tempGo = tempTrans.gameObject;
                    }
                }
                if (tempGo == null)
                {
                    tempGo = UnityEngine.GameObject.Instantiate(ImpactItem);
                }

                // Reused and cloned rows alike are activated, named after the impact id, and reset
                // to the table's local origin and unit scale before content is written.
                tempGo.SetActive(true);
                tempGo.name = ImpactInfo[i].ImpactId.ToString();
                tempTrans = tempGo.transform;
                tempTrans.parent = ImpactListTr;
                tempTrans.localPosition = Vector3.zero;
                tempTrans.localRotation = Quaternion.identity;
                tempTrans.localScale = Vector3.one;
                tempChildTrans = tempTrans.Find("Icon");
                if (tempChildTrans != null)
                {
                    tempT = tempChildTrans.GetComponent<UISprite>();
                    UIManager.SetSkillIcon(tempT, impactInfo.BuffIcon);
                }
                tempChildTrans = tempTrans.Find("Count");
                if (tempChildTrans != null)
                {
                    // The stack count is visible only for 2 or more stacks.
                    tempChildTrans.gameObject.SetActive(ImpactInfo[i].OverLayCount > 1);
                    UIManager.SetLabel(tempChildTrans.GetComponent<UILabel>(), ImpactInfo[i].OverLayCount.ToString());
                }
                tempChildTrans = tempTrans.Find("Name");
                if (tempChildTrans != null)
                {
                    tempLab = tempChildTrans.GetComponent<UILabel>();
                    UIManager.SetLabel(tempLab, impactInfo.Name);
                }
                tempChildTrans = tempTrans.Find("Desc");
                if (tempChildTrans != null)
                {
                    tempLab = tempChildTrans.GetComponent<UILabel>();
                    
                    List<int> vAttrs = ImpactInfo[i].Attrs;

                    // Each attribute value holds a dictionary id in its last two digits and an
                    // amount above them: 2503 gives string 3 followed by +25, and entries are
                    // joined with commas.
                    if (vAttrs != null && vAttrs.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for(int j = 0; j < vAttrs.Count; j++)
                        {
                            string strAttrs = StrDictionary.GetClientDictionaryString(vAttrs[j] % 100);
                            sb.Append(strAttrs);
                            sb.Append("+");
                            sb.Append(vAttrs[j] / 100);
                            if (j != vAttrs.Count - 1)
                            {
                                sb.Append(",");
                            }
                        }
                        UIManager.SetLabel(tempLab, sb.ToString());
                    }
                    else if (ImpactInfo[i].ImpactId == 9998)
                    {
                        // For impact 9998 the description receives three times the stack count, so
                        // 4 stacks pass 12.
                        UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(impactInfo.DescribeID, ImpactInfo[i].OverLayCount * 3));
                    }
                    else if (ImpactInfo[i].ImpactId == 11101)
                    {
                        // Impact 11101 gets a description only from level 110; below that its Desc
                        // label keeps its previous text.
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 110)
                        {
                            FB_LevelSealBase _FB_LevelSealBase = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
                            // Returning here, or after the removal below, ends UpdateList early,
                            // so later entries, the hiding of spare rows, repositioning and
                            // background sizing are all skipped for this call.
                            if (_FB_LevelSealBase == null) return;

                            if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= _FB_LevelSealBase.LevelLimit)
                            {
                                // Once the player reaches the seal's LevelLimit, the entry is
                                // removed from the shared list and Event_DeleteImpact is fired.
                                ImpactInfo.RemoveAt(i);
                                CEventManager.Instance.FireEvent(EEventType.Event_DeleteImpact);
                                return;
                            }
                            // The last argument is Rate of the gap to LevelLimit; for example,
                            // limit 130 at level 115 looks up rate id 15.
                            UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(impactInfo.DescribeID, Utils.GetLvlString(_FB_LevelSealBase.LevelLimit, true), Rate(_FB_LevelSealBase.LevelLimit - GameManager.gameManager.PlayerDataPool.AttrData.Level)));
                        }
                    }
                    //许愿
                    else if (ImpactInfo[i].ImpactId == 11200)
                    {
                        // The wish bonus is Addition times the count, with the count capped at
                        // AdditionCount: Addition 0.5 with a cap of 10 shows 2.0 for a count of 4
                        // and 5.0 for a count of 12.
                        FB_WishBase _FB_WishBase = FB_WishBaseProvider.Instance.GetDataById(1);
                        PlayerData Data = GameManager.gameManager.PlayerDataPool;
                        float _ExpValue;
                        if (Data.WishExpAllCount < _FB_WishBase.AdditionCount)
                        {
                            _ExpValue = _FB_WishBase.Addition * Data.WishExpAllCount;
                        }
                        else
                        {
                            _ExpValue = _FB_WishBase.Addition * _FB_WishBase.AdditionCount;
                        }
                        UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(impactInfo.DescribeID, _ExpValue.ToString("N1")));
                    }
                    else if (!ImpactInfo[i].IsServerLevel)
                    {
                        UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(impactInfo.DescribeID));
                    }
                    else
                    {
                        //服务器等级
                        int _SvrLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
                        //玩家等级
                        int _MyLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
                        int _Rate = 0;
                        // _Rate is filled by reference and divided by 100 in integer division when
                        // shown, so 2550 shows 25%.
                        GameManager.gameManager.PlayerDataPool.GetExtraExpRate(_MyLevel, ref _Rate);
                        if (_SvrLevel >= 150)
                        {
                            if (_MyLevel < 110)
                            {
                                UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(7016, _SvrLevel, 110));
                            }
                            else
                            {
                                UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(7017, _SvrLevel, _Rate / 100 + "%"));
                            }
                        }
                        else
                        {
                            UIManager.SetLabel(tempLab, StrDictionary.GetClientDictionaryString(7018, _SvrLevel));
                        }
                        // The server-level row is still built, counted and given a time label. It
                        // is hidden unless the server level is at least 150, the player is at
                        // least level 110 and the rate is above 0, and hidden rows are left out of
                        // the background height.
                        if (_SvrLevel < 150 || _MyLevel < 110 || _Rate <= 0)
                        {
                            tempGo.SetActive(false);
                        }
                    }
                    tempChildTrans = tempTrans.Find("bg");
                    if (tempChildTrans != null)
                    {
                        tempT = tempChildTrans.GetComponent<UISprite>();
                        if (tempT != null)
                        {
                            // Row height follows the description: a 40-high label gives a 70-high
                            // background, widget and collider, and the 264-wide collider is
                            // centred at y -35 so it extends down from the row's origin.
                            tempT.height = tempLab.height + 30;
                            tempTrans.GetComponent<UIWidget>().height = tempT.height;
                            tempTrans.GetComponent<BoxCollider>().size = new Vector2(264, tempT.height);
                            tempTrans.GetComponent<BoxCollider>().center = new Vector3(0, -tempT.height / 2, 0);
                        }
                    }
                }
                tempChildTrans = tempTrans.Find("Time");
                if (tempChildTrans != null)
                {
                    tempLab = tempChildTrans.GetComponent<UILabel>();
                    if (tempLab != null)
                    {
                        string strTime = null;
                        // ShowType above 0 shows one fixed text and a negative Duration another;
                        // only rows with neither are refreshed by UpdateTime.
                        if (impactInfo.ShowType > 0)
                        {
                            strTime = GetForeverString(impactInfo.ShowType);
                        }
                        else if (ImpactInfo[i].Duration < 0)
                        {
                            strTime = StrDictionary.GetClientDictionaryString(1672027);
                        }
                        else
                        {
                            // Milliseconds left become whole seconds plus 1: 4500 ms shows 5, and
                            // exactly 4000 ms also shows 5.
                            strTime = UITool.GetBuffLeftTime((int)(ImpactInfo[i].GetLeftTime() / 1000 + 1));
                        }
                        UIManager.SetLabel(tempLab, strTime);
                        // Only rows that have a Time label with a UILabel add to TimeLabel.
                        TimeLabel.Add(tempLab);
                    }
                }
                tempActiveCount++;
            }
        }
        // Rows left over from a longer earlier list are deactivated rather than destroyed, so
        // later calls can reuse them.
        for (int i = tempActiveCount; i < ImpactListTr.childCount; i++)
        {
            ImpactListTr.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < ImpactListTr.childCount; i++)
        {
            Transform tempTrans = ImpactListTr.GetChild(i);
            if (tempTrans.gameObject.activeSelf)
            {
                // Every active row must have a bg child carrying a UISprite at this point.
                BGForCountH = tempTrans.Find("bg").GetComponent<UISprite>();
                tempShowHeight += BGForCountH.height;
                tempShowCount++;
            }
        }
        ImpactList.Reposition();
        ScrollView.ResetPosition();
        // With no rows built, the panel hides itself after the table is laid out.
        if (tempActiveCount == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        // Background height is the sum of the visible row heights, plus one per visible row, plus
        // 14: rows of 70 and 50 give 2 + 120 + 14 = 136.
        m_Bg.height = tempShowCount + tempShowHeight + 14;
    }

    private void UpdateTime()
    {
        if (ImpactInfo == null)
        {
            return;
        }
        for (int i = 0; i < ImpactInfo.Count; i++)
        {
            // Stops at whichever of the two lists is shorter.
            if (i >= TimeLabel.Count)
            {
                break;
            }
            FB_Impact impactInfo = FB_ImpactProvider.Instance.GetDataById(ImpactInfo[i].ImpactId);
            // Uses the same conditions as UpdateList so that fixed-text labels are not
            // overwritten.
            if (impactInfo != null && impactInfo.ShowType <= 0 && ImpactInfo[i].Duration >= 0)
            {
                int _TimeLeft = (int)((ImpactInfo[i].GetLeftTime() / 1000) + 1);
                UIManager.SetLabel(TimeLabel[i], UITool.GetBuffLeftTime(_TimeLeft));
            }
        }
    }

    private string GetForeverString(int nType)
    {
        switch (nType)
        {
            case 1:
                return StrDictionary.GetClientDictionaryString(1672055);
            case 2:
                return StrDictionary.GetClientDictionaryString(1672056);
            default:
                return "";
        }
    }

    // 获取收益率（同界面里的计算）
    private int Rate(int id)
    {
        int dId = 0;
        // The rate id is capped at 70, so a gap of 85 looks up id 70; a missing row yields 0.
        dId = Mathf.Min(id, 70);

        FB_LevelSealAddExpRate _FB_LevelSealAddExpRate = FB_LevelSealAddExpRateProvider.Instance.GetDataById(dId);
        if (_FB_LevelSealAddExpRate == null)
        {
            return 0;
        }
        return _FB_LevelSealAddExpRate.EpxAttr;
    }
}
