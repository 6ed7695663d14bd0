/*
 * Shows one reward tier of the marriage mission: a grid of bonus items, a title and one of three
 * state markers, and sends a claim request when its button is pressed. Awake reads the item
 * display bit count and caches the UI parts from the attribute list. InitItem stores the row data
 * and the claim flag that RewardOnClick later checks, so a click does nothing until InitItem has
 * run. A tier can be claimed only when the love points reach its score limit and its state is 0.
 */
using UnityEngine;
using Shark;
using Games.Item;
using Games.GlobeDefine;

 // 婚戒任务排行子项管理


public class MarryMissionRankItem : ComponentBase
{
    public override void Awake ()
    {
        // Bit count passed to every ChangeItem call below, read once per component.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList (11504);
        InitAttr ();
    }

    void InitAttr ()
    {
        AttributeList _AttrList = GetAttrList ();

        // Attribute list slots are positional: object 0 is the grid, 1 to 3 are the three state
        // markers, label 0 is the title and button 0 is the claim button, so reordering the
        // prefab's lists breaks these lookups.
        m_Gird = _AttrList.m_lstGameObj [0].GetComponent<UIGrid> (); 
        m_NoDaCheng = _AttrList.m_lstGameObj [1];
        m_Rewarded = _AttrList.m_lstGameObj [2];
        m_CanReward = _AttrList.m_lstGameObj [3];

        m_TitelLabel = _AttrList.m_lstLabel [0];

        _AttrList.m_lstUIButton [0].onClick.Add (new EventDelegate (this.RewardOnClick));
    }

    // 初始化Item
    //--------------------------------------------------------------------
    public void InitItem (MarryMission.RewardItem vRewardItem, int nLovePoints)
    {
        // Reset before the null check, so a row given null data cannot be claimed.
        bCanReward = false;

        FB_MarryActivityMissionReward _Data = vRewardItem.vData;
        int _nState = vRewardItem.nState;

        if (_Data == null) {
            return;
        }

        m_Data = _Data;

        m_TitelLabel.text = StrDictionary.GetClientDictionaryString (_Data.DicId);

        // The bonus table is keyed by the row's BonusIndex; when no entry is found the grid is
        // left as it was.
        var _StageBonus = FB_SYHBonusByStageProvider.Instance.GetDataById (_Data.BonusIndex);

        if (_StageBonus != null) {
            int _nIndex = 0;
            Transform _trans = m_Gird.transform;

            for (int i = 0; i < _StageBonus.ItemIDListLength; i++) {
                int _nItemID = _StageBonus.GetItemIDList (i);

                // -1 marks an empty slot; grid child i is filled for slot i, and _nIndex counts
                // the filled slots.
                if (_nItemID != -1) {
                    _nIndex++;
                    int _nItemNum = _StageBonus.GetItemNumList (i);

                    GameObject _Obj = _trans.GetChild (i).gameObject;
                    UIItemCtrl _ItemCtrl = CheckAndAddComp<UIItemCtrl> (_Obj, true);

                    CItem _Item = new CItem ();

                    _Item.ItemId    = _nItemID;
                    _Item.ItemCount = _nItemNum;

                    _ItemCtrl.ChangeItem (_Item, m_BitNum);

                    _ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath ();
                }
            }

            // Children from the filled count onward are hidden; for example, 3 valid IDs in a
            // 5-child grid hide children 3 and 4.
            for (int i = _nIndex; i < _trans.childCount; i++) {
                m_Gird.GetChild (i).gameObject.SetActive(false);
            }
        }

        // All three markers are turned off first so that exactly one of them is turned on below.
        m_NoDaCheng.SetActive (false);
        m_Rewarded.SetActive (false);
        m_CanReward.SetActive (false);

        // Example: with a score limit of 100, 80 points shows not reached; 100 points with state 0
        // is claimable, and any other state shows it as already claimed.
        if (nLovePoints < _Data.ScoreLimit) {
            m_NoDaCheng.SetActive (true);
        } else {
            if (_nState == 0) {
                m_CanReward.SetActive (true);

                bCanReward = true;
            } else {
                m_Rewarded.SetActive (true);
            }
        }
    }

    // 奖励按钮
    //--------------------------------------------------------------------
    public void RewardOnClick ()
    {
        // The sound plays on every click, even when no message is sent.
        GameManager.gameManager.SoundManager.PlaySoundEffect (22021);

        if (m_Data == null) {
            return;
        }

        if (!bCanReward) {
            return;
        }

        // The claim message carries only the reward row's ID, sent as RewardType.
        CG_ReceiveMarryReward _MessageGBuilder = new CG_ReceiveMarryReward ();

        _MessageGBuilder.RewardType = m_Data.ID;

        NetworkSystem.Instance.SendMessage (_MessageGBuilder);
    }

    UIGrid                              m_Gird;

    UILabel                             m_TitelLabel;

    int                                 nState;

    int                                 m_BitNum;

    GameObject                          m_NoDaCheng;
    GameObject                          m_CanReward;
    GameObject                          m_Rewarded;

    FB_MarryActivityMissionReward       m_Data;

    /// <summary>
    /// Set to true only by InitItem, when the tier is reached and still unclaimed.
    /// </summary>
    bool                                bCanReward;
}
