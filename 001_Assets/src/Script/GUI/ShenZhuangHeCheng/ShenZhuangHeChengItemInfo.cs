/*
 * Shows one ingredient slot of a compound panel in one of three states: an empty placeholder, a
 * lock, or a held item. The slot reads all target and recipe data from its parent panel. It
 * reports changes back by asking the panel to recompute the success rate and to resync the
 * placeholder pulse animations. The empty state draws a preview of the compound result inside the
 * same item control, so the item control stays visible even when no real item is held. Tier labels
 * are written one frame late through coroutines.
 */
using Shark;
using System.Collections;
using UnityEngine;

public class ShenZhuangHeChengItemInfo : ComponentBase
{
    /// <summary>
    /// Fallback display mask passed to ChangeItem; Awake replaces it with the value computed from
    /// item show type 1604.
    /// </summary>
    private int equipItemBitNum = 1048575;

    public UIItemCtrl m_itemCtrl;

    public GameObject m_emptyItem;

    public GameObject m_lockObj;

    public GameObject m_takeOffBtn;

    /// <summary>
    /// Written only by SetSate; SyncBreathing reads it through GetState.
    /// </summary>
    private EState m_state;

    public Games.Item.CItem m_CItem;

    public RoleShenZhuangHeChengPanel m_parentPanel;

    public enum EState
    {
        Empty,
        Lock,
        Item
    }

    public override void Awake()
    {
        InitInspect();
        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList(1604);
    }

    /// <summary>
    /// A null m_emptyItem marks that bindings have not been made yet. Both Awake and SetSate call
    /// this, so SetSate works even if it runs before Awake. The attribute list must hold, in order:
    /// item control, parent panel, empty object, lock object and take-off button.
    /// </summary>
    private void InitInspect()
    {
        if (m_emptyItem == null)
        {
            AttributeList attrList = GetAttrList();
            m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
            m_parentPanel = ComponentFactory.Inst.GetComponent<RoleShenZhuangHeChengPanel>(attrList.m_lstGameObj[1]);
            m_emptyItem = attrList.m_lstGameObj[2];
            m_lockObj = attrList.m_lstGameObj[3];
            m_takeOffBtn = attrList.m_lstGameObj[4];
            UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
        }
    }

    /// <summary>
    /// SetSate(Empty) calls SetDefalutShowIcon, which turns the item control back on as a preview.
    /// It also clears m_CItem through the default null argument, so UpdateRate afterwards no longer
    /// sees this slot's item.
    /// </summary>
    public void TakeOffBtnOnClick(GameObject go)
    {
        //去掉装备
        m_itemCtrl.gameObject.SetActive(false);
        m_emptyItem.SetActive(true);

        SetSate(EState.Empty);
        //降低神装合成概率
        m_parentPanel.UpdateRate();

        //同步呼吸
        m_parentPanel.SyncAllBreathing();
    }

    /// <summary>
    /// The switch only decides which overlays are visible. m_CItem is overwritten with vCItem on
    /// every call, so a Lock or Empty call with no item drops the held item. Any non-null vCItem is
    /// drawn, given a take-off button and counted into the rate, whatever the state.
    /// </summary>
    public void SetSate(EState eState, Games.Item.CItem vCItem = null)
    {
        InitInspect();
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                m_emptyItem.SetActive(true);
                m_lockObj.SetActive(false);
                m_takeOffBtn.SetActive(false);
                SetDefalutShowIcon();
                break;
            case EState.Lock:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(true);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                break;
            case EState.Item:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(true);
                break;
        }

