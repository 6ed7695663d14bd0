/*
 * Popup that shows the full ranking for one category. Awake binds the widgets and subscribes
 * OnInitData to Event_OpenKaiFuActivityTip, and OnDestroy removes that subscription, so the data
 * arrives through that event as a category plus a list of units. OnInitData copies the list, sets
 * the title from GetTitleName and fills the grid with KaiFuPaiHangRankTagInfo rows. InitMyRankData
 * then finds the main player's entry by GUID in the copied list to show the player's own rank
 * below. The OK button plays a sound and closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class KaiFuPaiHangRankTip : ComponentBase
{
    #region UI控件
    private GameObject m_Title1;
    private GameObject m_Title2;

    private UILabel m_TitleTxt1;

    private UIScrollView m_RankScrollView;

    private UIGrid m_RankGrid;

    private GameObject m_RankTag_1;
    private GameObject m_RankTag_2;

    private GameObject m_noRankDataShowGo;

    private GameObject m_MyRank1;
    private GameObject m_MyRank1_Num1;
    private GameObject m_MyRank1_Num2;
    private GameObject m_MyRank1_Num3;

    private GameObject m_MyRank2;
    private GameObject m_MyRank2_Num1;
    private GameObject m_MyRank2_Num2;
    private GameObject m_MyRank2_Num3;

    private UILabel m_MyRank1_Rank;
    private UILabel m_MyRank2_Rank;
    private UILabel m_MyRank2_Name;

    private UILabel m_TipTitle;
    #endregion

    #region 变量
    /// <summary>
    /// Copy of the last received ranking; it is cleared and refilled on each event, so the grid
    /// rows and GetMyRank read the same data.
    /// </summary>
    private List<Shark.SMDRankUnit> vCurRank = new List<SMDRankUnit>();

    /// <summary>
    /// Category received with the list; it picks the title text and is passed to each row to choose
    /// its value format.
    /// </summary>
    private int m_RankType;
    #endregion //变量

    #region get属性

    KaiFuActivityData KaiFuActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.KaiFuActivityData;
        }
    }

    #endregion //get属性

    #region Monobehaviour function

    public override void Awake()
    {
        InitAttr();
        HandlerOnEnable();
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<Shark.SMDRankUnit>>(EEventType.Event_OpenKaiFuActivityTip, OnInitData);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<Shark.SMDRankUnit>>(EEventType.Event_OpenKaiFuActivityTip, OnInitData);
    }
    #endregion //Monobehaviour function

    #region private function

    void InitAttr()
    {
        AttributeList attrList = this.GetAttrList();

        List<GameObject> gObjs = attrList.m_lstGameObj;
        m_Title1 = gObjs[0];
        m_Title2 = gObjs[1];
        m_RankScrollView = gObjs[2].GetComponent<UIScrollView>();
        m_RankGrid = gObjs[3].GetComponent<UIGrid>();
        m_RankTag_1 = gObjs[4];
        m_RankTag_2 = gObjs[5];
        m_noRankDataShowGo = gObjs[6];
        m_MyRank1 = gObjs[7];
        m_MyRank1_Num1 = gObjs[8];
        m_MyRank1_Num2 = gObjs[9];
        m_MyRank1_Num3 = gObjs[10];
        m_MyRank2 = gObjs[11];
        m_MyRank2_Num1 = gObjs[12];
        m_MyRank2_Num2 = gObjs[13];
        m_MyRank2_Num3 = gObjs[14];

        List<UILabel> lbs = attrList.m_lstLabel;
        m_TitleTxt1 = lbs[0];
        m_MyRank1_Rank = lbs[1];
        m_MyRank2_Rank = lbs[2];
        m_MyRank2_Name = lbs[3];
        m_TipTitle = lbs[4];

        //按钮事件绑定
        List<UIButton> lbBtns_1 = attrList.m_lstUIButton;
        lbBtns_1[0].onClick.Add(new EventDelegate(this.OnClickOkBtn));
    }

    void OnInitData(int rankType, List<Shark.SMDRankUnit> rankList)
    {
        m_RankType = rankType;
        vCurRank.Clear();
        vCurRank.AddRange(rankList);

        m_Title1.SetActive(true);
        m_Title2.SetActive(false);

        string name = GetTitleName();
        UIManager.SetLabel(m_TitleTxt1, name);

        // The no-data marker shows only when the list is empty.
        m_noRankDataShowGo.SetActive(vCurRank.Count <= 0);
        bool lastIsSelf = false;
        // When the final entry is the main player, it is left out of the grid; for example, 11
        // entries with the player last give 10 rows.
        if (vCurRank.Count > 0 && vCurRank[vCurRank.Count - 1].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
        {
            lastIsSelf = true;
        }
        // 排行榜不显示最后一条，最后一条为玩家自己
        var endIndex = lastIsSelf ? vCurRank.Count - 1 : vCurRank.Count;

        int index = 0;
        for (int i = 0; i < endIndex; i++)
        {
            var t = UITool.GetOrCreateGo(index, m_RankGrid.transform, m_RankTag_1);
            // Passing i lets each row show rank i + 1 and the matching background.
            this.CheckAndAddComp<KaiFuPaiHangRankTagInfo>(t).OnInitData(vCurRank[i], i, m_RankType);
			index++;
        }
        // Children beyond the rows filled this time, left over from an earlier longer list, are
        // hidden.
        for (int i = 0; i < m_RankGrid.transform.childCount; i++)
        {
            m_RankGrid.transform.GetChild(i).gameObject.SetActive(i < index);
        }
        m_RankGrid.Reposition();
        // The scroll position is reset after repositioning, so the new list starts at the top.
        m_RankScrollView.ResetPosition();

        InitMyRankData();

        UIManager.SetLabel(m_TipTitle, StrDictionary.GetClientDictionaryString(3000000));
    }

    void InitMyRankData()
    {
        // GetMyRank returns -1 when the player is not found, so rank becomes 0 here.
        int rank = GetMyRank() + 1;

        // Only the second own-rank panel is used; the first is always hidden.
        m_MyRank1.SetActive(false);
        m_MyRank2.SetActive(true);
        m_MyRank2_Num1.SetActive(rank == 1);
        m_MyRank2_Num2.SetActive(rank == 2);
        m_MyRank2_Num3.SetActive(rank == 3);

        string rankStr = rank.ToString();
        // A rank of 0 (player absent) or above 50 is replaced with a dictionary string; for
        // example, index 60 gives rank 61 and the replacement text.
        if(rank <= 0 || rank > 50)
        {
            rankStr = StrDictionary.GetClientDictionaryString(1662375);
        }
        UIManager.SetLabel(m_MyRank2_Rank, rankStr);

        UIManager.SetLabel(m_MyRank2_Name, Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName);
    }

    int GetMyRank()
    {
        // Searches the whole copied list, including a final entry that the grid left out.
        int index = -1;
        for (int i = 0; i < vCurRank.Count; i++)
        {
            if(vCurRank[i].Guid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    string GetTitleName()
    {
        string str = "";
        switch (m_RankType)
        {
			case (int)EFightCategoryType.Fight://战力
				str = StrDictionary.GetClientDictionaryString(1669179);
				break;
			case (int)EFightCategoryType.EquipRecycle:
				str = StrDictionary.GetClientDictionaryString(1669181);
				break;
			case (int)EFightCategoryType.Level:
                str = StrDictionary.GetClientDictionaryString(1669183);
                break;
            case (int)EFightCategoryType.Gold: //金币
                str = StrDictionary.GetClientDictionaryString(1669182); 
                break;
            case (int)EFightCategoryType.MetailGold: //魔晶
				str = StrDictionary.GetClientDictionaryString(1669300);
				break;
			case (int)EFightCategoryType.Pet:
				str = StrDictionary.GetClientDictionaryString(1669180);
				break;
			case (int)EFightCategoryType.Wing:
                str = StrDictionary.GetClientDictionaryString(1669299);
                break;
            case (int)EFightCategoryType.Skill:
                str = StrDictionary.GetClientDictionaryString(1669297);
                break;
            case (int)EFightCategoryType.Enchase:
                str = StrDictionary.GetClientDictionaryString(1669298);
                break;
			case (int)EFightCategoryType.Stone:
				str = StrDictionary.GetClientDictionaryString(1669182);
				break;
		}
		return str;
    }

    #endregion //private function

    #region public function

    void OnClickOkBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound.KaiFuPaiHang_Close);

        UIManager.CloseUI(UIInfo.KaiFuActivityTip);
    }

    #endregion //public function
}
