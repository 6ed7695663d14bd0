/*
 * Shows queued tip messages as a small stack of pooled, floating labels. Awake wraps each child of
 * the first attribute object in a MessageTipItem, and Start puts them all into the available pool.
 * Update dequeues cached tips from the MessageTipManager and hands each to UpdateTips, which moves
 * an item from the available pool to the using list, pushes every shown item up one slot and fills
 * it as a money, item or plain tip. When an item's alpha tween finishes, it calls back into
 * RecyleItem and returns to the pool.
 */
using System.Collections.Generic;
using System.Text;
using Common;
using Games.Item;
using UnityEngine;
using Shark;


public class MessageTips : ComponentBase
{
    public List<MessageTipItem> m_lstLabel = new List<MessageTipItem>();

    public int m_DeltaItem = 15;
    public int m_DeltaBg = 15;
    public int m_AddDelta = 60;
    public int m_DeltaLabel = 20;
    private bool m_bShowBossTips;
    private string _0xColorCodes = "[ffffffff]";

    public List<MessageTipItem> m_lstAvailable = new List<MessageTipItem>();
    public List<MessageTipItem> m_lstUsing = new List<MessageTipItem>();
    /// <summary>
    /// Each value is the Time.time until which a repeat of that text is skipped.
    /// </summary>
    private Dictionary<string, float> m_dicStr = new Dictionary<string, float>(); //防止显示相同的提示太频繁
    
    private float m_FixedTime = 0.0f;
    private float m_fLastShowTime;

    private Vector3 m_ComLabelPos;
    private Vector3 m_MoneyLabelPos;
    
