/*
 * Runs the four-card flip reward panel. It reads the daily active value, fills four progress bars
 * toward each card's ActiveLimit, and draws each card as claimed, ready to flip or locked. Awake
 * wires the prefab slots, registers UpdataCardItemState for Event_UpdateCardFanPanState and then
 * runs Init. Clicking a card's back checks its threshold, starts the flip animation and sends a
 * claim request. Index i of cardFlopBases, FanPaiItemArr, CardTableItemArr and
 * CardProgressLabelArr always describes the same card slot.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardRankFanPaiPanel : ComponentBase
{
    /// <summary>
    /// Daily active value after the modulo in Init. It is set only there, so the progress bars,
    /// card states and click guards all compare against the value read when the panel was created,
    /// even after the state event fires.
    /// </summary>
    float activeValue;
    float PosX;
    float dis;
    /// <summary>
    /// Card flop table rows, read at field initialization. The code needs at least four rows, and
    /// UpdateProgressValue's range chain relies on their ActiveLimit values ascending from row 0 to
    /// row 3.
    /// </summary>
    private List<FB_CardFlopBase> cardFlopBases = FB_CardFlopBaseProvider.Instance.ListData;
    private List<int> CardFlopRewardIdData;
    private List<int> CardFlopRewardCountData;
    private UIScrollView m_ScrollView;
    GameObject[] CardTableItemArr = new GameObject[4]; //卡牌显示组件数组

    GameObject m_CardFanPaiItem1;
    GameObject m_CardFanPaiItem2;
    GameObject m_CardFanPaiItem3;
    GameObject m_CardFanPaiItem4;

    /// <summary>
    /// Card roots in slot order. The methods below look up the Scale/Control/Front,
    /// Scale/Control/Back, TipEffect and Scale/Control/Front/BoomEffect children by these exact
    /// paths.
    /// </summary>
    GameObject[] FanPaiItemArr = new GameObject[4];

    UISprite m_ProgressValue1;
    UISprite m_ProgressValue2;
    UISprite m_ProgressValue3;
    UISprite m_ProgressValue4;

    UILabel m_ProgressLabel1;
    UILabel m_ProgressLabel3;
    UILabel m_ProgressLabel5;
    UILabel m_ProgressLabel6;
    UILabel m_ProgressLabel7;

    UILabel[] CardProgressLabelArr = new UILabel[4];

    int CanOpenIndex = -1; //当前可以翻牌的索引
    public override void Awake()
    {
        InitAttr();
        // Registers the refresh handler before the first draw; OnDestroy unregisters it through
        // OnDisable.
        OnEnable();
        Init();
    }
    private void InitAttr()
    {
        AttributeList curAttrList = this.GetAttrList();
        // Entries in m_lstGameObj, m_lstSprite and m_lstLabel are bound by position in the
        // prefab's attribute list, so reordering that list breaks every assignment here.
        m_ScrollView = curAttrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_CardFanPaiItem1 = curAttrList.m_lstGameObj[2];
        m_CardFanPaiItem2 = curAttrList.m_lstGameObj[3];
        m_CardFanPaiItem3 = curAttrList.m_lstGameObj[4];
        m_CardFanPaiItem4 = curAttrList.m_lstGameObj[5];

        FanPaiItemArr[0] = m_CardFanPaiItem1;
        FanPaiItemArr[1] = m_CardFanPaiItem2;
        FanPaiItemArr[2] = m_CardFanPaiItem3;
        FanPaiItemArr[3] = m_CardFanPaiItem4;

        // Each card's button sits on its Back child. When a card is drawn as claimed, Back is
        // deactivated, so it can no longer be clicked.
        m_CardFanPaiItem1.transform.Find("Scale/Control/Back").GetComponent<UIButton>().onClick.Add(new EventDelegate(CardBtnClick1));
        m_CardFanPaiItem2.transform.Find("Scale/Control/Back").GetComponent<UIButton>().onClick.Add(new EventDelegate(CardBtnClick2));
        m_CardFanPaiItem3.transform.Find("Scale/Control/Back").GetComponent<UIButton>().onClick.Add(new EventDelegate(CardBtnClick3));
        m_CardFanPaiItem4.transform.Find("Scale/Control/Back").GetComponent<UIButton>().onClick.Add(new EventDelegate(CardBtnClick4));

        CardTableItemArr[0] = curAttrList.m_lstGameObj[10];
        CardTableItemArr[1] = curAttrList.m_lstGameObj[11];
        CardTableItemArr[2] = curAttrList.m_lstGameObj[12];
        CardTableItemArr[3] = curAttrList.m_lstGameObj[13];

        m_ProgressValue1 = curAttrList.m_lstSprite[0];
        m_ProgressValue2 = curAttrList.m_lstSprite[1];
        m_ProgressValue3 = curAttrList.m_lstSprite[2];
        m_ProgressValue4 = curAttrList.m_lstSprite[3];

        CardProgressLabelArr[0] = curAttrList.m_lstLabel[0];
        CardProgressLabelArr[1] = curAttrList.m_lstLabel[1];
        CardProgressLabelArr[2] = curAttrList.m_lstLabel[2];
        CardProgressLabelArr[3] = curAttrList.m_lstLabel[3];

        m_ProgressLabel1 = curAttrList.m_lstLabel[4];
        m_ProgressLabel3 = curAttrList.m_lstLabel[6];
        m_ProgressLabel5 = curAttrList.m_lstLabel[8];
        m_ProgressLabel6 = curAttrList.m_lstLabel[9];
        m_ProgressLabel7 = curAttrList.m_lstLabel[10];

        // Static milestone captions are filled once from client config parameters.
        UIManager.SetLabel(m_ProgressLabel1, FB_ClientConfigProvider.Instance.GetDataById(10100).Param.ToString());
        UIManager.SetLabel(m_ProgressLabel3, FB_ClientConfigProvider.Instance.GetDataById(10101).Param.ToString());
        UIManager.SetLabel(m_ProgressLabel5, FB_ClientConfigProvider.Instance.GetDataById(10103).Param.ToString());
        UIManager.SetLabel(m_ProgressLabel6, FB_ClientConfigProvider.Instance.GetDataById(10105).Param.ToString());
        UIManager.SetLabel(m_ProgressLabel7, FB_ClientConfigProvider.Instance.GetDataById(10107).Param.ToString());
        //获取进度条卡牌图片资源

        for (int i = 0; i < FanPaiItemArr.Length; i++)
        {
            // The face-down sprite of slot i comes from table row i.
            UIManager.SetSprite(FanPaiItemArr[i].transform.Find("Scale/Control/Back").GetComponent<UISprite>(), FB_CardFlopBaseProvider.Instance.ListData[i].CardSpriteName);
        }
    }

    public override void OnEnable()
    {

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardFanPanState, UpdataCardItemState);
    }

    public override void OnDisable()
    {

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardFanPanState, UpdataCardItemState);

    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
    private void Init()
    {
        //更新活跃度数值
        activeValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DailyActiveValue) % 1000;
        // Order matters: UpdataCardItemState sets CanOpenIndex, and GoDefaultCardItem reads it
        // next.
        UpdateProgressValue();
        UpdataCardItemState();
        GoDefaultCardItem();
    }

    private void GoDefaultCardItem()
    {
        // CanOpenIndex holds the last ready-but-unclaimed slot found in the loop, so the highest
        // such slot decides. For slots 2 or 3 the scroll view springs to x = -415 with strength 5;
        // otherwise it keeps its position.
        if (CanOpenIndex == 2 || CanOpenIndex == 3)
        {
            Vector3 scrollPos = new Vector3(-415, 0, 0);
            SpringPanel.Begin(m_ScrollView.gameObject, scrollPos, 5);
        }
    }

    void UpdateProgressValue()
    {
        float temp = 0;
        float proportion = 1f / 14f; //7个分隔符，1个分隔符占比1/14
        // Each bar covers the range from the previous card's ActiveLimit up to its own. Earlier
        // bars are set to 1 and only the bar for the current range gets a partial fill.
        if (activeValue >= 0 && activeValue <= cardFlopBases[0].ActiveLimit)
        {
            // The first bar is a plain ratio; for example, limit 20 and value 5 give 0.25.
            temp = activeValue / cardFlopBases[0].ActiveLimit;
            m_ProgressValue1.fillAmount = temp;
        }
        else if (activeValue > cardFlopBases[0].ActiveLimit && activeValue <= cardFlopBases[1].ActiveLimit)
        {
            m_ProgressValue1.fillAmount = 1;
            float aa = (cardFlopBases[1].ActiveLimit - cardFlopBases[0].ActiveLimit);
            // For bars 2–4 the ratio is scaled into 10/14 and offset by 2/14, so the fill runs
            // from 2/14 just past the previous limit toward 12/14. For example, limits 20 and 50
            // with value 35 give a ratio of 15/30 = 0.5, then a = 5/14 and a fill of 7/14 = 0.5.
            float a = (activeValue - cardFlopBases[0].ActiveLimit) / aa * (1 - proportion * 4);
            // Inside this branch the difference can only equal aa when the value sits exactly on
            // the limit, which gives 10/14 + 4/14 = 1.
            if ((activeValue - cardFlopBases[0].ActiveLimit) >= aa)
            {
                temp = a + proportion * 4;
            }
            else
            {
                temp = a + proportion * 2;
            }
            m_ProgressValue2.fillAmount = temp;
        }
        else if (activeValue > cardFlopBases[1].ActiveLimit && activeValue <= cardFlopBases[2].ActiveLimit)
        {
            m_ProgressValue1.fillAmount = 1;
            m_ProgressValue2.fillAmount = 1;
            float aa = (cardFlopBases[2].ActiveLimit - cardFlopBases[1].ActiveLimit);
            float a = (activeValue - cardFlopBases[1].ActiveLimit) / aa * (1 - proportion * 4);
            if ((activeValue - cardFlopBases[1].ActiveLimit) >= aa)
            {
                temp = a + proportion * 4;
            }
            else
            {
                temp = a + proportion * 2;
            }
            m_ProgressValue3.fillAmount = temp;
        }
        else if (activeValue > cardFlopBases[2].ActiveLimit && activeValue <= cardFlopBases[3].ActiveLimit)
        {
            m_ProgressValue1.fillAmount = 1;
            m_ProgressValue2.fillAmount = 1;
            m_ProgressValue3.fillAmount = 1;
            float aa = (cardFlopBases[3].ActiveLimit - cardFlopBases[2].ActiveLimit);
            float a = (activeValue - cardFlopBases[2].ActiveLimit) / aa * (1 - proportion * 4);
            if ((activeValue - cardFlopBases[2].ActiveLimit) >= aa)
            {
                temp = a + proportion * 4;
            }
            else
            {
                temp = a + proportion * 2;
            }
            m_ProgressValue4.fillAmount = temp;
        }
        else
        {
            // Any value past the last limit fills all four bars.
            m_ProgressValue1.fillAmount = 1;
            m_ProgressValue2.fillAmount = 1;
            m_ProgressValue3.fillAmount = 1;
            m_ProgressValue4.fillAmount = 1;
        }
    }

    void UpdataCardItemState()
    {
        // Both lists are indexed by slot, and a nonzero reward id means that slot's card was
        // claimed. Each list needs at least cardFlopBases.Count entries.
        CardFlopRewardIdData = GameManager.gameManager.PlayerDataPool.CardGameData.m_CardFlopRewardIdList;
        CardFlopRewardCountData = GameManager.gameManager.PlayerDataPool.CardGameData.m_CardFlopRewardCountList;

        // Runs from Init and again on every Event_UpdateCardFanPanState. FanPaiItemArr has four
        // slots, so the table may not have more rows than that.
        for (int i = 0; i < cardFlopBases.Count; i++)
        {
            if (CardFlopRewardIdData[i] != 0)
            {
                SetCardItemState(FanPaiItemArr[i], true, cardFlopBases[i], i, CardFlopRewardIdData[i], CardFlopRewardCountData[i], CardTableItemArr[i]);
            }
            else
            {
                SetCardItemState(FanPaiItemArr[i], false, cardFlopBases[i], i);
            }
        }
    }

    void SetCardItemState(GameObject go, bool isUnLock, FB_CardFlopBase cardFlopBase, int index = -1, int cardId = -1, int getCount = -1, GameObject cardTableItem = null)
    {
        // Every redraw first resets the root scale and hides TipEffect, so a slot drawn as ready
        // earlier does not keep its highlight after it changes state.
        go.transform.localScale = Vector3.one;
        go.transform.Find("TipEffect").gameObject.SetActive(false);

        if (isUnLock)
        {
            //已领取状态
            go.transform.Find("Scale/Control/Front").gameObject.SetActive(true);
            go.transform.Find("Scale/Control/Back").gameObject.SetActive(false);
            UIManager.SetLabel(CardProgressLabelArr[index], StrDictionary.GetClientDictionaryString(171033));

            ListCardInfo card = null;
            card = new ListCardInfo();
            card.Id = cardId;

            // The quality comes from the player's card data by id and also selects the burst
            // effect below.
            card.Quanlity = GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(card.Id);
            CardTableItem cardTableitem = this.CheckAndAddComp<CardTableItem>(cardTableItem);
            cardTableitem.Init(card);
            cardTableitem.ShowTreasureHuntBg(true);
            cardTableitem.ShowNoneCountCardMask(false);                 //不需要无数量遮罩
            cardTableitem.SetCardLabelCount(getCount);

            //特效挂点
            GameObject boomEffPoint = go.transform.Find("Scale/Control/Front/BoomEffect").gameObject;
            // A child under the effect anchor means an earlier redraw already created the effect,
            // so the method stops rather than stacking a second one.
            if (boomEffPoint.transform.childCount != 0)
                return;
            // Only gold, red, orange, purple and blue get a burst effect; any other quality gets
            // none.
            switch (card.Quanlity)
            {
                case CardGameData.eCardQuanlity.GOLD:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_02_Boom_2", boomEffPoint, 0, "ItemEffect");
                    break;
                case CardGameData.eCardQuanlity.RED:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_4", boomEffPoint, 0, "ItemEffect");
                    break;
                case CardGameData.eCardQuanlity.ORANGE:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_3", boomEffPoint, 0, "ItemEffect");
                    break;
                case CardGameData.eCardQuanlity.PURPLE:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_2", boomEffPoint, 0, "ItemEffect");
                    break;
                case CardGameData.eCardQuanlity.BLUE:
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_1", boomEffPoint, 0, "ItemEffect");
                    break;
                default:
                    break;
            }
        }
        else
        {
            //未领取状态
            if (activeValue >= cardFlopBase.ActiveLimit)
            {
                //解锁状态
                CanOpenIndex = index;
                // TipEffect marks the slot as ready to flip. Front and Back are not toggled in
                // this branch, so they keep their current visibility.
                go.transform.Find("TipEffect").gameObject.SetActive(true);
                UIManager.SetLabel(CardProgressLabelArr[index], StrDictionary.GetClientDictionaryString(171038));

            }
            else
            {
                //未解锁状态
                string str = "";
                // Locked slots show text 171034 filled with the config parameter for their slot.
                // An index outside 0–3 leaves the label empty.
                switch (index)
                {
                    case 0:
                        str = StrDictionary.GetClientDictionaryString(171034, FB_ClientConfigProvider.Instance.GetDataById(10102).Param);
                        break;
                    case 1:
                        str = StrDictionary.GetClientDictionaryString(171034, FB_ClientConfigProvider.Instance.GetDataById(10104).Param);
                        break;
                    case 2:
                        str = StrDictionary.GetClientDictionaryString(171034, FB_ClientConfigProvider.Instance.GetDataById(10106).Param);
                        break;
                    case 3:
                        str = StrDictionary.GetClientDictionaryString(171034, FB_ClientConfigProvider.Instance.GetDataById(10108).Param);
                        break;
                }
                UIManager.SetLabel(CardProgressLabelArr[index], str);
            }
        }
    }


    void CardBtnClick1()
    {
        // All four handlers use this same guard with their own slot index: below the threshold,
        // only tip 171035 is shown and no request is sent.
        if (activeValue < cardFlopBases[0].ActiveLimit)
        {
            MessageTipManager.ShowTips(171035);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22043, 1f);
        // Enabling the Animator on Scale starts the flip locally. The claimed face appears only
        // when UpdataCardItemState runs again on the state event.
        FanPaiItemArr[0].transform.Find("Scale").gameObject.GetComponent<Animator>().enabled = true;
        CG_CardGetRward_Ask cG_CardGetRward_Ask = new CG_CardGetRward_Ask();
        cG_CardGetRward_Ask.Type = 1;
        // TabId is the table row's Id, not the slot index.
        cG_CardGetRward_Ask.TabId = cardFlopBases[0].Id;
        NetworkSystem.Instance.SendMessage(cG_CardGetRward_Ask);
    }
    void CardBtnClick2()
    {
        if (activeValue < cardFlopBases[1].ActiveLimit)
        {
            MessageTipManager.ShowTips(171035);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22043, 1f);
        FanPaiItemArr[1].transform.Find("Scale").gameObject.GetComponent<Animator>().enabled = true;
        CG_CardGetRward_Ask cG_CardGetRward_Ask = new CG_CardGetRward_Ask();
        cG_CardGetRward_Ask.Type = 1;
        cG_CardGetRward_Ask.TabId = cardFlopBases[1].Id;
        NetworkSystem.Instance.SendMessage(cG_CardGetRward_Ask);
    }
    void CardBtnClick3()
    {
        if (activeValue < cardFlopBases[2].ActiveLimit)
        {
            MessageTipManager.ShowTips(171035);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22043, 1f);
        FanPaiItemArr[2].transform.Find("Scale").gameObject.GetComponent<Animator>().enabled = true;
        CG_CardGetRward_Ask cG_CardGetRward_Ask = new CG_CardGetRward_Ask();
        cG_CardGetRward_Ask.Type = 1;
        cG_CardGetRward_Ask.TabId = cardFlopBases[2].Id;
        NetworkSystem.Instance.SendMessage(cG_CardGetRward_Ask);
    }
    void CardBtnClick4()
    {
        if (activeValue < cardFlopBases[3].ActiveLimit)
        {
            MessageTipManager.ShowTips(171035);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22043, 1f);
        FanPaiItemArr[3].transform.Find("Scale").gameObject.GetComponent<Animator>().enabled = true;
        CG_CardGetRward_Ask cG_CardGetRward_Ask = new CG_CardGetRward_Ask();
        cG_CardGetRward_Ask.Type = 1;
        cG_CardGetRward_Ask.TabId = cardFlopBases[3].Id;
        NetworkSystem.Instance.SendMessage(cG_CardGetRward_Ask);
    }

    //界面回到原点
    public void ResetPosition(bool isActive)
    {
        // Passing false moves the panel to (5000, 5000) instead of deactivating it, so the
        // GameObject stays active; passing true puts it back at (100, 15).
        if (isActive)
            transform.localPosition = new Vector3(100, 15, 0);
        else
            transform.localPosition = new Vector3(5000, 5000, 0);
    }
}
