/*
 * Main panel of the buy-and-refund event. Init spawns one PurchaseAndRestitutItem per table row
 * into the grid and starts two one-second timers: one counts down to the configured event end, the
 * other moves a random tip bubble above a card. When the event ends, the countdown timer stops and
 * every card's EndActivity is called. The Event_PurchaseAndRestitut event carries a row ID, and
 * the matching card re-reads its state. Awake calls OnEnable and Init itself, so the handler is
 * registered and the cards exist as soon as the panel wakes.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using System;
using System.Collections.Generic;
using Games.FakeObject;

public class PurchaseAndRestitutUI : ComponentBase
{
    private UIGrid itemGrid;
    private GameObject theItem;
    private UILabel leftTimeLabel;
    private TweenPosition tipsTP;
    private UILabel tipsLabel;
    private UISprite tipsBg;
    private GameObject titleEffect;
    /// <summary>
    /// Card scripts in table order. UpdateTips relies on indices 0 to 2 matching the first three
    /// cards.
    /// </summary>
    private List<PurchaseAndRestitutItem> theItems = new List<PurchaseAndRestitutItem>();
    private int timerID1 = -1;
    private int timerID2 = -1;
    /// <summary>
    /// Seconds left until the next tip bubble. It starts at 0, so the first tick already picks a
    /// bubble.
    /// </summary>
    private int leftTime2;
    /// <summary>
    /// Index of the last bubble shown. It starts at 0, so a first pick of card 0 is ignored.
    /// </summary>
    private int lastRandomId;
    private string d = "";
    private string h = "";
    private string m = "";
    private string s = "";
    private string effectName = "WSUIeffect/WS_ui_0yuangou_02";

    public override void Awake()
    {
		AttributeList attr = GetAttrList();
        itemGrid = attr.m_lstGameObj[0].GetComponent<UIGrid>();
        theItem = attr.m_lstGameObj[1];
        leftTimeLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        tipsTP = attr.m_lstGameObj[3].GetComponent<TweenPosition>();
        tipsLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        tipsBg = attr.m_lstGameObj[4].GetComponent<UISprite>();
        titleEffect = attr.m_lstGameObj[5];
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickHelp));

        d = Utils.Day;
        h = Utils.Hour;
        m = Utils.Minute;
        s = Utils.Second;

        EffectManager.Instance.CreateEffect(effectName, titleEffect);

        OnEnable();
        Init();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PurchaseAndRestitut, UpdateItem);
    }
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PurchaseAndRestitut, UpdateItem);
        TimerManager.Inst.RemoveTimer(timerID1);
        TimerManager.Inst.RemoveTimer(timerID2);
    }
    private void Init()
    {
        List<FB_PurchaseAndRestitut> list = FB_PurchaseAndRestitutProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = NGUITools.AddChild(itemGrid.gameObject, theItem, false);
            PurchaseAndRestitutItem script = CheckAndAddComp<PurchaseAndRestitutItem>(item);
            // Each card receives its table row here. Its later state refreshes come through
            // UpdateItem.
            script.Init(list[i]);
            theItems.Add(script);
        }
        timerID1 = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateLeftTime);
        // Called at once so the end-time label is filled before the first timer tick.
        UpdateLeftTime(null);

        //随机文字提示
        timerID2 = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateTips);
    }
    private void UpdateLeftTime(object obj)
    {
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime time = GameManager.gameManager.ServerCfg.LingYuanGouEnd;
        if (time > now)
        {
            TimeSpan span = time - now;
            string str = "";
            if (span.Days > 0)
            {
                str = span.Days + d + span.Hours + h + span.Minutes + m + span.Seconds + s;
            }
            else if (span.Hours > 0)
            {
                str = span.Hours + h + span.Minutes + m + span.Seconds + s;
            }
            else if (span.Minutes > 0)
            {
                str = span.Minutes + m + span.Seconds + s;
            }
            else
            {
                str = span.Seconds + s;
            }
            leftTimeLabel.text = StrDictionary.GetClientDictionaryString(2080004,str);
        }
        else
        {
            // After the end time, a record with state 0 means a purchase whose refund is still
            // unclaimed, so the label either prompts claiming or says everything is collected.
            int temp = GameManager.gameManager.PlayerDataPool.LingYuanGouData.FindIndex(a=>
                {
                    return a.state == 0;
                });
            if (temp >= 0)
            {
                //活动结束，但还有奖励没领取
                leftTimeLabel.text = StrDictionary.GetClientDictionaryString(2080007);
            }
           else
            {
                //领取完所有奖励
                leftTimeLabel.text = StrDictionary.GetClientDictionaryString(12012);
            }
            // The timer is removed but timerID1 keeps its value, so OnDestroy removes the same id
            // again.
            TimerManager.Inst.RemoveTimer(timerID1);
            for (int i = 0; i < theItems.Count; i++)
            {
                theItems[i].EndActivity();
            }
        }
    }
    private void UpdateItem(int id)
    {
        // Finds the card whose row ID matches the event argument and refreshes only that card.
        theItems.Find(a=>
        {
            return a.data.ID == id;
        }).UpdateState();
    }
    private void UpdateTips(object obj)
    {
        leftTime2--;
        if (leftTime2 < 0)
        {
            // Random.Range with int arguments excludes the maximum, so the next bubble waits 5 to
            // 7 seconds, and the card index runs from 0 to Count - 1.
            leftTime2 = UnityEngine.Random.Range(5, 8);
            int index = UnityEngine.Random.Range(0, theItems.Count);
            // Drawing the same card as last time leaves the current bubble as it is and only
            // restarts the wait.
            if (index != lastRandomId)
            {
                // Cards 0 to 2 each have fixed bubble coordinates and slide 20 units sideways.
                // Card 2 flips the background to face the other way, and any higher index hides
                // the bubble.
                switch (index)
                {
                    case 0:
                        tipsLabel.gameObject.SetActive(true);
                        tipsLabel.text = StrDictionary.GetClientDictionaryString(theItems[0].data.StrID);
                        tipsBg.flip = UIBasicSprite.Flip.Nothing;
                        tipsTP.from = new Vector3(-333f,105f,0f);
                        tipsTP.to = new Vector3(-353f, 105f, 0f);
                        tipsTP.ResetToBeginning();
                        tipsTP.PlayForward();
                        break;
                    case 1:
                        tipsLabel.gameObject.SetActive(true);
                        tipsLabel.text = StrDictionary.GetClientDictionaryString(theItems[1].data.StrID);
                        tipsBg.flip = UIBasicSprite.Flip.Nothing;
                        tipsTP.from = new Vector3(32f, 105f, 0f);
                        tipsTP.to = new Vector3(52f, 105f, 0f);
                        tipsTP.ResetToBeginning();
                        tipsTP.PlayForward();
                        break;
                    case 2:
                        tipsLabel.gameObject.SetActive(true);
                        tipsLabel.text = StrDictionary.GetClientDictionaryString(theItems[2].data.StrID);
                        tipsBg.flip = UIBasicSprite.Flip.Horizontally;
                        tipsTP.from = new Vector3(182f, 105f, 0f);
                        tipsTP.to = new Vector3(202f, 105f, 0f);
                        tipsTP.ResetToBeginning();
                        tipsTP.PlayForward();
                        break;
                    default:
                        tipsLabel.gameObject.SetActive(false);
                        break;
                }
                lastRandomId = index;
            }
        }
    }
    private void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        string help = StrDictionary.GetClientDictionaryString(2080008);
        // The help box takes its title from entry 2080009 and its body from entry 2080008.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(2080009), help);
    }
    private void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI((int)UIType.PurchaseAndRestitutUI);
    }
}
