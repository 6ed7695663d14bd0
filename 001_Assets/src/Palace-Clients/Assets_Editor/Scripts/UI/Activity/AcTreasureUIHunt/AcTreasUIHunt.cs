/*
 * Drives the detail view of one treasure hunt. Init takes a hunt id, looks up its row in the
 * ancient seal search table, and fills the name, the cost display, the background texture, the
 * hunt-cell buttons, the progress bar and the progress-reward list. The cell and reward lists
 * reuse existing child objects before cloning new ones from prefabs, and they hide any children
 * left over. While the component is enabled, the cost display is refreshed whenever the shop
 * purchase event fires. The preview button opens UI 526 for the current hunt, and the back button
 * fires an event to return to the hunt entries.
 */
using Shark;
using UnityEngine;

internal class AcTreasUIHunt : ComponentBase
{
    private GameObject m_ButtonsContainer;
    private Transform m_ButtonsContainerTran;
    private GameObject m_AcTreasUIHuntItem;
    private GameObject m_AcTreasUIHuntAwUItem;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private Transform m_GridTr;
    private UILabel m_LabSlider;
    private UILabel m_LabName;
    private UILabel m_LabYuanBao;
    private UISprite m_SprYuanBao;
    private UISprite m_SprSlider;
    private UITexture m_TexBg;
    private UIAtlas m_AtlasPublic;
    private UIAtlas m_AtlasItemicon;
    /// <summary>
    /// Cell components in table order; kept across Init calls and rebuilt only when the array is
    /// missing or shorter than the new cell count.
    /// </summary>
    private AcTreasUIHuntItem[] m_AcTreasUIHuntItemCS;
    /// <summary>
    /// Current hunt id; it stays -1 until Init runs, so a cost refresh from the event before then
    /// looks up id -1.
    /// </summary>
    private int m_treasHuntId = -1;

