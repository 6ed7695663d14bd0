/*
 * Compares a BenYuan item with its next step: the left side shows the current item, the right side
 * previews the item one step higher, and a material cost decides whether the step-up button works.
 * The panel is driven by two events registered in OnEnable: the init event fills it, and the
 * success event refreshes it with the upgraded item and plays an effect. SetLeftPartInfo stores
 * the unit in m_Unit, fills the left labels and the material slot, and then either shows the
 * max-step block or calls SetRightPartInfo. SetRightPartInfo builds a throwaway unit for the next
 * step and has SetRightLegendAttr recompute its legend values from the equip attribute value
 * table. The button sends m_Unit's Guid only when enough material is held.
 */
using System;
using Shark;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using UnityEngine;

public class BenYuanStepUpUI : ComponentBase
{
    public override void Awake()
    {
        // The arrays must exist before InitInspector fills them, Init then hides the left labels,
        // and OnEnable is called here so the events are registered as soon as Awake ends.
        this.InitVariables();
        this.InitInspector();
        this.Init();
        this.OnEnable();
    }

    private void InitVariables()
    {
        // These sizes fix how many labels are taken from the AttributeList and cap how many
        // attributes each side can show.
        this.m_NormalAttrsLeft = new UILabel[3];
        this.m_LegendAttrsLeft = new UILabel[4];
        this.m_NormalAttrsRight = new UILabel[3];
        this.m_LegendAttrsRight = new UILabel[4];
    }
    private void InitInspector()
    {
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        List<UILabel> lstLabel = attrList.m_lstLabel;
        List<UISprite> lstSprite = attrList.m_lstSprite;
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        // Objects, labels, sprites and buttons are all read by position, so the prefab's
        // AttributeList order must match these indexes.
        this.m_TargetItemLeft = this.CheckAndAddComp<BenYuanItemCtrl>(lstGameObj[0], true, (GameObject)null);
        this.m_TargetItemRight = this.CheckAndAddComp<BenYuanItemCtrl>(lstGameObj[1], true, (GameObject)null);
        this.m_CaiLiaoCtrl = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[2], true, (GameObject)null);
        this.m_InfoGo = lstGameObj[3];
        this.m_NormalGo = lstGameObj[4];
        this.m_LegendGo = lstGameObj[5];
        this.m_AlreadyMaxGo = lstGameObj[6];
        this.m_BottomGo = lstGameObj[7];
        this.m_StepUpBtn = lstGameObj[8];
        this.m_EffectParent = lstGameObj[9];
        this.m_TipLabel = lstLabel[0];
        this.m_TargetNameLeft = lstLabel[1];
        this.m_TargetScoreLeft = lstLabel[2];
        this.m_TargetNameRight = lstLabel[3];
        this.m_TargetScoreRight = lstLabel[4];
        // Label layout: 0–4 are the named labels, 5–7 left normal, 8–11 left legend, 12–14 right
        // normal and 15–18 right legend, so 19 labels are needed.
        for (int i = 0; i < this.m_NormalAttrsLeft.Length; i++)
        {
            this.m_NormalAttrsLeft[i] = lstLabel[5 + i];
        }
        for (int j = 0; j < this.m_LegendAttrsLeft.Length; j++)
        {
            this.m_LegendAttrsLeft[j] = lstLabel[5 + this.m_NormalAttrsLeft.Length + j];
        }
        for (int k = 0; k < this.m_NormalAttrsRight.Length; k++)
        {
            this.m_NormalAttrsRight[k] = lstLabel[5 + this.m_NormalAttrsLeft.Length + this.m_LegendAttrsLeft.Length + k];
        }
        for (int l = 0; l < this.m_LegendAttrsRight.Length; l++)
        {
            this.m_LegendAttrsRight[l] = lstLabel[5 + this.m_NormalAttrsLeft.Length + this.m_LegendAttrsLeft.Length + this.m_NormalAttrsRight.Length + l];
        }
        this.m_QualityBgLeft = lstSprite[0];
        this.m_QualityBgRight = lstSprite[1];
        lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnStepUpBtnClick)));
        lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
    }

    public override void OnEnable()
    {
        // Registration in OnEnable is paired with removal in OnDisable, so the panel only reacts
        // while enabled.
        CEventManager.Instance.RegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanStepUpInit, new Action<SMDBenYuanItemUnit>(this.InitShow));
        CEventManager.Instance.RegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanItemStepUpSuccess, new Action<SMDBenYuanItemUnit>(this.OnStepUpSuccess));
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanStepUpInit, new Action<SMDBenYuanItemUnit>(this.InitShow));
        CEventManager.Instance.UnRegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanItemStepUpSuccess, new Action<SMDBenYuanItemUnit>(this.OnStepUpSuccess));
    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    private void Init()
    {
        // Left attribute labels start hidden, and SetLeftPartInfo turns on only those it fills.
        for (int i = 0; i < this.m_NormalAttrsLeft.Length; i++)
        {
            this.m_NormalAttrsLeft[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < this.m_LegendAttrsLeft.Length; j++)
        {
            this.m_LegendAttrsLeft[j].gameObject.SetActive(false);
        }
        this.m_TipLabel.gameObject.SetActive(false);
        this.m_BottomGo.SetActive(true);
        this.m_InfoGo.SetActive(false);
        this.m_NormalGo.SetActive(false);
        this.m_LegendGo.SetActive(false);
        this.m_AlreadyMaxGo.SetActive(false);
    }

    private void InitShow(SMDBenYuanItemUnit vUnit)
    {
        this.ShowContent(vUnit);
    }

    private void ShowContent(SMDBenYuanItemUnit vUnit)
    {
        this.SetLeftPartInfo(vUnit);
    }

    private void SetLeftPartInfo(SMDBenYuanItemUnit vUnit)
    {
        // A null unit, a missing item row, a component outside 1–7 or a missing level-up row each
        // return early and leave m_Unit and every label unchanged.
        if (vUnit == null)
        {
            return;
        }
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null)
        {
            return;
        }
        if (itemBase.Component < 1 || itemBase.Component >= 8)
        {
            return;
        }
        // The level-up row is picked by component, quality, step and current level of the unit.
        int levelUpId = BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, vUnit.Level);
        FB_BenYuanItemLevelUp levelUp = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(levelUpId);
        if (levelUp == null)
        {
            return;
        }
        this.m_Unit = vUnit;
        this.m_TargetItemLeft.gameObject.name = this.m_Unit.Id.ToString();
        this.m_TargetItemLeft.ChangeItem(this.m_Unit);
        this.m_TargetNameLeft.text = itemBase.Name;
        this.m_TargetScoreLeft.text = BenYuanData.GetCombatPower(this.m_Unit).ToString();
        // 本源基础属性
        for (int i = 0; i < levelUp.AttrIdListLength; i++)
        {
            // Negative ids are skipped, and the label index follows the table index, so the row
            // may list at most three attributes.
            int attrId = levelUp.GetAttrIdList(i);
            if (attrId >= 0)
            {
                this.m_NormalAttrsLeft[i].gameObject.SetActive(true);
                StringBuilder stringBuilder = MyStrBuilder.Get();
                stringBuilder.Append(StrDictionary.GetClientDictionaryString(attrId, new object[0]));
                stringBuilder.Append("+");
                stringBuilder.Append(levelUp.GetAttrValueList(i));
                string attrText = stringBuilder.ToString();
                MyStrBuilder.Recycle(stringBuilder);
                this.m_NormalAttrsLeft[i].text = attrText;
            }
        }
        // 本源传奇属性
        int count = this.m_Unit.AttrAndValue.Count;
        // At most four legend entries are shown, even if the unit holds more.
        if (count > 0)
        {
            for (int j = 0; j < this.m_LegendAttrsLeft.Length; j++)
            {
                if (j < count)
                {
                    // Each packed entry keeps the attribute id in its last two digits, so 1205
                    // gives id 5; the full value is passed on for the value text.
                    int legendAttrId = this.m_Unit.AttrAndValue[j] % 100;
                    if (legendAttrId >= 0)
                    {
                        this.m_LegendAttrsLeft[j].gameObject.SetActive(true);
                        StringBuilder stringBuilder = MyStrBuilder.Get();
                        stringBuilder.Append(StrDictionary.GetClientDictionaryString(legendAttrId, new object[0]));
                        stringBuilder.Append("+");
                        stringBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(this.m_Unit.AttrAndValue[j]));
                        string attrText = stringBuilder.ToString();
                        MyStrBuilder.Recycle(stringBuilder);
                        this.m_LegendAttrsLeft[j].text = attrText;
                        // The color depends on quality, star count and slot position.
                        UIManager.SetLabelColor(this.m_LegendAttrsLeft[j], GameManager.Instance.ColorManager.GetAttrColor(itemBase.Quality, this.m_Unit.StarCount, j));
                    }
                }
            }
        }
        // The material slot is only updated when the row names an item; otherwise m_ItemId and
        // m_CanBtnClick keep their earlier values.
        if (levelUp.ItemId > 0)
        {
            this.m_ItemId = levelUp.ItemId;
            this.m_ItemCountNeed = levelUp.ItemCount;
            int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(this.m_ItemId);
            CItem cItem = new CItem();
            cItem.ItemId = this.m_ItemId;
            this.m_CaiLiaoCtrl.ChangeItem(cItem);
            // Holding 3 of 5 needed shows the inactive button, blocks clicks and writes 3/5 with
            // the shortfall color tag.
            if (itemCountByDataId < this.m_ItemCountNeed)
            {
                this.m_StepUpBtn.transform.Find("Active").gameObject.SetActive(false);
                this.m_StepUpBtn.transform.Find("Inactive").gameObject.SetActive(true);
                this.m_CanBtnClick = false;
                this.m_CaiLiaoCtrl.SetCountLabel(string.Format("[ff0a0a]{0}[-]/{1}", itemCountByDataId, this.m_ItemCountNeed));
            }
            else
            {
                this.m_StepUpBtn.transform.Find("Active").gameObject.SetActive(true);
                this.m_StepUpBtn.transform.Find("Inactive").gameObject.SetActive(false);
                this.m_CanBtnClick = true;
                this.m_CaiLiaoCtrl.SetCountLabel(string.Format("[ffffff]{0}[-]/{1}", itemCountByDataId, this.m_ItemCountNeed));
            }
        }
        // Step 12 or higher counts as the top step: the preview and bottom area are hidden, the
        // max block shown, and no right side is built.
        if (itemBase.Step >= 12)
        {
            this.m_InfoGo.SetActive(false);
            this.m_NormalGo.SetActive(false);
            this.m_LegendGo.SetActive(false);
            this.m_BottomGo.SetActive(false);
            this.m_AlreadyMaxGo.SetActive(true);
        }
        else
        {
            this.m_InfoGo.SetActive(true);
            this.m_NormalGo.SetActive(true);
            this.m_LegendGo.SetActive(true);
            this.SetRightPartInfo(vUnit);
        }
    }

    private void SetRightPartInfo(SMDBenYuanItemUnit vUnit)
    {
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null)
        {
            return;
        }
        if (itemBase.Component < 1 || itemBase.Component >= 8)
        {
            return;
        }
        // The next id keeps the thousands and up of the current id and adds quality plus (step +
        // 1) × 10; id 3042 with quality 2 and step 4 gives 3000 + 2 + 50 = 3052.
        int nextItemId = vUnit.Id / 1000 * 1000 + itemBase.Quality + (itemBase.Step + 1) * 10;
        FB_BenYuanItemBase nextItemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(nextItemId);
        if (nextItemBase == null)
        {
            return;
        }
        // The preview uses the level-0 row of the next step; component 3, quality 2, step 5 gives
        // 3,000,000 + 200,000 + 5,000 = 3,205,000.
        int levelId = nextItemBase.Component * 1000000 + nextItemBase.Quality * 100000 + nextItemBase.Step * 1000;
        FB_BenYuanItemLevelUp nextLevelUp = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(levelId);
        if (nextLevelUp == null)
        {
            return;
        }
        // The preview copies stars, bind state, Guid and legend entries from the current unit but
        // starts at level 0; it is only used for display and combat power and is never stored.
        SMDBenYuanItemUnit item = new SMDBenYuanItemUnit();
        item.Id = nextItemId;
        item.Level = 0;
        item.StarCount = vUnit.StarCount;
        item.IsBind = vUnit.IsBind;
        item.Guid = vUnit.Guid;
        item.AttrAndValue.Clear();
        item.AttrAndValue.AddRange(vUnit.AttrAndValue);
        // Legend values are recomputed before ChangeItem and GetCombatPower so both reflect the
        // next step.
        this.SetRightLegendAttr(ref item);
        this.m_TargetItemRight.gameObject.name = nextItemId.ToString();
        this.m_TargetItemRight.ChangeItem(item);
        this.m_TargetNameRight.text = nextItemBase.Name;
        this.m_TargetScoreRight.text = BenYuanData.GetCombatPower(item).ToString();
        for (int i = 0; i < nextLevelUp.AttrIdListLength; i++)
        {
            if (nextLevelUp.GetAttrIdList(i) >= 0)
            {
                this.m_NormalAttrsRight[i].gameObject.SetActive(true);
                StringBuilder stringBuilder = MyStrBuilder.Get();
                stringBuilder.Append(StrDictionary.GetClientDictionaryString(nextLevelUp.GetAttrIdList(i), new object[0]));
                stringBuilder.Append("+");
                stringBuilder.Append(nextLevelUp.GetAttrValueList(i));
                string attrText = stringBuilder.ToString();
                MyStrBuilder.Recycle(stringBuilder);
                this.m_NormalAttrsRight[i].text = attrText;
            }
        }
        // Same unpacking and four-entry cap as the left side, applied to the recomputed preview
        // entries.
        int count = item.AttrAndValue.Count;
        if (count > 0)
        {
            for (int j = 0; j < this.m_LegendAttrsRight.Length; j++)
            {
                if (j < count)
                {
                    int legendAttrId = item.AttrAndValue[j] % 100;
                    if (legendAttrId >= 0)
                    {
                        this.m_LegendAttrsRight[j].gameObject.SetActive(true);
                        StringBuilder stringBuilder = MyStrBuilder.Get();
                        stringBuilder.Append(StrDictionary.GetClientDictionaryString(legendAttrId, new object[0]));
                        stringBuilder.Append("+");
                        stringBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(item.AttrAndValue[j]));
                        string attrText = stringBuilder.ToString();
                        MyStrBuilder.Recycle(stringBuilder);
                        this.m_LegendAttrsRight[j].text = attrText;
                        UIManager.SetLabelColor(this.m_LegendAttrsRight[j], GameManager.Instance.ColorManager.GetAttrColor(itemBase.Quality, item.StarCount, j));

                    }
                }
            }
        }
    }


    /// <summary>
    /// Each legend entry keeps its attribute id and gets the value for the item's component,
    /// quality and step; if the item row, a component in 1–7, the rate row 20 + component or the
    /// value row is missing, entries stay as copied. Component 3, quality 2, step 5 reads row 10000
    /// + 3000 + 200 + 5 = 13205.
    /// </summary>
    private void SetRightLegendAttr(ref SMDBenYuanItemUnit vItem)
    {
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vItem.Id);
        if (itemBase == null)
        {
            return;
        }
        if (itemBase.Component < 1 || itemBase.Component >= 8)
        {
            return;
        }
        if (FB_EquipAttrRateProvider.Instance.GetDataById(20 + itemBase.Component) == null)
        {
            return;
        }
        FB_EquipAttrValue attrValueTab = FB_EquipAttrValueProvider.Instance.GetDataById(10000 + itemBase.Component * 1000 + itemBase.Quality * 100 + itemBase.Step);
        if (attrValueTab == null)
        {
            return;
        }
        if (vItem.AttrAndValue.Count > 0)
        {
            for (int i = 0; i < vItem.AttrAndValue.Count; i++)
            {
                int nAttrId = vItem.AttrAndValue[i] % 100;
                vItem.AttrAndValue[i] = this.GetEquipAttrAndValue(attrValueTab, nAttrId);
            }
        }
    }

    /// <summary>
    /// Repacks as id + value × 100, so id 5 with value 12 gives 1205; the last matching index wins,
    /// and with no match the result is 0.
    /// </summary>
    private int GetEquipAttrAndValue(FB_EquipAttrValue vInfo, int nAttrId)
    {
        int result = 0;
        for (int i = 0; i < vInfo.AttrIdListLength; i++)
        {
            if (nAttrId == vInfo.GetAttrIdList(i))
            {
                result = nAttrId + vInfo.GetAttrValueList(i) * 100;
            }
        }
        return result;
    }

    private void ConfirmStepUp()
    {
        // Only the Guid of the unit last stored in m_Unit is sent.
        CG_BenYuanItemStepUp cG_BenYuanItemStepUp = new CG_BenYuanItemStepUp();
        cG_BenYuanItemStepUp.Guid = this.m_Unit.Guid;
        NetworkSystem.Instance.SendMessage(cG_BenYuanItemStepUp);
    }

    private void OnStepUpSuccess(SMDBenYuanItemUnit vUnit)
    {
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null)
        {
            return;
        }
        // Below the item's max level the bottom area is hidden and the tip shown; ShowContent then
        // may change the bottom area again.
        if (vUnit.Level < itemBase.MaxLevel)
        {
            this.m_BottomGo.SetActive(false);
            this.m_TipLabel.gameObject.SetActive(true);
        }
        // m_Unit is set even if the guards in SetLeftPartInfo later return early.
        this.m_Unit = vUnit;
        this.ShowContent(vUnit);
        EffectManager.Instance.CreateEffect("UIEffect/BG_ui_benyuan_03", this.m_EffectParent, 0, "UIEffect/BG_ui_benyuan_03", 2000, null, false);
    }

    public void OnStepUpBtnClick()
    {
        // A negative material id or a shortfall recorded by SetLeftPartInfo blocks the request.
        if (this.m_ItemId < 0)
        {
            return;
        }
        if (this.m_CanBtnClick)
        {
            this.ConfirmStepUp();
        }
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(373, true, false, null, new object[0]);
    }

    private BenYuanItemCtrl m_TargetItemLeft;
    private BenYuanItemCtrl m_TargetItemRight;

    private UIItemCtrl m_CaiLiaoCtrl;

    private GameObject m_InfoGo;

    private GameObject m_NormalGo;

    private GameObject m_LegendGo;

    private GameObject m_AlreadyMaxGo;

    private GameObject m_BottomGo;

    private GameObject m_StepUpBtn;

    private GameObject m_EffectParent;

    private UILabel m_TipLabel;

    private UILabel m_TargetNameLeft;

    private UILabel m_TargetScoreLeft;

    private UILabel m_TargetNameRight;

    private UILabel m_TargetScoreRight;

    private UILabel[] m_NormalAttrsLeft;

    private UILabel[] m_LegendAttrsLeft;

    private UILabel[] m_NormalAttrsRight;

    private UILabel[] m_LegendAttrsRight;

    private UISprite m_QualityBgLeft;

    private UISprite m_QualityBgRight;

    /// <summary>
    /// Unit last shown on the left and the one whose Guid is sent.
    /// </summary>
    private SMDBenYuanItemUnit m_Unit;

    /// <summary>
    /// True only when the held material count covers m_ItemCountNeed.
    /// </summary>
    private bool m_CanBtnClick;

    private int m_ItemId;

    private int m_ItemCountNeed;
}
