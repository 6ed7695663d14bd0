/*
 * Shows one stage entry in the combat pet challenge list. Init resolves the stage's base data and
 * copy scene limit, then fills the name, three reward icons, star count and lock state from player
 * data. Clicking an unlocked stage highlights it, stores its stage type and 1-based index as the
 * player's selection, and fires Event_CombatPetCopySceneUnitItem. Each unit listens for that event
 * and drops its highlight when the id differs, so only the clicked unit stays highlighted. Awake
 * must run before Init, because Init writes to widgets bound in InitInspector.
 */
using UnityEngine;
using Shark;
using Games.Item;
using DataTable;

/// <summary>
/// 挑战副本（精灵战）
/// </summary>
public class CombatPetCopySceneUnit : ComponentBase {

    private GameObject m_SelectObj;
    private GameObject m_StarRoot;
    private Transform m_StarRootTr;

    private UILabel m_NameLabel;
    private UILabel m_UnLockLabel;

    private AttributeList m_AttrList;

    private UIItemCtrl m_ItemCtrl1;
    private UIItemCtrl m_ItemCtrl2;
    private UIItemCtrl m_ItemCtrl3;

    private GameObject m_Mask;
    /// <summary>
    /// Starts locked; Init clears it only for a stage with stars or for the player's current lock
    /// stage.
    /// </summary>
    private bool m_bLock = true;

    private FB_CopySceneLimit mTab;
    private FB_CombatPetBase mBaseData;

    /// <summary>
    /// Zero-based position in the list; player data stores it as m_Index + 1.
    /// </summary>
    int m_Index = 0;
    int m_StageIndex = 0;

    int m_BitNum = -1;
    int m_StageType = 1;