    public override void Awake()
    {
        // These assignments replace whatever values were serialized on the component.
        m_DeltaItem = 0;
        m_DeltaBg = 15;
        m_AddDelta = 60;
        m_DeltaLabel = 20;
        
        // Money tips also show the icon sprite, so their label sits further right than the plain
        // and item labels.
        m_ComLabelPos = new Vector3(2.0f, 0f, 0f);
        m_MoneyLabelPos = new Vector3(14.0f, 0f, 0f);
        
        Transform ts = GetAttrList().m_lstGameObj[0].transform;
        for (int i = 0; i < ts.childCount; i++)
        {
            Component mLabel = ts.GetChild(i) as Component;
            var alpha = mLabel.GetComponent<TweenAlpha>();
            // Each child needs "Label" and "ItemIcon" children plus UISprite, TweenPosition and
            // TweenAlpha components, or the MessageTipItem constructor fails.
            var item = new MessageTipItem(mLabel.gameObject, RecyleItem);
            m_lstLabel.Add(item);
        }

        // Start runs here so the available pool is filled before the first update tick.
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    /// <summary>
    /// Called from MessageTipItem.Recycle, which runs when the item's alpha tween finishes or when
    /// RecycleTop forces it.
    /// </summary>
    public void RecyleItem(MessageTipItem vObj)
    {
        m_lstAvailable.Add(vObj);
        m_lstUsing.Remove(vObj);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetMessageTipSpeed, SetMessageTipSpeed);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetMessageTipSpeed, SetMessageTipSpeed);
    }

    public override void OnDestroy()
    {
        // Unregistering before the list is nulled keeps SetMessageTipSpeed from running on a null
        // list.
        OnDisable();

        m_lstLabel = null;
    }

    void Start()
    {
        for (int i = 0; i < m_lstLabel.Count; i++)
        {
            m_lstAvailable.Add(m_lstLabel[i]);
        }

        transform.GetComponent<UIPanel>().sortingLayerName = UIPathData.LayerName[7];
    }
    
    public override void Update()
    {
        if (LoadingWindow.IsLoading)
        {
            return;
        }
        MessageTipManager mtm = GameManager.gameManager.MessagtTipManager;
        if (mtm == null)
        {
            LogModule.ErrorLog("Message Tip Manager is Null !");
            return;
        }
        // The duplicate table is cleared only when the queue is empty, so repeats are blocked only
        // while tips keep arriving.
        if(!mtm.ContainCachedTips())
            m_dicStr.Clear();
        if(!mtm.ContainCachedTips())
            return;
        // New tips are taken no sooner than 0.5 seconds after the last shown one.
        if(Time.time - m_fLastShowTime <= 0.5f)
            return;
        
        // With no free item, the oldest shown tip is recycled at once so at least one slot opens.
        if (m_lstAvailable.Count == 0)
            RecycleTop();
        while (mtm.ContainCachedTips() && (m_lstAvailable.Count > 0))
        {
            CacheTipInfo info = mtm.DequeueTips();
            float second = 0.0f;
            // Only type 2 tips are de-duplicated. For example, text first shown at time 10 is
            // stored as 12, so the same text dequeued at 11 is dropped, and at 12.5 it is shown
            // and stored as 14.5. A dropped tip does not update m_fLastShowTime.
            if (info.Type == 2)
            {
                if (m_dicStr.TryGetValue(info.Message, out second))
                {
                    if (second > Time.time)
                        continue;
                    else
                        m_dicStr[info.Message] = Time.time + 2.0f;
                }
                else
                {
                    m_dicStr.Add(info.Message, Time.time + 2.0f);
                }

                UpdateTips(info);
            }
            else
            {
                UpdateTips(info);
            }

            m_fLastShowTime = Time.time;
        }
    }

    void RecycleTop()
    {
        if (m_lstUsing.Count > 0)
        {
            // Items are appended to m_lstUsing, so index 0 is the oldest shown tip.
            var vObj = m_lstUsing[0];
            vObj.Recycle();
        }
    }
    
    private void UpdateTips(CacheTipInfo vCacheInfo)
    {
        // Items are taken from the end of the available list.
        MessageTipItem mItem = m_lstAvailable[m_lstAvailable.Count - 1];
        m_lstAvailable.RemoveAt(m_lstAvailable.Count - 1);
        
        // At most four tips show at once. When four are already in use, the oldest is recycled and
        // this tip is not displayed.
        if (m_lstUsing.Count >= 0 && m_lstUsing.Count < 4)
        {
            m_lstUsing.Add(mItem);
            var dis = 0;
            // The newest item gets slot 0 and older ones get higher slots. With three in use, the
            // newest moves from 0 to 38 and the oldest from 76 to 114.
            for (int i = m_lstUsing.Count - 1; i >= 0; i--)
            {
                m_lstUsing[i].PlayTopMove(dis);
                dis += 1;
            }

            // A tip with no icon, an ItemId of 0 or less and a quality other than -1 matches no
            // branch. It keeps its slot but its label is not set.
            if (!string.IsNullOrEmpty(vCacheInfo.ItemIcon) && vCacheInfo.Quality != -1)
            {
                UpdateShowMoneyTips(mItem, vCacheInfo);
            }
            else if (vCacheInfo.ItemId > 0)
            {
                UpdateShowItemTips(mItem, vCacheInfo);
            }
            else if (vCacheInfo.Quality == -1)
            {
                UpdateShowTips(mItem, vCacheInfo);
            }
        }
        else
        {
            RecycleTop();
        }
    }

    private void UpdateShowTips(MessageTipItem vItem, CacheTipInfo vCacheInfo)
    {
        string mString = vCacheInfo.Message;
        UIManager.SetLabel(vItem.m_Label, mString);
        vItem.m_Label.transform.localPosition = m_ComLabelPos;
        vItem.m_ItemSp.gameObject.SetActive(false);
        // With a label 200 wide, this background is 300 wide. An item tip's is 260 and a money
        // tip's is 275.
        vItem.m_Bg.width = vItem.m_Label.width + 100;
        vItem.m_Bg.alpha = 1;
        // Restarting the fade also restarts the countdown to its onFinished, which recycles the
        // item.
        vItem.m_TweenAlpha.ResetToBeginning();
        vItem.m_TweenAlpha.PlayForward();
    }
    
    private void UpdateShowItemTips(MessageTipItem vItem, CacheTipInfo vCacheInfo)
    {
        int quality = -1;
        string name;
        // The name's colour comes from the item's own quality, while the tip's Quality of 7 picks
        // the signed-count format.
        ItemTool.GetItemNameAndQuality(vCacheInfo.ItemId, out name, out quality);
        StringBuilder sb = MyStrBuilder.Get();
        if (vCacheInfo.Quality == 7)
        {
            sb.Append(ChatTool.SetTextColor(_0xColorCodes, name));
            sb.Append(" ");
            // Only positive counts get a "+", because negative numbers already print their minus
            // sign, so this gives "name +5" or "name -3".
            if (vCacheInfo.Count > 0)
            {
                sb.Append("+");
            }

            sb.Append(vCacheInfo.Count);
        }
        else
        {
            // The other format gives "name x5".
            sb.Append(ChatTool.SetTextColor(ColorManager.ItemQualityColor[quality], name));
            sb.Append(" x");
            sb.Append((object) vCacheInfo.Count);
        }
        
        string final = sb.ToString();
        // The builder goes back to the pool only after its text has been copied by ToString.
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(vItem.m_Label, final);
        vItem.m_Label.transform.localPosition = m_ComLabelPos;
        vItem.m_ItemSp.gameObject.SetActive(false);
        vItem.m_Bg.width = vItem.m_Label.width + m_AddDelta;
        vItem.m_Bg.alpha = 1;
        vItem.m_TweenAlpha.ResetToBeginning();
        vItem.m_TweenAlpha.PlayForward();
    }
    
    private void UpdateShowMoneyTips(MessageTipItem vItem, CacheTipInfo vCacheInfo)
    {
        StringBuilder sb = MyStrBuilder.Get();
        if (vCacheInfo.Quality == 7)
        {
            // Unlike the item format, no space is put before the count here.
            sb.Append(ChatTool.SetTextColor(_0xColorCodes, vCacheInfo.Message));
            if (vCacheInfo.Count > 0)
            {
                sb.Append("+");
            }

            sb.Append(vCacheInfo.Count);
        }
        else
        {
            // The colour is looked up directly by the tip's Quality, not by a looked-up item
            // quality.
            sb.Append(ChatTool.SetTextColor(ColorManager.ItemQualityColor[vCacheInfo.Quality], vCacheInfo.Message));
            sb.Append(" x");
            sb.Append((object)vCacheInfo.Count);
        }
        
        string final = sb.ToString();
        MyStrBuilder.Recycle(sb);
        
        UIManager.SetLabel(vItem.m_Label, final);
        vItem.m_ItemSp.gameObject.SetActive(true);
        vItem.m_Label.transform.localPosition = m_MoneyLabelPos;
        UIManager.SetSprite(vItem.m_ItemSp, vCacheInfo.ItemIcon, null);
        vItem.m_Bg.width = vItem.m_Label.width + m_AddDelta + m_DeltaBg;
        vItem.m_Bg.alpha = 1;
        vItem.m_TweenAlpha.ResetToBeginning();
        vItem.m_TweenAlpha.PlayForward();
    }
    
    /// <summary>
    /// Runs on Event_SetMessageTipSpeed and sets how long each tip takes to fade, which is how long
    /// it stays shown.
    /// </summary>
    private void SetMessageTipSpeed()
    {
        for (int i = 0; i < m_lstLabel.Count; i++)
        {
            m_lstLabel[i].m_TweenAlpha.duration = GameManager.gameManager.MessagtTipManager.TipsIntervalTime;
        }
    }

    /// <summary>
    /// Only hides the backgrounds. Tweens keep running, and items stay in the using list until
    /// their fade finishes.
    /// </summary>
    public void HideAllLabel()
    {
        if (m_lstLabel.Count > 0)
        {
            for (int i = 0; i < m_lstLabel.Count; i++)
            {
                m_lstLabel[i].m_Bg.alpha = 0.0f;
            }
        }
    }
}

