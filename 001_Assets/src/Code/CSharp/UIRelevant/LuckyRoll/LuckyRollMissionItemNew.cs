/*
 * Shows one lucky roll right mission as a list entry: its description, its reward items and which
 * of three state widgets is visible. InitReward stores the mission id, sets the state and sort
 * key, then fills the reward grid from the mission's bonus stage. The click handler sends that id
 * to the server as the request.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class LuckyRollMissionItemNew : ComponentBase
{
    private int Index = -1;
    private UIGrid m_RewardGrid;
    private GameObject m_RewardObj;
    private GameObject m_LingQuBtn;
    private GameObject m_YiLingQu;
    private GameObject m_NoLingQu;

    private UILabel m_Dic;

    private int m_BitNum;
    private int m_Sort;
    public int Sort { get { return m_Sort; } }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        InitInspector();
    }

    /// <summary>
    /// Widgets are bound by position in the component's attribute lists, so the prefab must keep
    /// this order: grid, item template, button, then the two remaining state objects.
    /// </summary>
    private void InitInspector()
    {
        var attrs = GetAttrList();
        var gameObjs = attrs.m_lstGameObj;
        m_RewardGrid = gameObjs[0].GetComponent<UIGrid>();
        m_RewardObj = gameObjs[1];
        m_LingQuBtn = gameObjs[2];
        m_YiLingQu = gameObjs[3];
        m_NoLingQu = gameObjs[4];

        var labels = attrs.m_lstLabel;
        m_Dic = labels[0];

        var btns = attrs.m_lstUIButton;
        btns[0].onClick.Add(new EventDelegate(OnClickEchange));
    }

    public void InitReward(FB_LuckyRollMission vConfig)
    {
        if (vConfig is null)
        {
            return;
        }

        Index = vConfig.ID;

        // Runs before the bonus lookup so the state widgets update even when no stage row or
        // reward row is found.
        SetLingQu();

        var data = GameManager.gameManager.PlayerDataPool.LuckyRollNewData.GetBonusStageByMissionId(Index);
        if (data is null)
        {
            return;
        }

        m_Dic.text = StrDictionary.GetClientDictionaryString(data.DicId);

        var bonusData = FB_SYHBonusByStageProvider.Instance.GetDataById(data.AwardIdex);
        if (bonusData is null)
        {
            return;
        }

        var index = 0;
        for (var i = 0; i < bonusData.ItemIDListLength; i++)
        {
            var itemId = bonusData.GetItemIDList(i);
            var itemNum = bonusData.GetItemNumList(i);

            // Only entries with a non-negative id and a positive count get a slot, and index
            // counts only those, so the slots stay packed.
            if (itemId >= 0 && itemNum > 0)
            {
                var go = UITool.GetOrCreateGo(index, m_RewardGrid.transform, m_RewardObj);
                var newItem = new CItem
                {
                    ItemId = itemId,
                    ItemCount = itemNum,
                    BindFlag = true
                };
                var itemComp = CheckAndAddComp<UIItemCtrl>(go);
                itemComp.ChangeItem(newItem, m_BitNum);
                itemComp.SetBtnOnClickNoneBtnAndNoneGetPath();
                index++;
            }
        }

        UITool.SetChildActiveFalse(index, m_RewardGrid.transform);
        m_RewardGrid.Reposition();
    }

    public void SetLingQu()
    {
        var stage = GameManager.gameManager.PlayerDataPool.LuckyRollNewData.GetRightMissionStage(Index);

        m_Sort = Index;
        if (stage == 2)
        {
            // Stage 2 entries get 2000 added so they sort after all others, given mission ids
            // below 2000.
            m_Sort += 2000;
        }

        m_NoLingQu.SetActive(stage == 0);
        m_LingQuBtn.SetActive(stage == 1);
        m_YiLingQu.SetActive(stage == 2);
    }

    private void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        var cmd = new CG_TimeLimitActivity_Ask();
        cmd.TimeLimitActivityId = 26;
        cmd.ReqType = (byte)1;
        // Index stays -1 until InitReward receives a non-null config.
        cmd.SelectIndex = Index;
        NetworkSystem.Instance.SendMessage(cmd);
    }
}
