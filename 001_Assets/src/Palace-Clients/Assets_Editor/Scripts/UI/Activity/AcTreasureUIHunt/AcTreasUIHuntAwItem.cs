/*
 * Shows one progress reward of a treasure hunt: a title with its threshold, a grid of reward items
 * from the stage bonus table, and a claim button whose look follows the reward's state. Init
 * stores the hunt id, the list index and the reward row, then builds the item grid and applies the
 * state. The state comes from the player's hunt data for that index. It is reapplied whenever the
 * reward event fires with a matching hunt id. Clicking the button shows a tip while the reward is
 * locked; when the reward can be claimed, it checks free bag slots against the item count before
 * sending the claim request.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 珍宝阁寻宝
/// </summary>
internal class AcTreasUIHuntAwItem : ComponentBase
{
    private GameObject m_EffectRoot;
    private GameObject m_SquareItemSmall;
    private UILabel m_LabTitle;
    private UILabel m_LabDone;
    private UILabel m_LabDoNot;
    private UISprite m_SprYiLingQu;
    private UIGrid m_Grid;
    private Transform m_GridTr;
    private UIButton m_BtnLingQu;

    private Shark.FB_ActivityAncientSealProessReward m_tabReward;
    private int m_TreasHuntID = -1;
    /// <summary>
    /// Number of item cells the last SetHuntAwList filled; used as the bag space needed on claim.
    /// </summary>
    private int m_GetAwCount = -1;
    /// <summary>
    /// Index of this reward in the parent's reward list, used to ask the hunt data for the reward's
    /// state.
    /// </summary>
    private int mHuntAwIndex = -1;
    /// <summary>
    /// Value Utils returns for 11600, handed to every item cell.
    /// </summary>
    private int m_BitNum = -1;

    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GC_RewardAncientSeal, SetHuntAwState);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GC_RewardAncientSeal, SetHuntAwState);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public void Init(int treasHuntId, Shark.FB_ActivityAncientSealProessReward tabReward, int nIndex)
    {
        // A null row returns before any field is set, so the item keeps its previous hunt and
        // reward.
        if (tabReward == null)
        {
            return;
        }

        m_TreasHuntID = treasHuntId;
        mHuntAwIndex = nIndex;
        m_tabReward = tabReward;

        m_LabTitle.text = StrDictionary.GetClientDictionaryString(2120020, tabReward.ShowLimit);
        SetHuntAwList(tabReward.BonusIndex);

        SetHuntAwState(treasHuntId);

    }

    //初始化Inspector界面组件
    private void InitInspector()
    {
        var attributeList = this.GetAttrList();

        var gameObjectList = attributeList.m_lstGameObj;
        m_Grid = gameObjectList[0].GetComponent<UIGrid>();

        m_GridTr = m_Grid.transform;
        m_SquareItemSmall = gameObjectList[1];
        m_BtnLingQu = gameObjectList[2].GetComponent<UIButton>();
        m_EffectRoot = gameObjectList[3];

        var labelList = attributeList.m_lstLabel;
        m_LabTitle = labelList[0];
        m_LabDone = labelList[1];
        m_LabDoNot = labelList[2];

        var SpriteList = attributeList.m_lstSprite;
        m_SprYiLingQu = SpriteList[0];
        //按钮
        m_BtnLingQu.onClick.Add(new EventDelegate(OnBtnLingQu));

        // The effect is created once under m_EffectRoot; SetHuntAwState only toggles that root.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_02_pop", m_EffectRoot, 0, "AcTreasUIHuntAwItemEffect");
    }

    //初始化变量
    private void InitVar()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11600);
        m_TreasHuntID = -1;
        m_GetAwCount = -1;
        mHuntAwIndex = -1;
    }

    //释放Inspector界面组件
    private void ResetInspector()
    {
        m_EffectRoot = null;
        m_SquareItemSmall = null;
        m_LabTitle = null;
        m_LabDone = null;
        m_LabDoNot = null;
        m_SprYiLingQu = null;
        m_Grid = null;
        m_GridTr = null;
        m_BtnLingQu = null;

    }

    //释放变量
    private void ResetVar()
    {
        m_BitNum = -1;
        m_TreasHuntID = -1;
        m_GetAwCount = -1;
        mHuntAwIndex = -1;
    }

    private void OnBtnLingQu()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        var mType = GetAwType(m_TreasHuntID);
        switch (mType)
        {
            case AcTreasHuntAwType.Lock:
                MessageTipManager.ShowTips(2120023);
                break;

            case AcTreasHuntAwType.CanGet:
                // Example: 3 reward items with 2 free bag slots shows a tip, while 3 or more free
                // slots lets the claim go out. With an empty grid the count is 0 and the check is
                // skipped.
                if (m_GetAwCount > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < m_GetAwCount)
                {
                    MessageTipManager.ShowTips(2120024);
                }
                else
                {
                    var mHuntIndex = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(m_TreasHuntID);
                    // The claim carries the reward row's ID and the hunt index from the player's
                    // hunt data.
                    CG_RewardAncientSeal_RetHandler.Execute(m_tabReward.ID, mHuntIndex);
                }
                break;
        }

    }

    //寻宝点奖励列表
    private void SetHuntAwList(int mBonusIndex)
    {
        // The count is reset first so that a missing bonus row leaves it at 0.
        m_GetAwCount = 0;
        if (mBonusIndex == -1)
        {
            return;
        }

        var tabAwInfo = FB_SYHBonusByStageProvider.Instance.GetDataById(mBonusIndex);
        if (tabAwInfo == null)
        {
            return;
        }


        for (int i = 0; i < tabAwInfo.ItemIDListLength; i++)
        {
            // Only entries with an id of 0 or more make a cell. Example: IDs 101, -1 and 205 give
            // two cells and a count of 2, and grid children from index 2 on are hidden.
            if (tabAwInfo.GetItemIDList(i) >= 0)
            {
                GameObject itemObj;
                UIItemCtrl itemCs;
                if (m_GridTr.childCount > m_GetAwCount)
                {
                    itemObj = m_GridTr.GetChild(m_GetAwCount).gameObject;
                    itemCs = CheckAndAddComp<UIItemCtrl>(itemObj);
                }
                else
                {
                    itemObj = NGUITools.AddChild(m_Grid.gameObject, m_SquareItemSmall);
                    itemCs = CheckAndAddComp<UIItemCtrl>(itemObj);
                }

                Games.Item.CItem cItem = new Games.Item.CItem();
                cItem.ItemId = tabAwInfo.GetItemIDList(i);
                cItem.ItemCount = tabAwInfo.GetItemNumList(i);
                // Every reward shows as a bound item.
                cItem.BindFlag = true;
                itemCs.ChangeItem(cItem, m_BitNum);
                itemCs.SetBtnOnClickNoneBtnAndNoneGetPath();

                if (!itemObj.activeSelf)
                {
                    itemObj.SetActive(true);
                }

                m_GetAwCount += 1;
            }
        }

        if (m_GetAwCount < m_GridTr.childCount)
        {
            for (int i = m_GetAwCount; i < m_GridTr.childCount; i++)
            {
                var childTrans = m_GridTr.GetChild(i);
                if (childTrans != null && childTrans.gameObject.activeSelf)
                {
                    childTrans.gameObject.SetActive(false);
                }
            }
        }

        m_Grid.Reposition();
    }

    //领取奖励管理
    private void SetHuntAwState(int treasHuntId)
    {
        // The event carries a hunt id; items of other hunts ignore it.
        if (m_TreasHuntID != treasHuntId)
        {
            return;
        }
        var nAwType = GetAwType(treasHuntId);

        var tmpBEft = (nAwType == AcTreasHuntAwType.CanGet);
        if (m_EffectRoot.activeSelf != tmpBEft)
        {
            m_EffectRoot.SetActive(tmpBEft);
        }

        m_SprYiLingQu.enabled = (nAwType == AcTreasHuntAwType.Done);
        // The claimed sprite and the button swap: Done shows the sprite and hides the button.
        m_BtnLingQu.gameObject.SetActive(!(nAwType == AcTreasHuntAwType.Done));

        // Only Lock shows the not-done label; every other type, Invalid included, shows the done
        // label.
        m_LabDone.enabled = (nAwType != AcTreasHuntAwType.Lock);
        m_LabDoNot.enabled = (nAwType == AcTreasHuntAwType.Lock);
    }

    private AcTreasHuntAwType GetAwType(int treasHuntId)
    {
        var mHuntData = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntDataById(treasHuntId, true);
        if (mHuntData == null)
        {
            // Invalid displays no effect, no claimed sprite and the done label, and a click on it
            // does nothing.
            return AcTreasHuntAwType.Invalid;
        }

        return mHuntData.GetAwType(mHuntAwIndex);
    }
}