        m_CItem = vCItem;
        if (vCItem != null)
        {
            // Removes any click handler left on the item object before the item is shown, so a
            // held item does not keep the placeholder's click behaviour.
            UIEventListener.Get(m_itemCtrl.gameObject).onClick = null;
            m_itemCtrl.ChangeItem(vCItem, equipItemBitNum);
            m_itemCtrl.SetNoneBtnOnClick();
            m_itemCtrl.SetShowGetWay(false);
            m_takeOffBtn.SetActive(true);
            //增加神装合成概率
            m_parentPanel.UpdateRate();
        }
    }

    /// <summary>
    /// 设置选中物品界面
    /// </summary>
    private void SetDefalutShowIcon()
    {
        // Builds the preview in stages. First come the generic star and label visibility. Then, if
        // the panel has a compound target, the icon is chosen from the equip attribute data. Last,
        // the step-up mode may replace the icon and tier.
        var targetData = m_parentPanel.GetEquipCompoundType();
        m_itemCtrl.gameObject.SetActive(true);
        //设置星级
        m_itemCtrl.SetStartIcon("star");

        //隐藏数量栏
        m_itemCtrl.m_ItemCount.gameObject.SetActive(false);
        //隐藏战力栏
        m_itemCtrl.m_Combat.gameObject.SetActive(false);
        //隐藏绑定状态
        m_itemCtrl.m_Bind.gameObject.SetActive(false);
        //显示阶数
        m_itemCtrl.m_JieShu.gameObject.SetActive(true);
        m_itemCtrl.m_Mask.SetActive(true);
        m_itemCtrl.InitItemTitle();

        if (targetData != null)
        {
            //设置神装信息
            ShowData showData = SetShowItem(targetData);

            m_itemCtrl.SetStartLevel(showData.Star);
            UIManager.SetItemIcon(m_itemCtrl.m_Mask.GetComponent<UISprite>(), "common_mask", 1);
            //如果星数为3且品质为5时显示神装标题
            UIManager.SetAtlas(m_itemCtrl.m_ItemIcon, UIManager.mItemIconAtlas[1]);
            // The title child is shown only when the ShowData values read back are Star 3 and
            // Quality 5.
            if (showData.Star == 3 && showData.Quality == 5)
            {
                if (m_itemCtrl.transform.Find("ItemTitle") != null)
                {
                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(true);
                }
            }
            else
            {
                if (m_itemCtrl.transform.Find("ItemTitle") != null)
                {
                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(false);
                }
            }

            if (m_itemCtrl.transform.Find("QualityEffect") != null)
            {
                m_itemCtrl.transform.Find("QualityEffect").gameObject.SetActive(false);
            }

            //判断属于什么属性
            FB_EquipAttr m_equipAttrData = m_parentPanel.GetEquipAttr();

            if (m_equipAttrData != null)
            {
                // Component 3 or 0 without an RMB attribute gets the generic weapon sprite and the
                // panel's tier. Components 8, 9, 2, or any RMB attribute of 0 or more, use the
                // recipe's required item at index 1. Everything else gets the generic armour
                // sprite.
                if ((m_equipAttrData.Component == 3 || m_equipAttrData.Component == 0) && m_equipAttrData.RMBAttribute == -1)
                {
                    // 武器
                    UIManager.SetSprite(m_itemCtrl.m_ItemIcon, "common_wuqi");
                    UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(showData.Quality, CommonItemType.Square_Big));
                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, m_parentPanel.GetPinJie()));
                }
                else if (m_equipAttrData.Component == 8 || m_equipAttrData.Component == 9 || m_equipAttrData.Component == 2 || m_equipAttrData.RMBAttribute > -1)
                {
                    FB_ItemCompoundBase m_itemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_equipAttrData.Id);
                    if (m_itemCompoundBase != null)
                    {
                        FB_CommonItem m_ShenZhuangItem = FB_CommonItemProvider.Instance.GetDataById(m_itemCompoundBase.GetRequireIDList(1));
                        if (m_ShenZhuangItem != null)
                        {
                            // The table's atlas value is shifted down by one before it is used as
                            // the SetItemIcon atlas index.
                            int atlas = m_ShenZhuangItem.IconAtlasName - 1;
                            UIManager.SetItemIcon(m_itemCtrl.m_ItemIcon, m_ShenZhuangItem.Icon, atlas);
                            UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(m_ShenZhuangItem.Quality, CommonItemType.Square_Big));
                            FB_EquipAttr tCEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_ShenZhuangItem.Id);

                            if (tCEquipAttr != null)
                            {
                                m_itemCtrl.SetStartLevel(tCEquipAttr.StarCount);
                                if (m_equipAttrData.RMBAttribute > -1)
                                {
                                    m_itemCtrl.SetStartIcon("star_01");
                                    // The three-argument overload is used here, so the tier can
                                    // turn red when the player cannot wear the required item.
                                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, tCEquipAttr.JieLvl, m_itemCompoundBase.GetRequireIDList(1)));
                                }
                                else
                                {
                                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, tCEquipAttr.JieLvl));
                                }
                                if (m_itemCtrl.transform.Find("ItemTitle") != null)
                                {
                                    m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    UIManager.SetSprite(m_itemCtrl.m_ItemIcon, "common_fangjv");
                    UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(showData.Quality, CommonItemType.Square_Big));
                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, m_parentPanel.GetPinJie()));
                }
            }
            // The button's own handlers are cleared so that only the handler installed by the
            // panel fires.
            m_itemCtrl.gameObject.GetComponent<UIButton>().onClick.Clear();
            m_parentPanel.SetBtnClick(m_itemCtrl.gameObject);
        }

        // Runs even when there is no compound target. In step-up mode it overrides any icon, star
        // level and tier set above.
        if (m_parentPanel.GetEquipType() == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
        {
            var tData = m_parentPanel.GetTargetCommonItem();
            if (tData != null)
            {
                int atlas = tData.IconAtlasName - 1;
                UIManager.SetItemIcon(m_itemCtrl.m_ItemIcon, tData.Icon, atlas);
                UIManager.SetSprite(m_itemCtrl.m_QualityIcon, UIItemCtrl.GetItemQualityContent(tData.Quality, CommonItemType.Square_Big));
                FB_EquipAttr tCEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(tData.Id);
                if (tCEquipAttr != null)
                {
                    m_itemCtrl.SetStartLevel(tCEquipAttr.StarCount);
                    // Shows the tier just below the target's. For example, a target with JieLvl 5
                    // displays 4階.
                    AddAndProcessCoroutine(DelaySetJieShuStr(m_itemCtrl.m_JieShu, tCEquipAttr.JieLvl-1));
                    if (m_itemCtrl.transform.Find("ItemTitle") != null)
                    {
                        m_itemCtrl.transform.Find("ItemTitle").GetChild(0).gameObject.SetActive(false);
                    }
                }
            }
            m_itemCtrl.gameObject.GetComponent<UIButton>().onClick.Clear();
            m_parentPanel.SetBtnClick(m_itemCtrl.gameObject);
        }
    }

    /// <summary>
    /// 延迟一帧执行（解决界阶品阶装备名字错乱显示bug，先隐藏再显示）
    /// </summary>
    IEnumerator DelaySetJieShuStr(UILabel label, int jieShu)
    {
        // If the target item control's tier label starts with a colour tag, that tag is reused.
        // For example, "[FF5D6B]3階[-]" gives "[FF5D6B]" and the label becomes "[FF5D6B]4階[-]" for
        // jieShu 4. Otherwise the default brown is used.
        yield return new WaitForEndOfFrame();
        if (string.IsNullOrEmpty(SetJieShuStr()))
            label.text = $"[5C4029]{jieShu}階[-]";
        else 
            label.text = $"{SetJieShuStr()}{jieShu}階[-]";
    }
    /// <summary>
    /// 延迟一帧执行（解决界阶品阶装备名字错乱显示bug，先隐藏再显示）带装备ID的方法用于兑换神装之前的显示。
    /// </summary>
    IEnumerator DelaySetJieShuStr(UILabel label, int jieShu, int vEquipId)
    {
        yield return new WaitForEndOfFrame();
        // Default text first, so the label is filled even if the lookup below fails.
        label.text = $"[5C4029]{jieShu}階[-]";

        var tData = FB_EquipAttrProvider.Instance.GetDataById(vEquipId);
        if (tData == null)
        {
            yield break;
        }

        // A throwaway item is built only so its requirement accessors can be read for vEquipId.
        Games.Item.CItem tCItem = new Games.Item.CItem();
        tCItem.ItemId = tData.Id;
        // Dividing by 10 compares class groups. For example, job 23 and requirement 21 both give
        // 2, which counts as a match; the job and level checks then decide the colour.
        var tClass = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10;
        var tEquipClass = tCItem.GetMenPaiRequire() / 10;

        if (tEquipClass == tClass && tCItem.GetMenPaiRequire() > 0)
        {
            //是当前角色的装备，则需要判断等级是否符合穿戴条件
            if ((GameManager.gameManager.PlayerDataPool.ChangeJobId < tCItem.GetCommonItemTab.MenPaiRequire) ||
                (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel < tCItem.GetMinAdvRequire() || (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel > tCItem.GetMaxAdvRequire())
            {
                // Red when the job id is below the requirement or the big level lies outside the
                // item's min–max range. Note that this branch and the ones after it show the
                // item's own JieLvl rather than the jieShu argument.
                label.text = $"[FF5D6B]{tCItem.GetEquipAttrTab.JieLvl}階[-]";
            }
            else
            {
                label.text = $"[5C4029]{tCItem.GetEquipAttrTab.JieLvl}階[-]";
            }
        }
        else
        {
            //不是当前角色的装备，直接显示为默认颜色
            label.text = $"[5C4029]{tCItem.GetEquipAttrTab.JieLvl}階[-]";
        }
    }

    /// <summary>
    /// Returns the first bracketed segment of the target item control's tier text, or an empty
    /// string when there is no target or no valid bracket pair.
    /// </summary>
    private string SetJieShuStr()
    {
        UIItemCtrl tSetItemCtrl = m_parentPanel.GetTargetItemCtrl();
        string tStr = "";

        if (tSetItemCtrl != null)
        {
            string tLevelStr = tSetItemCtrl.m_JieShu.text;

            if (tSetItemCtrl.m_JieShu == null)
            {
                return "";
            }

            if (!string.IsNullOrEmpty(tLevelStr))
            {
                int tLeftIndex = -1;
                int tRightIndex = -1;

                for (int i = 0; i < tLevelStr.Length; i++)
                {
                    if (tLevelStr[i] == '[')
                    {
                        tLeftIndex = i;
                        break;
                    }
                }

                for (int i = 0; i < tLevelStr.Length; i++)
                {
                    if (tLevelStr[i] == ']')
                    {
                        tRightIndex = i;
                        break;
                    }
                }

                // Both brackets must exist and be in order. For "[5C4029]3階[-]" the indexes are 0
                // and 7, giving "[5C4029]". For "]x[" the result is an empty string.
                if (tLeftIndex != -1 && tRightIndex != -1 && tRightIndex > tLeftIndex)
                {
                    tStr = tLevelStr.Substring(tLeftIndex, tRightIndex - tLeftIndex + 1);
                }
            }
        }

        return tStr;
    }

    /// <summary>
    /// 设置显示装备
    /// </summary>
    /// <param name="m_equipCompoundType"></param>
    public ShowData SetShowItem(FB_EquipCompoundTypeShenZhuang m_equipCompoundType)
    {
        if (m_equipCompoundType == null)
        {
            return null;
        }

        ShowData m_showData = new ShowData();

        if (m_equipCompoundType.Quality == 5)
        {
            m_showData.SetData(5, m_equipCompoundType.StarNum - 1);
        }
        else if (m_equipCompoundType.Quality == 6)
        {
            m_showData.SetData(5, 5);
        }

        return m_showData;
    }

    public EState GetState()
    {
        return m_state;
    }

    /// <summary>
    /// Only empty slots pulse. Resetting before playing restarts the alpha tween from its first
    /// frame, so slots restarted together run in step. The empty object needs a child named
    /// "Sprite" that carries a TweenAlpha.
    /// </summary>
    public void SyncBreathing()
    {
        if (GetState() == EState.Empty)
        {
            TweenAlpha tAlpha = m_emptyItem.transform.Find("Sprite").GetComponent<TweenAlpha>();
            tAlpha.ResetToBeginning();
            tAlpha.PlayForward();
        }
    }
}
