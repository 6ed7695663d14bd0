/*
 * Builds the racing point reward panel: one RacingPointAwardItemLogic row per FB_XingYuReward
 * config entry, plus five labels showing how many stars of each type the player has completed
 * against the group's targets. Everything runs once in Awake, in a fixed order: InitInspector
 * binds widgets first because the other two steps write to them. Star counts come from the
 * XingYuRacingManager on GameManager; the targets come from the FB_StarCraftSet entry for the
 * manager's GroupId.
 */
using Shark;
using UnityEngine;

public class RacingPointAwardLogic : ComponentBase
{
    private UIGrid m_Grid_RankList;
    private GameObject m_PointAwardItem;
    private GameObject m_UICommonItem;
    private UILabel m_Point1; //当前七星数
    private UILabel m_Point2; //当前破军数
    private UILabel m_Point3; //当前贪狼数
    private UILabel m_Point4; //当前巨门数
    private UILabel m_Point5; //当前文曲数

    /// <summary>
    /// Shortcut to the shared racing manager; UpdatePointInfo also reaches it directly through
    /// GameManager.
    /// </summary>
    private XingYuRacingManager XingYuRacingManager
    {
        get
        {
            return GameManager.gameManager.XingYuRacingManager;
        }
    }

    public override void Awake()
    {
        InitInspector();
        InitPointAward();
        UpdatePointInfo();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    private void InitInspector()
    {
        var list = GetAttrList();
        m_Grid_RankList = list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_PointAwardItem = list.m_lstGameObj[1];
        m_UICommonItem = list.m_lstGameObj[2];
        
        // The shared title bar is set up here as well, using fixed money types.
        this.CheckAndAddComp<UICommonTitle>(m_UICommonItem).Init(636, true, false, MONEYTYPE.YUANBAO, MONEYTYPE.OTHER_TYPE_2, MONEYTYPE.DIAMOND, MONEYTYPE.OTHER_TYPE_NUM);

        m_Point1 = list.m_lstLabel[0];
        m_Point2 = list.m_lstLabel[1];
        m_Point3 = list.m_lstLabel[2];
        m_Point4 = list.m_lstLabel[3];
        m_Point5 = list.m_lstLabel[4];
    }

    private void InitPointAward()
    {
        // Row count follows the config table, not the grid: existing children are reused by index,
        // extra rows cloned from m_PointAwardItem, and any children past Count are hidden below.
        var Count = FB_XingYuRewardProvider.Instance.ListData.Count;
        for (int i = 0; i < Count; i++)
        {
            GameObject _item;
            if (i < m_Grid_RankList.transform.childCount)
            {
                _item = m_Grid_RankList.transform.GetChild(i).gameObject;
            }
            else
            {
                _item = NGUITools.AddChild(m_Grid_RankList.gameObject, m_PointAwardItem);
            }
            if (_item != null)
            {
                if (!(_item.activeSelf))
                {
                    _item.SetActive(true);
                }
                // CheckAndAddComp makes sure each row carries the item logic, whether reused or
                // newly cloned.
                var _RacingPointAwardItemLogic = this.CheckAndAddComp<RacingPointAwardItemLogic>(_item);
                if (_RacingPointAwardItemLogic != null)
                {
                    _RacingPointAwardItemLogic.InitInfo(FB_XingYuRewardProvider.Instance.ListData[i]);
                }
            }
        }

        for (int i = Count; i < m_Grid_RankList.transform.childCount; i++)
        {
            GameObject _item = m_Grid_RankList.transform.GetChild(i).gameObject;
            if(_item != null)
            {
                if (_item.activeSelf)
                {
                    _item.SetActive(false);
                }
            }
        }
        // Repositioning after the hide loop lets the grid lay out only the active rows.
        m_Grid_RankList.Reposition();
    }

    private void UpdatePointInfo()
    {
        // The star target config is looked up by the manager's current GroupId; when none is found
        // the method returns and the five labels keep their prefab text.
        var StarCraftSet = FB_StarCraftSetProvider.Instance.GetDataById(GameManager.gameManager.XingYuRacingManager.GroupId);
        GameManager.gameManager.XingYuRacingManager.GetStarCraftGroupID();

        if (StarCraftSet == null)
        {
            return;
        }
        // Counts are read per StarType and paired with targets in a fixed, non-sequential order:
        // the second label shows level3 against Star3Num, the third level2 against Star2Num, the
        // fourth level1 against Star1Num, the fifth buff against Star4Num.
        var Num_1 = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.center);
        var Num_2 = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.buff);
        var Num_3 = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level1);
        var Num_4 = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level2);
        var Num_5 = XingYuRacingManager.GetSuccessStarNumByType(XingYuRacingManager.StarType.level3);
        
        // Each label is a dictionary prefix followed by "done/target", e.g. 3 completed of 5 reads
        // prefix + "3/5".
        m_Point1.text = StrDictionary.GetClientDictionaryString(1662810) + $"{Num_1}/{StarCraftSet.Star0Num}";
        m_Point2.text = StrDictionary.GetClientDictionaryString(1662811) + $"{Num_5}/{StarCraftSet.Star3Num}";
        m_Point3.text = StrDictionary.GetClientDictionaryString(1662812) + $"{Num_4}/{StarCraftSet.Star2Num}";
        m_Point4.text = StrDictionary.GetClientDictionaryString(1662813) + $"{Num_3}/{StarCraftSet.Star1Num}";
        m_Point5.text = StrDictionary.GetClientDictionaryString(1662814) + $"{Num_2}/{StarCraftSet.Star4Num}";
    }
}
