/*
 * Shows the unlock details of one suit part: the paying item as the title and as a clickable link,
 * and how many of the suit's parts are above level 0. It also lists the names of all parts in the
 * suit, tinted green for those above level 0, and up to four attributes. Awake builds nothing.
 * Content arrives with Event_MaiDianStarSoulShowPartUnlockInfo, whose handler binds the labels and
 * fills them. A click on the link opens an item tip, and a click or tap off the background closes
 * this tip from Update.
 */
using System.Text;
using Shark;
using UnityEngine;
using UnityEngine.Assertions;

public class MaiDianStarSoulComponentTip : ComponentBase
{
    private UIGrid m_grid;
    private UILabel m_title;
    private UILabel m_progressTitle;
    /// <summary>
    /// Holds four slots, so the part row shown must list at most four attributes.
    /// </summary>
    private UILabel[] m_attrNameArray = new UILabel[4];
    private UILabel[] m_attrValueArray = new UILabel[4];
    private UILabel m_unlockDesc;

    /// <summary>
    /// Label order: title, progress, four attribute names, four attribute values, unlock
    /// description.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;
        m_grid = lstGameObj[0].GetComponent<UIGrid>();
        var lstLabel = attrList.m_lstLabel;
        m_title = lstLabel[0];
        m_progressTitle = lstLabel[1];
        m_attrNameArray[0] = lstLabel[2];
        m_attrNameArray[1] = lstLabel[3];
        m_attrNameArray[2] = lstLabel[4];
        m_attrNameArray[3] = lstLabel[5];
        m_attrValueArray[0] = lstLabel[6];
        m_attrValueArray[1] = lstLabel[7];
        m_attrValueArray[2] = lstLabel[8];
        m_attrValueArray[3] = lstLabel[9];
        m_unlockDesc = lstLabel[10];
    }

    /// <summary>
    /// InitInspector is not called here; InitPanel calls it each time the event arrives, before any
    /// label is used.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, SMDMaiDianSuit>(EEventType.Event_MaiDianStarSoulShowPartUnlockInfo, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, SMDMaiDianSuit>(EEventType.Event_MaiDianStarSoulShowPartUnlockInfo, InitPanel);
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitPanel(int id, SMDMaiDianSuit suitData)
    {
        InitInspector();
        // id is a part row, and its pay item comes from the row at id - 1, the same offset the
        // data class uses for item-list entries. If that row or its item is missing, the title,
        // link, progress and part names keep their old text, but the attributes below still
        // update.
        FB_MaiDianPart tab1 = FB_MaiDianPartProvider.Instance.GetDataById(id - 1);
        if(tab1 != null)
        {
            FB_CommonItem commonItemTab = FB_CommonItemProvider.Instance.GetDataById(tab1.PayItemID);
            if(commonItemTab != null)
            {
                m_title.text = commonItemTab.Name;
                m_unlockDesc.text = GetItemShowUrl(tab1.PayItemID, tab1.PayItem);
                // Assigning replaces any earlier click handler on the label instead of adding a
                // second one.
                UIEventListener.Get(m_unlockDesc.gameObject).onClick = ItemUrlOnClick;
                int curPartCount = 0;
                for (int i = 0; i < suitData.Parts.Count; ++i)
                {
                    if(suitData.Parts[i].Level > 0)
                    {
                        curPartCount++;
                    }
                }
                // Progress counts parts above level 0; parts at levels [2, 0, 1] give 2.
                m_progressTitle.text = StrDictionary.GetClientDictionaryString(43001018, curPartCount);
                
                FB_MaiDianSuit tab2 = FB_MaiDianSuitProvider.Instance.GetDataById(suitData.Id);
                if (tab2 != null)
                {
                    // Grid child i matches item-list slot i, so the grid needs at least
                    // ItemListLength children. A positive entry shows its child, and zero or a
                    // negative entry hides it.
                    for (int i = 0; i < tab2.ItemListLength; ++i)
                    {
                        var value = tab2.GetItemList(i);
                        var childTran = m_grid.transform.GetChild(i);
                        if (childTran != null)
                        {
                            if(value > 0)
                            {
                                childTran.gameObject.SetActive(true);
                                FB_MaiDianPart itemTab = FB_MaiDianPartProvider.Instance.GetDataById(value);
                                if (itemTab != null)
                                {
                                    string colorText = "";
                                    // The name is tinted green only when the suit has a part with
                                    // this exact ID above level 0; otherwise it keeps the label's
                                    // default color.
                                    for (int j = 0; j < suitData.Parts.Count; ++j)
                                    {
                                        if (suitData.Parts[j].Id == itemTab.ID && suitData.Parts[j].Level > 0)
                                        {
                                            colorText = "[5FFFB9]";
                                            break;
                                        }
                                    }
                                    // The displayed name is the pay item of row value - 1, derived
                                    // the same way as the title.
                                    FB_MaiDianPart preTab = FB_MaiDianPartProvider.Instance.GetDataById(itemTab.ID - 1);
                                    if (preTab != null)
                                    {
                                        FB_CommonItem itemCommonTab = FB_CommonItemProvider.Instance.GetDataById(preTab.PayItemID);
                                        if(itemCommonTab != null)
                                        childTran.GetComponent<UILabel>().text = colorText + itemCommonTab.Name;
                                    }                               
                                }
                            }
                            else
                            {
                                childTran.gameObject.SetActive(false);
                            }
                        }                    
                    }
                }
            }
        }
        FB_MaiDianPart tab = FB_MaiDianPartProvider.Instance.GetDataById(id);
        if (tab != null)
        {
            // A negative attribute ID hides only the name label; the value label keeps its earlier
            // text and visibility.
            for (int i = 0; i < tab.AttributeIDListLength; ++i)
            {
                if (tab.GetAttributeIDList(i) < 0)
                {
                    m_attrNameArray[i].gameObject.SetActive(false);
                }
                else
                {
                    m_attrNameArray[i].gameObject.SetActive(true);
                    m_attrNameArray[i].text = StrDictionary.GetClientDictionaryString(tab.GetAttributeIDList(i));
                    // The attribute ID is used both as a client string key for the name and as an
                    // EPropertyType to format the value.
                    m_attrValueArray[i].text = UIManager.GetAttrValueTxt(tab.GetAttributeValueList(i), (EPropertyType)tab.GetAttributeIDList(i));
                }
            }
        }
    }

    string m_green = "[5FFFB9FF]";
    string colorEnd = "[-]";
    /// <summary>
    /// Builds NGUI markup: a url tag carrying the item ID around the quality-colored name in
    /// brackets, then the count in green. For item 2001 with count 3 this gives [url=2001], the
    /// color, [Name][-][/url], then [5FFFB9FF]*3[-]. Returns an empty string when the item row is
    /// missing.
    /// </summary>
    private string GetItemShowUrl(int itemId, int itemCount)
    {
        string color = "";
        StringBuilder strBuilder = MyStrBuilder.Get();
        FB_CommonItem tab1 = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (tab1 != null)
        {
            color = Utils.GetFellowNameColor(tab1.Quality);
            strBuilder.Append("[url=" + itemId + "]");
            strBuilder.Append(color).Append("[").Append(tab1.Name).Append("]").Append(colorEnd);
            strBuilder.Append("[/url]");
            
            strBuilder.Append(m_green)
                .Append("*" + itemCount)
                .Append(colorEnd);
        }
        // The string is taken before the builder is handed back to MyStrBuilder.Recycle.
        string str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return str;
    }

    /// <summary>
    /// Reads the url under the last click, which int.Parse expects to be the numeric ID written by
    /// GetItemShowUrl. The link text is rebuilt without the count so that ChatTool can locate it in
    /// the label.
    /// </summary>
    private void ItemUrlOnClick(UnityEngine.GameObject vObj)
    {
        Vector3 tmpWorldPos = UICamera.lastWorldPosition;
        string tmpUrl = vObj.GetComponent<UILabel>().GetUrlAtPosition(tmpWorldPos);
        if (!string.IsNullOrEmpty(tmpUrl))
        {
            int itemId = int.Parse(tmpUrl);
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = itemId;
            Vector3 pos = Vector3.zero;
            string color = Utils.GetFellowNameColor(cItem.GetCommonItemTab.Quality);
            StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append("[url=" + itemId + "]");
            strBuilder.Append(color).Append("[").Append(cItem.GetCommonItemTab.Name).Append("]").Append(colorEnd);
            strBuilder.Append("[/url]");
            string str = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);
            // If the link is found, its position is moved from label space into the first UI
            // root's space. Either way, y is then replaced with the label's own y.
            if (ChatTool.GetUrlPositionInLabel(vObj.GetComponent<UILabel>(), str, out pos))
            {
                pos = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().cachedTransform.TransformPoint(pos));
            }
            GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            pos.y = UIRoot.list[0].transform.InverseTransformPoint(vObj.GetComponent<UILabel>().transform.position).y;
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, true, pos, false);
        }
    }

    /// <summary>
    /// 检测是否关闭
    /// </summary>
    private void CheckToClose()
    {
        // Uses the same close rule as the suit list tip, keyed on the collider named
        // MaiDianStarSoulComponentTipBg. The tip closes when its raycast misses that collider,
        // after a left click on desktop or, on touch devices, a touch in a phase other than Moved,
        // Ended or Stationary.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isCheckFail = true;
                UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                int maxCount = hits.Length;
                for (int i = 0; i < maxCount; ++i)
                {
                    if (hits[i].collider.gameObject.name == "MaiDianStarSoulComponentTipBg")
                    {
                        isCheckFail = false;
                        break;
                    }
                }
                if (isCheckFail)
                {
                    OnClickCloseBtn();
                    return;
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isCheckFail = true;
                for (int j = 0; j < Input.touchCount; ++j)
                {
                    Touch touch = Input.GetTouch(j);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        isCheckFail = false;
                        break;
                    }
                    UnityEngine.Vector3 pos = touch.position;
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                    int hitsCount = hits.Length;
                    for (int i = 0; i < hitsCount; ++i)
                    {
                        if (hits[i].collider.gameObject.name == "MaiDianStarSoulComponentTipBg")
                        {
                            isCheckFail = false;
                            break;
                        }
                    }
                    if (!isCheckFail) break;
                }
                if (isCheckFail)
                {
                    OnClickCloseBtn();
                }
            }
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(810);
    }

}
