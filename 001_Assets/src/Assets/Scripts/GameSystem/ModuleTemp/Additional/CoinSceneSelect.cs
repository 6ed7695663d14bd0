/*
 * Runs the card-pick round after the gold copy scene. When Event_CoinSelectSceneEndPanel fires,
 * InitGridItem lays out one CoinSceneSelectCard per gold-copy award, each with staggered entry
 * tweens. Update, counting from Awake, steps nStatue from 0 to 3: it flips all cards face down,
 * starts five random position swaps, then enables clicking and starts a countdown. A picked card
 * calls back into DelayShowOther and DelayClose, which reveal the other cards and close the end
 * panel. If the countdown reaches zero first, the card sitting at card 0's starting spot is picked
 * for the player.
 */
using UnityEngine;
using DataTable;
using Shark;
using Games.Item;
using System.Collections.Generic;
using System.Collections;

public class CoinSceneSelect : ComponentBase
{

    private UIGrid m_Grid;
    private GameObject m_Label;
    private GameObject m_RewardItem_1;
    private GameObject itemRoot01;

    UILabel m_Label_1;
    UILabel m_Label_2;
    private List<CoinSceneSelectCard> m_RewardList;
    private List<FB_GoldCopyAward> gList;
    private List<Vector3> vList;
    /// <summary>
    /// Set once the shuffle ends and cards become clickable; it gates the countdown in Update.
    /// </summary>
    public bool bTurnBackEnd;
    /// <summary>
    /// Set by Update once any card reports IsSelect; cards read it to refuse a second pick.
    /// </summary>
    public bool bHasSelectOne;
    /// <summary>
    /// Stage of the reveal sequence driven by Update, from 0 to 3.
    /// </summary>
    int nStatue;
    /// <summary>
    /// Seconds left to pick, counted down only after bTurnBackEnd is set.
    /// </summary>
    public float nTime = 10;
    float m_DelayTime;
    public override void Awake()
    {
        Init();

        // OnEnable is called directly here, so the award event handler is registered during Awake.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void Init()
    {
        AttributeList attrList = GetAttrList();
        m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_Label = attrList.m_lstGameObj[1];
        m_Label_2 = m_Label.transform.Find("Label").GetComponent<UILabel>();
        m_RewardItem_1 = attrList.m_lstGameObj[2];
        m_Label_1 = attrList.m_lstGameObj[3].GetComponent<UILabel>();
    }

    private string  AWARDEffect = "GoldAwardEffect";
    void InitGridItem()
    {
        
        // Card i starts its entry tweens at 0.2 + 0.2 * i seconds; for example, the third card (i
        // = 2) starts at 0.6 s.
        float fBeginDelay = 0.2f;

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_RewardList = new List<CoinSceneSelectCard>();
        vList = new List<Vector3>();
        gList = FB_GoldCopyAwardProvider.Instance.ListData;
        List<GameObject> itemList = new List<GameObject>();
        m_Label_1.text = StrDictionary.GetClientDictionaryString(30006026);

        // All children are created and the grid is repositioned before any card is set up, so each
        // card's localPosition is final when it is recorded below.
        for (int i = 0; i < gList.Count; i++)
        {
            
            GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RewardItem_1);
            itemList.Add(item);
        }
        m_Grid.Reposition();

        for (int i = 0; i < itemList.Count; i++)
        {
            CoinSceneSelectCard tmpCard = CheckAndAddComp<CoinSceneSelectCard>(itemList[i]);
            CItem tmpItem = new CItem();
            tmpItem.ItemId = gList[i].ID;
            // Each card object is named by its index.
            itemList[i].name = i.ToString();
            // Only the award with this ID gets the extra effect attached to its item icon.
            if (gList[i].ID == 103000941)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinbiFuBen_02", tmpCard.m_SquarItem.gameObject, (int)EffectLogicType.EL_NORMAL, AWARDEffect, -1, null, false);
            }
            tmpCard.m_ScalePos.enabled = true;
            tmpCard.m_ScalePos.delay = fBeginDelay + 0.2f * i;
            tmpCard.m_ScaleAlpha.delay = fBeginDelay + 0.2f*i;
            tmpCard.m_ScaleAlpha.enabled = true;
            tmpCard.m_ScaleAlpha.PlayForward();
            tmpCard.m_ScalePos.PlayForward();
            tmpCard.InitItem(gList[i], tmpItem, this);
            m_RewardList.Add(tmpCard);
            // Cards stay unclickable until Update reaches stage 3.
            tmpCard.bCanClick = false;
        }
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            // The laid-out position becomes each swap tween's start point and is kept in vList.
            // vList[0], card 0's starting spot, is what the timeout pick looks for.
            m_RewardList[i].m_Self.from = m_RewardList[i].gameObject.transform.localPosition;
            vList.Add(m_RewardList[i].m_Self.from);
        }
    }

    public override void Update()
    {
        m_DelayTime += Time.deltaTime;

        // Each stage resets m_DelayTime, so the waits add up: flip after 2 s, shuffle 0.8 s later,
        // clickable 3 s after that. The fifth swap starts 2 s into the shuffle, about 1 s before
        // clicking is enabled.
        if (m_DelayTime>2 && nStatue==0)
        {
            CardTurnBack();
            m_DelayTime = 0;
            nStatue = 1;
        }
        if (m_DelayTime > 0.8 && nStatue == 1)
        {
            AddAndProcessCoroutine(DelayShowChange());
            m_DelayTime = 0;
            nStatue = 2;
        }
        if (m_DelayTime > 3 && nStatue == 2)
        {
            for (int i = 0; i < m_RewardList.Count; i++)
            {
                m_RewardList[i].bCanClick = true;
                m_RewardList[i].m_Back.SetActive(true);
            }
            bTurnBackEnd = true;
            m_DelayTime = 0;
            nStatue = 3;
        }
        // Every card is polled each frame in stage 3; bHasSelectOne is not cleared here once set.
        if (nStatue==3)
        {
            for (int i = 0; i < m_RewardList.Count; i++)
            {
                if (m_RewardList[i].IsSelect)
                {
                    bHasSelectOne = true;
                }
            }
        }
        // Countdown text is rebuilt every frame with the whole seconds left, truncated by the int
        // cast; for example, 7.6 s shows 7.
        if (nTime>0 && bTurnBackEnd)
        {
            nTime -= Time.deltaTime;
            m_Label_1.text = StrDictionary.GetClientDictionaryString(30006010);
            m_Label.SetActive(true);
            m_Label_2.text = StrDictionary.GetClientDictionaryString(30006011, (int)nTime);
            // Runs on one frame only, because nTime > 0 fails afterwards. The card whose current
            // position equals vList[0] gets a CG_ChooseGoldMoney with its item id, and
            // OnSelectCard is called on it.
            if (nTime<=0)
            {
                for (int i = 0; i < vList.Count; i++)
                {
                    if (m_RewardList[i].gameObject.transform.localPosition==vList[0])
                    {
                        CG_ChooseGoldMoney ChooseCard = new CG_ChooseGoldMoney();
                        ChooseCard.ChooseType = m_RewardList[i].m_itemId;
                        m_RewardList[i].OnSelectCard();
                        NetworkSystem.Instance.SendMessage(ChooseCard);
                    }
                   
                }
               
            }
        }
}

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CoinSelectSceneEndPanel,InitGridItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CoinSelectSceneEndPanel, InitGridItem);
    }

    void CardTurnBack()
    {
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            // Open tips are closed as the cards flip face down.
            UIManager.CloseAllTipUI();
            m_RewardList[i].FrontTurnBack();
        }

    }
   
   

    
    public IEnumerator DelayShowChange()
    {
        // Swap durations shrink because each step subtracts i * 0.02 from the running value: 0.45,
        // 0.43, 0.39, 0.33, 0.25.
        float f = 0.45f;
        int[] tmpArry=GetNum();
        for (int i = 0; i < 5; i++)
        {
            f -= i * 0.02f;
            DelayChangePos(tmpArry[i],f);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Draws five swap codes in 0 to 2 (the int Random.Range excludes its maximum) and redraws any
    /// code equal to the previous one, so consecutive swaps always differ, for example 0, 2, 0, 1,
    /// 2.
    /// </summary>
    int[] GetNum()
    {
        int[] intArry = new int[5];
        for (int i = 0; i < intArry.Length; i++)
        {
            intArry[i] = UnityEngine.Random.Range(0, 3);
            if (i>0)
            {
                if (intArry[i] == intArry[i - 1])
                {
                    i--;
                }
            }
        }
        return intArry;
    }
    /// <summary>
    /// Code 0 swaps cards 0 and 1, code 1 swaps cards 0 and 2, and code 2 swaps cards 1 and 2. Only
    /// the first three cards are ever shuffled, so the list needs at least three cards.
    /// </summary>
    void DelayChangePos(int n,float f)
    {
       
        if (n == 0)
        {
            ExchanggePos(0, 1, f);
        }
        else if (n == 1)
        {
            ExchanggePos(0, 2, f);
        }
        else if (n == 2)
        {
            ExchanggePos(1,2,f);
        }
    }

    /// <summary>
    /// Each card tweens from its stored from position to the other card's current position. On
    /// finish, the reached position becomes the next from, so later swaps chain from where the card
    /// now sits. The onFinished lists are cleared so each card keeps one callback.
    /// </summary>
    void ExchanggePos(int i,int j,float f)
    {
        m_RewardList[i].m_Self.duration = f;
        // Card i's position is captured before its tween moves it, so card j can be sent there.
        Vector3 tmpV = m_RewardList[i].gameObject.transform.localPosition;
        m_RewardList[i].m_Self.to = m_RewardList[j].gameObject.transform.localPosition;
        m_RewardList[i].m_Self.ResetToBeginning();
        m_RewardList[i].m_Self.PlayForward();
        m_RewardList[i].m_Self.onFinished.Clear();
        m_RewardList[i].m_Self.SetOnFinished(() =>
        {
            m_RewardList[i].m_Self.from = m_RewardList[i].m_Self.to;
        });

        m_RewardList[j].m_Self.duration = f;
        m_RewardList[j].m_Self.to = tmpV;
        m_RewardList[j].m_Self.ResetToBeginning();
        m_RewardList[j].m_Self.PlayForward();
        m_RewardList[j].m_Self.onFinished.Clear();
        m_RewardList[j].m_Self.SetOnFinished(() =>
        {
            m_RewardList[j].m_Self.from = m_RewardList[j].m_Self.to;
        });
    }


    /// <summary>
    /// Started by the picked card: after 1.5 s the unpicked cards turn face up, and DelayClose then
    /// closes the end panel 3 s later.
    /// </summary>
    public IEnumerator DelayShowOther()
    {
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            if (!m_RewardList[i].IsSelect)
            {
                m_RewardList[i].BackTurnFront();
            }
        }

        AddAndProcessCoroutine(DelayClose());
    }

    
    public IEnumerator DelayClose()
    {
        yield return new WaitForSeconds(3f);
        UIManager.CloseAllTipUI();
        UIManager.CloseUI((int)UIType.UI_CoinSceneEnd);
    }
}
