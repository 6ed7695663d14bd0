/*
 * Fills the marriage copy scene stage panel. Awake fills two rows of item slots from
 * FB_MarryShowItem records 1 and 2 and turns every child of each root into a slot. Each enable
 * refreshes the stage label from the stage table, keyed by the player's current copy scene and
 * stage. The items are set once per instance, while the stage text updates each time the panel is
 * shown.
 */
using Games.Service;
using Games.Item;
using Games.Mission;
using Shark;
using UnityEngine;
using Common;
using UnityEngine.Profiling;

public class MarryCopySceneStageUILogic : ComponentBase
{
    /// <summary>
    /// Each root's child count decides how many slots are filled, and child i shows entry i of the
    /// config's item lists.
    /// </summary>
    GameObject m_ItemRoot_1;
    GameObject m_ItemRoot_2;
    UILabel m_TiteLabel;
    UILabel m_StageLabel;
    /// <summary>
    /// This value is computed once from Utils for show type 11503 and passed to every ChangeItem
    /// call in both rows.
    /// </summary>
    int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11503);

        // The attribute list order matters here: objects 0 and 1 are the item roots, label 0 is
        // the title and label 1 is the stage text.
        AttributeList pAttriList = GetAttrList();
        m_ItemRoot_1 = pAttriList.m_lstGameObj[0];
        m_ItemRoot_2 = pAttriList.m_lstGameObj[1];
        m_TiteLabel = pAttriList.m_lstLabel[0];
        m_StageLabel = pAttriList.m_lstLabel[1];
        InitItem_1();
        InitItem_2();
    }

    public override void OnEnable()
    {
        UpdatePanel();
    }

    public override void OnDisable()
    {
        
    }

    ///  界面刷新
    private void UpdatePanel()
    {
        // The key is CopySceneId * 100 + CopySceneStage, so scene 12 at stage 3 reads record 1203.
        // Stages of 100 or more would reach into the next scene's keys.
        FB_CopySceneStageDic vConfig = FB_CopySceneStageDicProvider.Instance.GetDataById(
            GameManager.gameManager.PlayerDataPool.CopySceneId * 100 + GameManager.gameManager.PlayerDataPool.CopySceneStage);
        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);

        // If the stage record or the limit record is missing, the label keeps whatever text it
        // had. The limit record is only checked for existence.
        if (vConfig == null)
        {
            return;
        }

        if (limit == null)
        {
            return;
        }

        // The first CopySceneParam entry is formatted into the StageDic string, and the value
        // falls back to 0 when the list is empty.
        int stage = 0;

        if (GameManager.gameManager.PlayerDataPool.CopySceneParam.Count > 0)
        {
            stage = GameManager.gameManager.PlayerDataPool.CopySceneParam[0];
        }

        m_StageLabel.text = StrDictionary.GetClientDictionaryString(vConfig.StageDic, stage);
    }

    private void InitItem_1()
    {
        FB_MarryShowItem vConfig = FB_MarryShowItemProvider.Instance.GetDataById(1);

        if (vConfig == null)
        {
            LogModule.ErrorLog("vConfig is null =");
            return;
        }

        // The loop index is used directly as the config list index, so the number of children sets
        // how many list entries are read.
        for (int i = 0; i < m_ItemRoot_1.transform.childCount; i++)
        {
            GameObject _go = m_ItemRoot_1.transform.GetChild(i).gameObject;
            UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(_go);
            
            CItem vItem = new CItem();
            vItem.ItemId = vConfig.GetItemIDList(i);
            vItem.ItemCount = vConfig.GetItemCountList(i);
           
            uiItemCtrl.ChangeItem(vItem, m_BitNum);
            uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }

    private void InitItem_2()
    {
        FB_MarryShowItem vConfig = FB_MarryShowItemProvider.Instance.GetDataById(2);

        if (vConfig == null)
        {
            LogModule.ErrorLog("vConfig is null =");
            return;
        }

        // This matches InitItem_1 but uses the second root and record 2.
        for (int i = 0; i < m_ItemRoot_2.transform.childCount; i++)
        {
            GameObject _go = m_ItemRoot_2.transform.GetChild(i).gameObject;
            UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(_go);

            CItem vItem = new CItem();
            vItem.ItemId = vConfig.GetItemIDList(i);
            vItem.ItemCount = vConfig.GetItemCountList(i);

            uiItemCtrl.ChangeItem(vItem, m_BitNum);
            uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }
    int nLastNum = -1;
}