    public override void Awake() {
        InitInspector();
        InitVar();
        // Awake calls OnEnable directly so that the cost event handler is registered from the
        // start.
        OnEnable();
    }

    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent(EEventType.Event_GC_BuyAncientSealShopCostItem, SetCostSprAndNum);
    }
    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GC_BuyAncientSealShopCostItem, SetCostSprAndNum);
    }

    public override void OnDestroy() {
        ResetInspector();
        ResetVar();
    }

    /// <summary>
    /// m_TreasId selects the hunt, and isReset makes CheckAndAddHunt also reset the scroll view
    /// offset. The id is stored before the row lookup, so later event refreshes use it even when
    /// the row is missing.
    /// </summary>
    public void Init(int m_TreasId, bool isReset)
    {
        m_treasHuntId = m_TreasId;
        var tabHuntSProcessInfo = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(m_TreasId);
        if (tabHuntSProcessInfo == null)
            return;
        m_LabName.text = tabHuntSProcessInfo.EnterName;
        // This relies on m_treasHuntId, set just above, because it looks the row up again by that
        // field.
        SetCostSprAndNum();

        // Builds the texture path from a fixed folder and the row's SprHuntName; the pooled
        // builder is returned once the string is made.
        var tempBuilder = MyStrBuilder.Get();
        tempBuilder.Append("Texture/AcTreasureHunt/");
        tempBuilder.Append(tabHuntSProcessInfo.SprHuntName);
        var resName = tempBuilder.ToString();
        MyStrBuilder.Recycle(tempBuilder);

        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(resName, m_TexBg));

        CheckAndAddHunt(m_TreasId, isReset);
        SetSliderInfo();
        SetAwListInfo();
    }

    //初始化Inspector界面组件
    private void InitInspector()
    {
        // Widgets are read by position from the attribute lists, so the order on the prefab must
        // match: game objects 0-6, labels 0-2, sprites 0-1, texture 0, and buttons 0 (preview) and
        // 1 (back).
        var attributeList = this.GetAttrList();
        var gameObjectList = attributeList.m_lstGameObj;
        m_ButtonsContainer = gameObjectList[0];
        m_ButtonsContainerTran = m_ButtonsContainer.transform;
        m_AcTreasUIHuntItem = gameObjectList[1];
        m_ScrollView = gameObjectList[2].GetComponent<UIScrollView>();
        m_Grid = gameObjectList[3].GetComponent<UIGrid>();
        m_GridTr = m_Grid.transform;
        m_AcTreasUIHuntAwUItem = gameObjectList[4];
        var labelList = attributeList.m_lstLabel;
        m_LabSlider = labelList[0];
        m_LabName = labelList[1];
        m_LabYuanBao = labelList[2];
        var sprList = attributeList.m_lstSprite;
        m_SprYuanBao = sprList[0];
        m_SprSlider = sprList[1];
        var textureList = attributeList.m_lstTexture;
        m_TexBg = textureList[0];
        m_AtlasPublic = gameObjectList[5].GetComponent<UIAtlas>();
        m_AtlasItemicon = gameObjectList[6].GetComponent<UIAtlas>();
        //按钮              
        var btnList = attributeList.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnBtnPreview));
        btnList[1].onClick.Add(new EventDelegate(OnBtnBackTreas));
    }

    //初始化变量
    private void InitVar()
    {
        m_treasHuntId = -1;
    }

    //释放Inspector界面组件
    private void ResetInspector()
    {
        m_ButtonsContainer = null;
        m_ButtonsContainerTran = null;
        m_AcTreasUIHuntItem = null;
        m_ScrollView = null;
        m_Grid = null;
        m_GridTr = null;
        m_AcTreasUIHuntAwUItem = null;
        m_LabSlider = null;
        m_LabName = null;
        m_LabYuanBao = null;
        m_SprYuanBao = null;
        m_SprSlider = null;
        m_TexBg = null;
        m_AtlasPublic = null;
        m_AtlasItemicon = null;
        m_AcTreasUIHuntItemCS = null;
    }

    //释放变量
    private void ResetVar()
    {
        m_treasHuntId = -1;
    }
    #region Button
    private void OnBtnPreview()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The hunt id is passed as the extra argument and comes back as param[0] in
        // OnShowTipAcTreasPreview.
        UIManager.ShowUI(526, OnShowTipAcTreasPreview, m_treasHuntId);
    }

    //打开寻宝
    private void OnBtnBackTreas()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        CEventManager.Instance.FireEvent(EEventType.Event_AcTreasHuntCheckAndAddShowHuntEnter);
    }
    #endregion
    //寻宝点
    private void CheckAndAddHunt(int m_TreasId, bool isReset)
    {
        var tabHuntData = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(m_TreasId);
        if (tabHuntData == null)
            return;

        // Player hunt state is fetched with the second argument true and cast to
        // AcTreasureHuntData; when it is null, no cells are laid out.
        var mHuntData =
            (AcTreasureHuntData)GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntDataById(m_TreasId, true);
        if (mHuntData == null)
            return;

        // CellsNum sets how many cells show, and cell i takes its position from the row's X and Y
        // lists at index i.
        int nLen = tabHuntData.CellsNum;
        // Rebuild path: runs when there is no array yet or it is too short, and only if the cell
        // prefab was bound.
        if ((m_AcTreasUIHuntItemCS == null || m_AcTreasUIHuntItemCS.Length < nLen) && m_AcTreasUIHuntItem != null)
        {
            m_AcTreasUIHuntItemCS = new AcTreasUIHuntItem[nLen];
            int mButtonIndex = 0;
            for (int i = 0; i < nLen; i++)
            {

                GameObject tGo;
                // Existing children of the container are reused by index; only the missing ones
                // are cloned from the prefab.
                if (m_ButtonsContainerTran.childCount > mButtonIndex)
                {
                    tGo = m_ButtonsContainerTran.GetChild(mButtonIndex).gameObject;
                }
                else
                {
                    tGo = NGUITools.AddChild(m_ButtonsContainer, m_AcTreasUIHuntItem);
                }
                m_AcTreasUIHuntItemCS[i] = CheckAndAddComp<AcTreasUIHuntItem>(tGo);
                m_AcTreasUIHuntItemCS[i].Init(m_TreasId, mHuntData, i);
                if (!m_AcTreasUIHuntItemCS[i].gameObject.activeSelf)
                {
                    m_AcTreasUIHuntItemCS[i].gameObject.SetActive(true);
                }
                tGo.transform.localPosition = new Vector3(tabHuntData.GetHuntPosXList(i), tabHuntData.GetHuntPosYList(i), 0);

                mButtonIndex += 1;
            }
        }
        else
        {
            // Reuse path: the array already holds at least nLen items, so only the first nLen are
            // reinitialised and moved. Example: an array of 12 with nLen 8 updates items 0 to 7,
            // and the loop below hides children 8 to 11.
            if (m_AcTreasUIHuntItemCS != null)
            {
                for (int i = 0; i < nLen; i++)
                {
                    m_AcTreasUIHuntItemCS[i].Init(m_TreasId, mHuntData, i);
                    if (!m_AcTreasUIHuntItemCS[i].gameObject.activeSelf)
                    {
                        m_AcTreasUIHuntItemCS[i].gameObject.SetActive(true);
                    }
                    m_AcTreasUIHuntItemCS[i].gameObject.transform.localPosition = new Vector3(
                            tabHuntData.GetHuntPosXList(i), tabHuntData.GetHuntPosYList(i), 0);
                }
            }
        }

        // Hides every container child past the cell count, whichever path ran above.
        if (nLen < m_ButtonsContainerTran.childCount)
        {
            for (int i = nLen; i < m_ButtonsContainerTran.childCount; i++)
            {
                var mButton = m_ButtonsContainerTran.GetChild(i);
                if (mButton != null && mButton.gameObject.activeSelf)
                {
                    mButton.gameObject.SetActive(false);
                }
            }
        }

        if (isReset)
        {
            var panel = m_ScrollView.GetComponent<UIPanel>();
            if (panel == null)
                return;

            // Passes the panel's current clip offsets, y first and then x, to UIManager.
            UIManager.SetScrollViewOffset(m_ScrollView, panel.clipOffset.y, false, panel.clipOffset.x);
        }
    }

    private void SetSliderInfo()
    {
        var tab = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
        // Progress is a percentage. Example: 45 gives a label of 45 and a fill of 0.45, while 130
        // shows 100 in the label but passes 1.3 as the fill amount.
        float tmpProNumI = tab.GetHuntPro(m_treasHuntId);
        m_LabSlider.text = StrDictionary.GetClientDictionaryString(2120002, tmpProNumI > 100 ? 100 : tmpProNumI);
        m_SprSlider.fillAmount = tmpProNumI / 100.0f;
    }
    private void SetAwListInfo()
    {
        var tabHuntSProcessInfoList = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntTabAwList(m_treasHuntId);
        GameObject tGo;
        int mButtonIndex = 0;
        for (int i = 0; i < tabHuntSProcessInfoList.Count; i++)
        {
            // Rows that are null or have BonusIndex -1 take no child and do not advance
            // mButtonIndex.
            if (tabHuntSProcessInfoList[i] == null || tabHuntSProcessInfoList[i].BonusIndex == -1)
            {
                continue;
            }

            if (m_GridTr.childCount > mButtonIndex)
            {
                tGo = m_GridTr.GetChild(mButtonIndex).gameObject;
            }
            else
            {
                tGo = NGUITools.AddChild(m_Grid.gameObject, m_AcTreasUIHuntAwUItem);
            }
            if (tGo != null)
            {
                // Passes i, the row's index in the full list rather than the child index, so each
                // reward item's index matches the list even when rows were skipped.
                CheckAndAddComp<AcTreasUIHuntAwItem>(tGo).Init(m_treasHuntId, tabHuntSProcessInfoList[i], i);
                if (!tGo.activeSelf)
                {
                    tGo.SetActive(true);
                }
            }

            mButtonIndex += 1;
        }

        // Hides children left over from an earlier, longer list.
        if (mButtonIndex < m_GridTr.childCount)
        {
            for (int i = mButtonIndex; i < m_GridTr.childCount; i++)
            {
                var mButton = m_GridTr.GetChild(i);
                if (mButton != null && mButton.gameObject.activeSelf)
                {
                    mButton.gameObject.SetActive(false);
                }
            }
        }
    }

    private void OnShowTipAcTreasPreview(bool bSuccess, params object[] param) {
        if (!bSuccess) {
            return;
        }
        GameObject uiObject = UIManager.GetUIByUIInfo(526);
        if (uiObject != null) {
            var uiTipAcTreasPreview = ComponentFactory.Inst.CheckAndCreateComponent<TipAcTreasPreview>(uiObject);
            // param[0] is the hunt id that OnBtnPreview passed in.
            uiTipAcTreasPreview.Init((int)param[0]);
        }
    }

    private void SetCostSprAndNum() {
        var tabHuntSProcessInfo = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(m_treasHuntId);
        if (tabHuntSProcessInfo == null)
            return;
        int MoneyType = tabHuntSProcessInfo.MoneyType;
        // Values 1 and 2 show a currency icon with CostNum; 3 pays with the item whose id is
        // CcurPrice; any other value leaves the label as it was.
        switch (MoneyType) {
            case 1:
                m_SprYuanBao.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_YUANBAO);
                m_LabYuanBao.text = StrDictionary.GetClientDictionaryString(2120012, tabHuntSProcessInfo.CostNum);
                break;
            case 2:
                m_SprYuanBao.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_BIND_YUANBAO);
                m_LabYuanBao.text = StrDictionary.GetClientDictionaryString(2120012, tabHuntSProcessInfo.CostNum);
                break;
            case 3:
            int nHaveNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tabHuntSProcessInfo.CcurPrice);
            // Example: a CostNum of 5 with 3 owned falls back to the currency chosen by
            // UnlcokMoneyType and shows UnlcokMoneyNum; with 7 owned, the item icon shows with
            // text built from 7 and 5.
            if (nHaveNum < tabHuntSProcessInfo.CostNum)
            {
                m_SprYuanBao.atlas = m_AtlasPublic;
                if (tabHuntSProcessInfo.UnlcokMoneyType == 1)
                {
                    m_SprYuanBao.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_YUANBAO);
                }
                else if (tabHuntSProcessInfo.UnlcokMoneyType == 2)
                {
                    m_SprYuanBao.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_BIND_YUANBAO);
                }
                m_LabYuanBao.text = StrDictionary.GetClientDictionaryString(2120012, tabHuntSProcessInfo.UnlcokMoneyNum);
            }
            else
            {
                var tabItemInfo = FB_CommonItemProvider.Instance.GetDataById(tabHuntSProcessInfo.CcurPrice);
                if (tabItemInfo != null)
                {
                    m_SprYuanBao.atlas = m_AtlasItemicon;
                    // The small icon is the item's Icon name plus "_small", drawn from the item
                    // icon atlas.
                    m_SprYuanBao.spriteName = tabItemInfo.Icon + "_small";
                }
                m_LabYuanBao.text = StrDictionary.GetClientDictionaryString(2120013, nHaveNum, tabHuntSProcessInfo.CostNum);
            }
            break;
        }

        // Resizes the sprite to the native size of whichever sprite was chosen.
        m_SprYuanBao.MakePixelPerfect();
    }
}
