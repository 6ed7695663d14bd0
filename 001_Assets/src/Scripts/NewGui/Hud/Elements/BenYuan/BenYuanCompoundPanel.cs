/*
 * Drives the compound panel for BenYuan items. Init builds the left list of recipe categories from
 * the supplied types. Clicking an entry stores its recipe id in m_CurId, and InitComposePanel then
 * fills the red requirement slot, the two material slots and the target slot. The compose button
 * derives a request id from m_TargetId and sends it with the owned unit's Guid. When the
 * Event_BenYuanCompoundRefresh event arrives, OnComposeSuccess redraws the panel and replays the
 * effect.
 */
using System.Collections.Generic;

using UnityEngine;

using Shark;

using Games.Item;
using Games.NewSystem;
using Games.GlobeDefine;
using Games.LogicObj;

public class BenYuanCompoundPanel : ComponentBase
{
    /// <summary>
    /// Read from the player data pool on every access, so it always reflects the current player
    /// data.
    /// </summary>
    private BenYuanData BenYuanData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BenYuanData;
        }
    }


    private UITable m_BenYuanComposeList;
    private Transform m_BenYuanComposeListTr;

    private UIScrollView m_ScrollView;

    private BenYuanItemCtrl m_TargetItemCtrl;
    private BenYuanItemCtrl m_RedItemCtrl;

    //个人预设和Button
    private GameObject m_BenYuanComposeItemPrefab;
    private GameObject m_ComposeBtn;

    //特效相关
    private GameObject m_EffectPrefab;
    private Transform m_EffectParent;

    //右边的title
    private UILabel m_TargetName;
    private UILabel m_RedItemCountLabel;
    private UILabel m_RateLabel;

    /// <summary>
    /// Item id shown in the target slot. OnComposeBtnClick derives the request id from this value.
    /// </summary>
    private int m_TargetId;

    /// <summary>
    /// Owned BenYuan entry for the red requirement, whose Guid goes into the request. It is null
    /// when the player holds none, which blocks compounding.
    /// </summary>
    private SMDBenYuanItemUnit m_Unit;

    /// <summary>
    /// Material slots for requirement indices 1 and 2.
    /// </summary>
    private UIItemCtrl[] m_ComposeItemCtrl = new UIItemCtrl[2];

    private GameObject m_Effect;

    private List<FB_ItemCompoundType> m_itemCompoundTypeList = null;

    // 选中按钮
    private GameObject m_LastClickGo = null;
    private UIButton m_LastClickButton = null;
    /// <summary>
    /// -1 means no recipe is selected, and InitComposePanel then shows the empty state.
    /// </summary>
    private int m_CurId = -1;

    // 帮助界面
    // 按规则传顺序0/1/2：红色requireid（本元）、合成材料、合成材料
    private string[] m_HelpParms = new string[3] { string.Empty, string.Empty, string.Empty };

    public override void Awake()
    {
        InitInspector();

        //显示特效
        {
            // Instantiated once and kept hidden; OnComposeSuccess restarts it.
            m_Effect = GameObject.Instantiate(m_EffectPrefab, m_EffectParent) as GameObject;
            m_Effect.SetActive(false);

            // Passing true includes inactive children, so renderers under the hidden effect also
            // get the sorting layer.
            Renderer[] renders = m_Effect.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rend in renders)
            {
                rend.sortingLayerName = "TYPE_STORY";
            }

        }
        OnEnable();

    }
    private void InitInspector()
    {
        // The AttributeList lists are read by fixed position: goList needs at least 10 entries,
        // labelList 3 and btnList 2.
        AttributeList comp = transform.GetComponent<AttributeList>();

        List<GameObject> goList = comp.m_lstGameObj;
        List<UILabel> labelList = comp.m_lstLabel;
        List<UIButton> btnList = comp.m_lstUIButton;

        m_BenYuanComposeList = goList[0].GetComponent<UITable>();
        m_BenYuanComposeListTr = m_BenYuanComposeList.transform;
        m_ScrollView = goList[1].GetComponent<UIScrollView>();
        m_TargetItemCtrl = CheckAndAddComp<BenYuanItemCtrl>(goList[2]);
        m_RedItemCtrl = CheckAndAddComp<BenYuanItemCtrl>(goList[3]);
        m_BenYuanComposeItemPrefab = goList[4];
        m_ComposeBtn = goList[5];
        m_EffectPrefab = goList[6];
        m_EffectParent = goList[7].transform;
        // Material slots come from goList[8] and goList[9].
        for (int i = 0; i < m_ComposeItemCtrl.Length; i++)
            m_ComposeItemCtrl[i] = CheckAndAddComp<UIItemCtrl>(goList[8 + i]);


        m_TargetName = labelList[0];
        m_RedItemCountLabel = labelList[1];
        m_RateLabel = labelList[2];

        // Button 0 is compose and button 1 is help.
        btnList[0].onClick.Add(new EventDelegate(OnComposeBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnHelpBtnClick));
    }

    // 打开界面
    public override void OnEnable()
    {
        // The panel is rebuilt only while nothing is selected, so reopening the panel keeps the
        // last recipe on display.
        if (m_CurId < 0)
        {
            InitComposePanel();
        }

        // Paired with the unregister in OnDisable, so the listener exists only while the panel is
        // enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_BenYuanCompoundRefresh, OnComposeSuccess);
    }

    // 关闭界面
    public override void OnDisable()
    {
        if (m_Effect != null)
        {
            m_Effect.SetActive(false);
        }
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BenYuanCompoundRefresh, OnComposeSuccess);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so destruction also removes the listener and hides the effect.
        OnDisable();
    }

    // =================================================================== 按钮事件
    // 功能类型点击
    public void OnComposeParentBtnClick(GameObject go)
    {
        int id = -1;
        // The object name holds the recipe id, written by InitLeftPanel; a name that is not a
        // number or an unknown id is ignored.
        if (!int.TryParse(go.name, out id))
            return;
        if (FB_ItemCompoundBaseProvider.Instance.GetDataById(id) == null)
            return;

        // 换了个功能释放之前的按钮为可使用
        if (m_LastClickButton != null)
            m_LastClickButton.isEnabled = true;
        // 禁用掉当前按下的按钮并记录
        UIButton button = go.GetComponent<UIButton>();
        // The previous button was re-enabled just above, so at most one entry is disabled and that
        // entry marks the current selection.
        if (button != null)
        {
            button.isEnabled = false;
            m_LastClickButton = button;
        }

        m_CurId = id;
        InitComposePanel();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    // 合成材料点击
    public void OnComposeItemBtnClick(GameObject go)
    {
        // Same flow as OnComposeParentBtnClick, for entries built by ResetComposeItem. Both
        // handlers share m_LastClickButton, so selecting either kind releases the other.
        int id = -1;
        if (!int.TryParse(go.name, out id))
            return;
        if (FB_ItemCompoundBaseProvider.Instance.GetDataById(id) == null)
            return;

        // 换了个功能释放之前的按钮为可使用
        if (m_LastClickButton != null)
            m_LastClickButton.isEnabled = true;
        // 禁用掉当前按下的按钮并记录
        UIButton button = go.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = false;
            m_LastClickButton = button;
        }

        m_CurId = id;
        InitComposePanel();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    // 合成按钮点击
    public void OnComposeBtnClick()
    {
        if (m_CurId < 0)
            return;

        // m_Unit is null when the red requirement count was zero, so the player gets tip 25114
        // instead of a request.
        if (m_Unit == null)
        {
            MessageTipManager.ShowTips(25114);
            return;
        }

        int tid = m_TargetId;
        // 如果是本愿，就要处理下数据使其成为Color级物品，根据规则目标ID为requireid + colorid（第四位）
        {
            // Keeps the thousands and above and the last digit, and forces the hundreds to 0 and
            // the tens to 1. Example: 12346 gives 12000 + 10 + 6 = 12016.
            int requireId = m_TargetId / 1000 * 1000 + 10 + m_TargetId % 10;
            // Nothing is sent when this check refuses.
            if (!BenYuanData.CanCompoundBenYuan(requireId, true))
                return;
            tid = requireId;
        }

        // The panel does not refresh here; the redraw comes from the refresh event handled by
        // OnComposeSuccess.
        CG_BenYuanCompound request = new CG_BenYuanCompound();
        request.Guid = m_Unit.Guid;
        request.TargetId = tid;
        NetworkSystem.Instance.SendMessage(request);
    }

    // 帮助按钮点击
    public void OnHelpBtnClick()
    {
        // m_HelpParms is filled only by InitComposePanel, so help stays closed until a recipe is
        // selected.
        if (m_CurId < 0)
        {
            return;
        }
        
        string title = StrDictionary.GetClientDictionaryString(1554);

        // 单独处理界面的描述
        string final = StrDictionary.GetClientDictionaryString(25111, m_HelpParms[1], m_HelpParms[2], m_HelpParms[0]);
        HelpTipsUI.OpenWaitBox(final, title, NGUIText.Alignment.Left, 0);
    }

    // =================================================================== 自定义函数
    // 合成功能输入
    public void Init(List<FB_ItemCompoundType> data)
    {
        // Null input is ignored and the previous list is kept.
        if (data == null)
            return;

        m_itemCompoundTypeList = data;

        // 更新侧边栏
        InitLeftPanel();

        // 检测一键跳转
        CheckSelectItem();
    }

    // 初始化左边大类
    private void InitLeftPanel()
    {
        // Existing children are reused by index and new ones are instantiated when the list grows.
        // Each child is named after the first compound id of its type, which the click handlers
        // parse back.
        for (int i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType data = m_itemCompoundTypeList[i];
            GameObject go = null;
            // 有就用之前的，没有创建
            if (i < m_BenYuanComposeListTr.childCount)
            {
                go = m_BenYuanComposeListTr.GetChild(i).gameObject;
            }
            else
            {
                go = GameObject.Instantiate(m_BenYuanComposeItemPrefab, m_BenYuanComposeListTr);
            }
            ResetComposeParent(go.transform, data);
            go.name = data.GetCompoundIDList(0).ToString();
        }
        // Repositioning happens after all children are configured, and then the scroll view is
        // reset to its start.
        m_BenYuanComposeList.Reposition();

        m_ScrollView.ResetPosition();
    }

    // 检测一键跳转状态
    private void CheckSelectItem()
    {
        // 检测一键跳转
        if (BenYuanData.CurrentItemId != -1)
        {
            // A pending jump id is matched against requirement index 1 of each listed recipe, and
            // the first match is clicked as if by the player.
            int childCount = m_BenYuanComposeListTr.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject goParent = m_BenYuanComposeListTr.GetChild(i).gameObject;

                int type = -1;
                if (int.TryParse(goParent.gameObject.name, out type))
                {
                    FB_ItemCompoundBase data = FB_ItemCompoundBaseProvider.Instance.GetDataById(type);
                    if (data != null)
                    {
                        int first = data.GetRequireIDList(1);
                        if (BenYuanData.CurrentItemId == first)
                        {
                            OnComposeParentBtnClick(goParent);
                            break;
                        }
                    }
                }
            }
            // Cleared whether or not a match was found, so a jump request is used once.
            BenYuanData.CurrentItemId = -1;
        }
    }

    // 初始化左边大类
    private void ResetComposeParent(Transform trans, FB_ItemCompoundType data)
    {
        if (data == null)
            return;
        {
            Transform nameTrans = trans.Find("Name");
            if (nameTrans != null)
            {
                UIManager.SetLabel(nameTrans.GetComponent<UILabel>(), data.Name);
            }
        }
        {
            UIButton btn = trans.GetComponent<UIButton>();
            if (btn != null)
            {
                // The NGUI onClick list is cleared so that only the UIEventListener handler fires,
                // and it receives the clicked GameObject.
                btn.onClick.Clear();
                UIEventListener.Get(btn.gameObject).onClick = OnComposeParentBtnClick;
            }
        }
    }

    // 初始化右边的子集
    private void ResetComposeItem(Transform list, FB_ItemCompoundBase data, bool bNew)
    {
        if (data == null)
            return;

        // 模版头部需要保留，克隆

        GameObject go = null;
        // Child 0 is the template. With bNew the template itself is filled; otherwise a clone is
        // appended, so the first entry must use true and later entries false.
        if (bNew)
            go = list.GetChild(0).gameObject;
        else
            go = GameObject.Instantiate(list.GetChild(0).gameObject, list) as GameObject;
        go.name = data.ID.ToString();
        {
            Transform nameTrans = go.transform.Find("Name");
            if (nameTrans != null)
            {
                UIManager.SetLabel(nameTrans.GetComponent<UILabel>(), data.Name);
            }
        }
        {
            UIButton btn = go.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                UIEventListener.Get(btn.gameObject).onClick = OnComposeItemBtnClick;
            }
        }
    }

    // 点击时遍历所有元素进行操作
    private int SetAllParentChildFalse(GameObject go)
    {
        // Collapses every category. It also returns 0 when go is not found, which looks the same
        // as a match at the first child.
        int findIndex = 0;
        for (int i = 0; i < m_BenYuanComposeListTr.childCount; i++)
        {
            Transform trans = m_BenYuanComposeListTr.GetChild(i);
            if (trans != null)
            {
                // 设置父类都是false
                SetComposeParentActive(trans, false);

                // 设置当前为选中状态
                if (trans.gameObject == go)
                    findIndex = i;
            }
        }
        return findIndex;
    }

    // 依次设置ChlidList、HeightLight
    private void SetComposeParentActive(Transform trans, bool bActive)
    {
        // The grid is repositioned only when the list is shown; the highlight follows the same
        // flag.
        Transform childTrans = trans.Find("ChildList");
        if (childTrans != null)
        {
            childTrans.gameObject.SetActive(bActive);
            if (bActive)
            {
                UIGrid grid = childTrans.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
            }

        }
        childTrans = trans.Find("HeightLight");
        if (childTrans != null)
        {
            childTrans.gameObject.SetActive(bActive);
        }
    }

    // 设置物品选中状态
    private void SetItemCtrlActive(Transform trans, bool bActive)
    {
        // The Active and Lock children are always set to opposite states.
        Transform childTrans = trans.Find("Active");
        if (childTrans != null)
        {
            childTrans.gameObject.SetActive(bActive);
        }

        childTrans = trans.Find("Lock");
        if (childTrans != null)
        {
            childTrans.gameObject.SetActive(!bActive);
        }
    }

    // 初始化合成面板
    private void InitComposePanel()
    {
        // Empty state: the target is hidden, all slots show Lock, the rate label shows text
        // 1663011, and the compose button is hidden.
        if (m_CurId < 0)
        {
            m_TargetItemCtrl.gameObject.SetActive(false);
            SetItemCtrlActive(m_RedItemCtrl.transform.parent, false);
            for (int i = 0; i < m_ComposeItemCtrl.Length; i++)
            {
                SetItemCtrlActive(m_ComposeItemCtrl[i].transform.parent, false);
            }
            UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(1663011));
            m_ComposeBtn.gameObject.SetActive(false);
            return;
        }

        m_TargetItemCtrl.gameObject.SetActive(true);
        SetItemCtrlActive(m_RedItemCtrl.transform.parent, true);
        for (int i = 0; i < m_ComposeItemCtrl.Length; i++)
        {
            SetItemCtrlActive(m_ComposeItemCtrl[i].transform.parent, true);
        }
        m_ComposeBtn.gameObject.SetActive(true);

        FB_ItemCompoundBase dataBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_CurId);
        if (dataBase == null)
            return;

        // 所需材料
        int length = dataBase.GetRequireIDList(0);
        if (dataBase.RequireIDListLength > 0)
        {
            // At most three requirement entries are read, and negative ids are skipped.
            for (int i = 0; i < dataBase.RequireIDListLength; i++)
            {
                if (i >= 3)
                    break;
                int itemId = dataBase.GetRequireIDList(i);
                if (itemId < 0)
                    continue;

                // 红色
                if (i == 0)
                {
                    m_RedItemCtrl.gameObject.name = itemId.ToString();

                    // 红色本元只会被合成不会被消耗
                    int require = BenYuanData.GetBenYuanItemCountById(itemId);

                    // 有红色的也只显示当前本元的
                    if (require == 0)
                    {
                        // NGUI colour tags make a zero count red; for example, needing 1 shows
                        // "[ff0000]0[-]/1".
                        string numDes = string.Format("[ff0000]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_RedItemCountLabel.text = numDes;

                        // Clearing m_Unit here is what makes OnComposeBtnClick refuse.
                        m_Unit = null;

                        m_TargetId = m_CurId;
                        m_RedItemCtrl.ChangeItem(itemId);
                        m_RedItemCtrl.SetButtonNoneBtnOnClick();

                        // The lookup uses the recipe id. Returning here also skips the material
                        // slots, because they come later in the loop.
                        FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_CurId);
                        if (baseData == null)
                            return;
                        m_HelpParms[0] = baseData.Name;

                        if (dataBase.CompoundID > 0)
                        {
                            m_TargetItemCtrl.ChangeItem(dataBase.CompoundID);
                            m_TargetItemCtrl.SetButtonNoneBtnOnClick();

                            // 设置上方名字显示
                            UIManager.SetLabel(m_TargetName, dataBase.Name);
                        }
                    }
                    else if (require > 0)
                    {
                        string numDes = string.Format("[ffffff]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_RedItemCountLabel.text = numDes;

                        // With a positive count, the owned unit is shown and later sent in the
                        // request.
                        m_Unit = BenYuanData.GetBenYuanCompoundItem(itemId);
                        m_RedItemCtrl.ChangeItem(m_Unit);
                        m_RedItemCtrl.SetButtonNoneBtnOnClick();

                        FB_BenYuanItemBase baseData1 = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Unit.Id);
                        if (baseData1 == null)
                            return;
                        m_HelpParms[0] = baseData1.Name;

                        if (dataBase.CompoundID > 0)
                        {
                            // Takes the unit's id and replaces its last digit with the last digit
                            // of CompoundID. Example: 12345 and 20016 give 12340 + 6 = 12346.
                            int targetId = m_Unit.Id / 10 * 10 + dataBase.CompoundID % 10;

                            FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(targetId);
                            // If no item has this id, the method returns before m_TargetId is set,
                            // so the previous target stays.
                            if (baseData == null)
                                return;

                            m_TargetId = targetId;
                            m_TargetItemCtrl.ChangeItem(targetId);
                            m_TargetItemCtrl.SetButtonNoneBtnOnClick();

                            // 设置上方名字显示
                            UIManager.SetLabel(m_TargetName, StrDictionary.GetClientDictionaryString(1663012) + baseData.Name);
                        }
                    }

                }
                else if (i == 1)
                {
                    m_ComposeItemCtrl[0].gameObject.name = itemId.ToString();

                    // This CItem exists only for display; its count is the required amount, not
                    // the owned one.
                    CItem data = new CItem();
                    data.ItemId = itemId;
                    data.ItemCount = dataBase.GetRequireNumList(i);
                    m_ComposeItemCtrl[0].ChangeItem(data);
                    m_HelpParms[1] = data.GetName();

                    // 有红色的也只显示当前本元的
                    int require = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
                    if (require == 0)
                    {
                        string numDes = string.Format("[ff0000]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_ComposeItemCtrl[0].SetCountLabel(numDes);

                    }
                    else if (require > 0)
                    {
                        string numDes = string.Format("[ffffff]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_ComposeItemCtrl[0].SetCountLabel(numDes);
                    }
                }
                else if (i == 2)
                {
                    m_ComposeItemCtrl[1].gameObject.name = itemId.ToString();

                    CItem data = new CItem();
                    data.ItemId = itemId;
                    data.ItemCount = dataBase.GetRequireNumList(i);
                    m_ComposeItemCtrl[1].ChangeItem(data);
                    m_HelpParms[2] = data.GetName();

                    // 有红色的也只显示当前本元的
                    int require = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
                    if (require == 0)
                    {
                        string numDes = string.Format("[ff0000]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_ComposeItemCtrl[1].SetCountLabel(numDes);

                    }
                    else if (require > 0)
                    {
                        string numDes = string.Format("[ffffff]{0}[-]/{1}", require, dataBase.GetRequireNumList(i));
                        m_ComposeItemCtrl[1].SetCountLabel(numDes);
                    }
                }
            }
        }

    }

    // 合成成功刷新
    private void OnComposeSuccess()
    {
        // Redraws the panel with the new counts. Turning the effect off and then on replays it
        // even if it was already active.
        InitComposePanel();

        m_Effect.SetActive(false);
        m_Effect.SetActive(true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032, 1);
    }
}