/// <summary>
/// Holds the widgets and tweens of one pooled tip object and hands it back to its owner through the
/// delegate when its fade ends.
/// </summary>
public class MessageTipItem
{
    public delegate void RecycleDel(MessageTipItem vObj);
    GameObject gameObject;
    public UILabel m_Label;
    public UISprite m_ItemSp;
    public UISprite m_Bg;
    public TweenPosition m_TweenPos;
    public TweenAlpha m_TweenAlpha;
    private RecycleDel m_Del;
    
    
    public MessageTipItem(GameObject vGo, RecycleDel vDel)
    {
        gameObject = vGo;
        m_Label = vGo.transform.Find("Label").GetComponent<UILabel>();
        m_ItemSp = vGo.transform.Find("ItemIcon").GetComponent<UISprite>();
        m_Bg = vGo.GetComponent<UISprite>();
        m_Bg.alpha = 0.0f;
        m_TweenPos = vGo.GetComponent<TweenPosition>();
        m_TweenAlpha = vGo.GetComponent<TweenAlpha>();
        // A finished fade triggers Recycle, which returns the item to the owner's pool.
        m_TweenAlpha.onFinished.Add(new EventDelegate(Recycle));
        m_Del = vDel;
    }

    public void Recycle()
    {
        m_Bg.alpha = 0.0f;
        gameObject.gameObject.SetActive(false);
        // Resetting to the origin lets the next PlayTopMove start cleanly from its slot.
        gameObject.transform.localPosition = Vector3.zero;
        if (m_Del != null)
        {
            m_Del(this);
        }

    }

    public void PlayTopMove(int nIndex)
    {
        m_TweenPos.gameObject.SetActive(true);
        // Slots are 38 units apart, so slot n rises from 38n to 38(n+1). For example, slot 2 goes
        // from 76 to 114.
        Vector3 startPos = ((float)nIndex) * new Vector3(0, 38f, 0);
        Vector3 endPos = startPos + new Vector3(0, 38f, 0);
        m_TweenPos.ResetToBeginning();
        m_TweenPos.from = startPos;
        m_TweenPos.to = endPos;
        m_TweenPos.PlayForward();
    }
}
