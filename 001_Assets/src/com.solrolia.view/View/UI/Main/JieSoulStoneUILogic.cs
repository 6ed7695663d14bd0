/*
 * Shows one row per soul stone defined in the FB_JieSoulStone table. Each row has its upgrade item
 * and backpack count, a level progress bar, attributes scaled by the current level, a max-level
 * marker and an upgrade button. Rows are grid children reused by index and renamed to the stone's
 * table Id, which ShowPanel, InitBtn and OnUseBtnClick parse back. InitList rebuilds the rows and
 * then calls InitBtn; it runs on opening and again on the add-stone and item-update events,
 * registered in OnEnable and removed in OnDisable. The upgrade button sends a batch item-use
 * request for its stone.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class JieSoulStoneUILogic : ComponentBase
{

    GameObject JieSoulStoneUnit;
    UIGrid JieSoulStoneList;
    UIScrollView ScrollView;
    GameObject EffectPrefab;
    private int Id;
    /// <summary>
    /// Display bits passed to UIItemCtrl.ChangeItem. InitInspector replaces this initial value with
    /// the one Utils returns for ItemShowType.JieSoulStone.
    /// </summary>
    private int m_BitNum = 1048575;

    JieSoulStoneData JieSoulStoneData { get { return GameManager.gameManager.PlayerDataPool.JieSoulStoneData; } }

    public override void Awake()
    {

        // InitInspector must come first, since ShowPanel uses the grid, scroll view and templates
        // it assigns; OnEnable then registers the refresh events.
        InitInspector();
        Start();
        OnEnable();
    }

    private void Start()
    {
        ShowPanel();
    }

    public override void OnDestroy()
    {
        // Unregisters both InitList handlers so the event manager no longer calls into this
        // destroyed component.
        OnDisable();

        JieSoulStoneUnit = null;
        JieSoulStoneList = null;
        ScrollView = null;
        EffectPrefab = null;
    }

    void InitInspector()  //查找 关联 初始化 赋值 控件
    {

        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.JieSoulStone);

        AttributeList attri = GetAttrList();
        List<GameObject> goList = attri.m_lstGameObj;
        List<UIButton> UIButtonList = attri.m_lstUIButton;

        // Object 0 is the row template, 1 the grid, 2 the scroll view and 3 the level effect
        // prefab.
        JieSoulStoneUnit = goList[0];
        JieSoulStoneList = goList[1].GetComponent<UIGrid>();
        ScrollView = goList[2].GetComponent<UIScrollView>();
        EffectPrefab = goList[3];

        UIButtonList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    #region 事件注册
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddJieSoulStone, InitList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, InitList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddJieSoulStone, InitList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, InitList);
    }
    #endregion

    public void ShowPanel(int nId = -1)	//获取数据 刷新显示 
    {
        // Non-positive ids, including the default -1, are stored as 0.
        Id = nId > 0 ? nId : 0;
        InitList();
        JieSoulStoneList.Reposition();
        ScrollView.ResetPosition();

        // Scrolls to the row whose name equals nId, with the offset set to that row's index times
        // 94.
        for (int i = 0; i < JieSoulStoneList.transform.childCount; i++)
        {
            int itemid = -1;
            if (int.TryParse(JieSoulStoneList.transform.GetChild(i).name, out itemid) && itemid == nId)
            {
                UIManager.SetScrollViewOffset(ScrollView, i * 94, false, 0);
                ScrollView.RestrictWithinBounds(true);
                break;
            }
        }

        // A pending selection index in the shared data then sets the offset to index times 106. It
        // is reset to -1 afterwards, so it applies to one opening only.
        if (JieSoulStoneData.JieSoulSelectIndex != -1)
        {
            UIManager.SetScrollViewOffset(ScrollView, JieSoulStoneData.JieSoulSelectIndex * 106, false, 0);
            ScrollView.RestrictWithinBounds(true);
            JieSoulStoneData.JieSoulSelectIndex = -1;
        }

        // Calls Clip on every UIParticleClip under the scroll view once the rows are built and the
        // view has moved.
        UIParticleClip[] partlcleList = ScrollView.transform.GetComponentsInChildren<UIParticleClip>();
        foreach (var partlcle in partlcleList)
        {
            partlcle.Clip();
        }
    }

    void InitList()
    {
        int count = 0;
        var dataList = FB_JieSoulStoneProvider.Instance.ListData;

        // count rises once per table entry, so row i always uses grid child i. A new row is cloned
        // only when the grid has fewer children than the table has entries, and children beyond
        // the table's length are left as they are.
        for (int i = 0; i < dataList.Count; i++)
        {
            GameObject go = null;
            if (count < JieSoulStoneList.transform.childCount)
            {
                go = JieSoulStoneList.GetChild(count).gameObject;
                go.SetActive(true);
            }

            if (go == null)
            {
                // Local position, rotation and scale are reset after parenting so the clone takes
                // on the grid's local space.
                go = GameObject.Instantiate(JieSoulStoneUnit);
                go.transform.parent = JieSoulStoneList.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }


            // 按钮事件
            GameObject useBtn = go.transform.Find("UseBtn").gameObject;
            if (useBtn != null && useBtn.GetComponent<UIButton>() != null)
            {
                // Assigning onClick replaces any earlier handler, so rebuilding the list on each
                // event does not stack click handlers.
                UIEventListener.Get(useBtn).onClick = OnUseBtnClick;
            }
            // The row name carries the table Id, which OnUseBtnClick and InitBtn parse back.
            go.name = dataList[i].Id.ToString();
            count++;

            int level = JieSoulStoneData.GetJieSoulStoneLevel(dataList[i].Id);

            // 物品框
            Transform trans = go.transform.Find("SquareItemBig");
            if (trans != null)
            {
                // Reuses the row's CItem when there is one and clears it before filling, so
                // nothing from an earlier refresh remains. The count shown is how many of the
                // table's ItemID the backpack holds.
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject, true);
                if (itemCtrl != null)
                {
                    CItem item = itemCtrl.Item;
                    if (item == null)
                    {
                        item = new CItem();
                    }
                    item.CleanUp();
                    item.ItemId = dataList[i].ItemID;
                    int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataList[i].ItemID);//经验丹
                    item.ItemCount = itemCount;
                    itemCtrl.ChangeItem(item, m_BitNum);
                    itemCtrl.SetBtnOnClickNoneBtn();
                }
            }

            trans = go.transform.Find("ExpBg");
            if (trans != null)
            {
                //经验条
                float percent = ((float)level) / ((float)dataList[i].Level);
                UIProgressBar progressbar = trans.GetComponent<UIProgressBar>();
                if (progressbar != null)
                {
                    progressbar.Set(percent);
                }
                //等级
                Transform transTmp = trans.Find("Level");
                if (transTmp != null)
                {
                    UILabel label = transTmp.GetComponent<UILabel>();
                    if (label != null)
                    {
                        UIManager.SetLabel(label, (level + "/" + dataList[i].Level));
                    }
                }
                transTmp = trans.Find("Exp");
                if (transTmp != null)
                {
                    UISprite sprite = transTmp.GetComponent<UISprite>();
                    if (sprite != null)
                    {
                        transTmp = transTmp.Find("EffectRoot");
                        if (transTmp != null)
                        {
                            // The effect shows only for levels from 1 up to max minus one. It sits
                            // at minWidth plus the sprite's extra width times the ratio, so
                            // minWidth 20, width 220 and ratio 0.3 put it at x = 80.
                            transTmp.gameObject.SetActive(level > 0 && level < dataList[i].Level);
                            transTmp.localPosition = new Vector3(sprite.minWidth + ((sprite.width - sprite.minWidth) * percent), 0, 0);

                            // The effect prefab is instantiated under EffectRoot only once; later
                            // refreshes just move it and toggle it.
                            if (transTmp.childCount <= 0)
                            {
                                GameObject.Instantiate(EffectPrefab, transTmp);
                            }
                        }
                    }
                }
            }

            // Label children are named by attribute index. Each attribute with a non-negative id
            // shows its name and its table value times the current level, so at level 0 the value
            // passed is 0.
            int count2 = 0;
            for (int j = 0; j < dataList[i].AttrIDListLength; j++)
            {
                if (dataList[i].GetAttrIDList(j) >= 0)
                {
                    trans = go.transform.Find(j.ToString());
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(true);
                        UILabel tmp = trans.GetComponent<UILabel>();
                        string attrStr = ChatTool.SetTextColor(ColorManager.UITextColor[0], StrDictionary.GetClientDictionaryString(dataList[i].GetAttrIDList(j))); ;
                        attrStr += ChatTool.SetTextColor(ColorManager.UITextColor[1], ("+" + (UIManager.GetAttrValueTxt(dataList[i].GetAttrList(j) * level, (EPropertyType)dataList[i].GetAttrIDList(j)))));
                        UIManager.SetLabel(tmp, attrStr);
                    }
                    count2++;
                }
            }
            // Hides label children from count2 onward; when every id is valid, count2 equals the
            // list length and nothing is hidden.
            for (int j = count2; j < dataList[i].AttrIDListLength; j++)
            {
                trans = go.transform.Find(j.ToString());
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }

            trans = go.transform.Find("MaxLevel");
            if (trans != null)
            {
                // Shows the marker once the stored level reaches the table's max.
                trans.gameObject.SetActive(JieSoulStoneData.GetJieSoulStoneLevel(dataList[i].Id) >= dataList[i].Level);
            }
        }

        InitBtn();
    }

    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    void InitBtn()
    {
        // Walks every grid child, not only the rows just built; children whose name does not parse
        // to a table Id are left alone.
        for (int i = 0; i < JieSoulStoneList.transform.childCount; i++)
        {
            var child = JieSoulStoneList.GetChild(i);
            int nId = -1;
            if (int.TryParse(child.name, out nId))
            {
                //加号按钮
                var data = FB_JieSoulStoneProvider.Instance.GetDataById(nId);
                if (data != null)
                {
                    var btn = child.Find("UseBtn");
                    if (btn != null)
                    {
                        bool isCanAdd = JieSoulStoneData.CanLevelUp(nId);

                        // The button is visible while the stone is below max level. It is enabled,
                        // with its red point shown, only when CanLevelUp allows an upgrade.
                        btn.gameObject.SetActive((JieSoulStoneData.GetJieSoulStoneLevel(nId) < data.Level));
                        var btnComponent = btn.GetComponent<UIButton>();
                        if (btnComponent != null)
                        {
                            btnComponent.isEnabled = isCanAdd;
                        }
                        var btnRedPoint = btn.Find("RedPoint");
                        if (btnRedPoint != null)
                        {
                            btnRedPoint.gameObject.SetActive(isCanAdd);
                        }
                    }
                }
            }
        }
    }

    #region UI事件
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundEffect.ClickQueding);
        UIManager.CloseUI((int)UIInfo.JieSoulStoneForm);
    }

    public void OnUseBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EClientSoundEffect.ClickQiangHua);
        int nId = -1;
        // The button is a direct child of its row, so the parent's name is the stone Id; a name
        // that does not parse stops here.
        if (!int.TryParse(go.transform.parent.name, out nId))
        {
            return;
        }
        // Checked again at click time rather than relying on the enabled state that InitBtn set.
        if (!JieSoulStoneData.CanLevelUp(nId))
        {
            return;
        }
        // Sends one batch request to use upgrade items for this stone Id; the rows refresh only
        // through the registered events, not here.
        Games.Pet.PetData.SendBatchUseItemMsg(nId, Games.Pet.QuickUseSoulStoneType.ShenWen);
    }
    #endregion
}