    void InitInspector() {
        m_AttrList = GetAttrList();

        m_SelectObj = m_AttrList.m_lstGameObj[0];
        m_StarRoot = m_AttrList.m_lstGameObj[1];
        m_StarRootTr = m_StarRoot.transform;
        m_ItemCtrl1 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[2]);
        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[3]);
        m_ItemCtrl3 = CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[4]);
        m_NameLabel = m_AttrList.m_lstLabel[0];
        m_UnLockLabel = m_AttrList.m_lstLabel[1];
        m_AttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(BtnOnClick));

        m_Mask = m_AttrList.m_lstGameObj[5];

    }

    public override void Awake() {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTypeEnum.ItemShowType28);
        InitInspector();
        // OnEnable is called directly so the listener is registered as part of Awake.
        OnEnable();
    }

    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_CombatPetCopySceneUnitItem, SetState);
    }

    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_CombatPetCopySceneUnitItem, SetState);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="mStage">关卡阶段</param>
    /// <param name="nIndex">第几关</param>
    public void Init(FB_CombatPetScene mData, string mStage, int nIndex, int nStageIndex) {

        // Reset first so that any early return below leaves the unit locked.
        m_bLock = true;

        if (mData == null)
        {
            return;
        }

        mBaseData = FB_CombatPetBaseProvider.Instance.GetDataById(mData.CombatPetBaseId);

        if (mBaseData == null)
        {
            return;
        }

        mTab = FB_CopySceneLimitProvider.Instance.GetDataById(mBaseData.CopySceneId);

        if (mTab == null) {
            return;
        }

        m_Index = nIndex;
        m_StageIndex = nStageIndex;
        m_StageType = mData.StageType;

        m_NameLabel.text = mData.StageName;
        CItem item;

        item = new CItem();
        // Reward icons come from the first three entries of the stage's item list.
        item.ItemId = mData.GetItemListList(0);
        m_ItemCtrl1.ChangeItem(item, m_BitNum);
        m_ItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();

        item = new CItem();
        item.ItemId = mData.GetItemListList(1);
        m_ItemCtrl2.ChangeItem(item, m_BitNum);
        m_ItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();

        item = new CItem();
        item.ItemId = mData.GetItemListList(2);
        m_ItemCtrl3.ChangeItem(item, m_BitNum);
        m_ItemCtrl3.SetBtnOnClickNoneBtnAndNoneGetPath();

        var nStarList = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_CombatPetCopyData;

        // The stored selection holds a 1-based index, so nIndex + 1 is compared against it.
        if (GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType == m_StageType && GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex == (nIndex + 1)) {
            m_SelectObj.SetActive(true);
            m_NameLabel.color = (new Color(45 / 255.0f, 48 / 255.0f, 60 / 255.0f));
        } else {
            m_SelectObj.SetActive(false);
            m_NameLabel.color = new Color(255 / 255.0f, 234 / 255.0f, 197 / 255.0f);
        }

        int nStar = 0;

        // Takes the star count of the last progress entry whose StageId matches the base data ID,
        // or 0 if no entry matches.
        for (int i = 0; i < nStarList.Count; i++)
        {
            if (mBaseData.ID == nStarList[i].StageId)
            {
                nStar = nStarList[i].nStarNum;
            }
        }

        // A stage with stars is unmasked and its first nStar of three star sprites are filled; for
        // example, nStar 2 shows Star, Star, Star_bg. The label shows the cleared text in a green
        // tint.
        if (nStar > 0)
        {
            m_Mask.SetActive(false);
            m_UnLockLabel.gameObject.SetActive(true);
            m_bLock = false;
            for (int i = 0; i < 3; i++)
            {
                if (i < nStar)
                {
                    m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star";
                }
                else
                {
                    m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star_bg";
                }
            }
            m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030904);
            m_UnLockLabel.color = new Color(95 / 255.0f, 1, 185 / 255.0f);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                m_StarRootTr.GetChild(i).GetComponent<UISprite>().spriteName = "Star_bg";
            }
            // With no stars, a stage matching the player's lock stage type and 1-based lock index
            // is unmasked with its label hidden, so it can be clicked.
            if (m_StageType == GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageType &&
                m_Index + 1 == GameManager.gameManager.PlayerDataPool.m_combatPetData.m_LockStageIndex)
            {
                m_Mask.SetActive(false);
                m_UnLockLabel.gameObject.SetActive(false);
                m_bLock = false;
            }
            else {
                m_Mask.SetActive(true);
                m_UnLockLabel.gameObject.SetActive(true);
                // Any other stage is masked. Below MinLvl, the label is formatted with MinLvl -
                // 350; otherwise it shows a different locked text.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level < mBaseData.MinLvl)
                {
                    m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030905, mBaseData.MinLvl - 350);
                    m_UnLockLabel.color = new Color(251 / 255.0f, 1, 1);
                }
                else
                {
                    m_UnLockLabel.text = StrDictionary.GetClientDictionaryString(2030906);
                    m_UnLockLabel.color = new Color(251 / 255.0f, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// Selection handler: only the first int is compared. Units whose base ID differs drop the
    /// highlight, while the clicked unit sees its own ID and keeps it.
    /// </summary>
    void SetState(int nId, int nIndex) {
        if (nId != mBaseData.ID) {
            m_SelectObj.SetActive(false);
            m_NameLabel.color = new Color(255 / 255.0f, 234 / 255.0f, 197 / 255.0f);
        }
    }

    public void BtnOnClick()
    {
        if (mTab == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(AudioConst.UIPress);
        
        // Level is checked before the lock flag, and both failures show the same tip.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < mBaseData.MinLvl)
        {
            MessageTipManager.ShowTips(2030910);
            return;
        }
        if (m_bLock)
        {
            MessageTipManager.ShowTips(2030910);
            return;
        }
        m_SelectObj.SetActive(true);
        m_NameLabel.color = new Color(45 / 255.0f, 48 / 255.0f, 60 / 255.0f);
        // Both event arguments carry the base data ID, and the selection is written to player data
        // after the event fires.
        CEventManager.Instance.FireEvent(EEventType.Event_CombatPetCopySceneUnitItem, mBaseData.ID, mBaseData.ID);
        GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageType = m_StageType;
        GameManager.gameManager.PlayerDataPool.m_combatPetData.m_SelectStageIndex = m_Index + 1;
    }


}
