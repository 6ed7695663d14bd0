/*
 * Drives one reward card of a buy-now, refund-later event. Init picks a preview by the row's Type
 * (a character model, a main-player fitting, or a fake object rendered into a texture) and shows a
 * combat value worked out from table ratios. UpdateState reads the player's LingYuanGouData record
 * for this row: a missing record means not bought, and state 1 means the refund has been claimed.
 * While bought but unclaimed, a one-second timer counts down to the refund date, then sets canGet.
 * OnClick asks for a purchase confirmation, opens the mall or sends a claim request depending on
 * these flags. EndActivity blocks any further buying.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using System;
using Games.FakeObject;
using Games.Model;
using Games.Pet;
using Games.Item;
using Games.Smith;
using Game.UI.Tips;

public class PurchaseAndRestitutItem : ComponentBase
{
    private UILabel name;
    private UISprite tipSprite;
    private UILabel timeLabel;
    /// <summary>
    /// -1 means no countdown timer is running. UpdateState, UpdateTime and OnDestroy all keep this
    /// convention so a second timer is never stacked.
    /// </summary>
    private int timerId = -1;
    private UISprite moneySprite1;
    private UISprite moneySprite2;
    private GameObject hasBuy;
    private GameObject hasGot;
    private GameObject button;
    private UISprite buttonSprite;
    private UILabel numLabel;
    private UILabel buttonLabel;
    private GameObject redPoint;
    /// <summary>
    /// Starts true and is cleared only by EndActivity. It is checked only for cards that have not
    /// been bought.
    /// </summary>
    private bool canBuy = true;
    private FakeObject fakeObject;
    private UITexture texture;
    private GameObject showTipsBtn;
    private GameObject bg;
    /// <summary>
    /// Filled by Init from the matching pet, star soul, fitting or wing row, and inserted into the
    /// purchase confirmation text.
    /// </summary>
    private string nameStr = "";

    public FB_PurchaseAndRestitut data;
    private SMDLingYuanGou serverData;
    private UIModel m_Model;
    private CombatShow combatShow;

    /// <summary>
    /// Unit suffixes for day, hour, minute and second, taken from Utils in Awake and appended after
    /// each number in the countdown text.
    /// </summary>
    private string d = "";
    private string h = "";
    private string m = "";
    private string s = "";
    private string effectName1 = "WSUIeffect/WS_UI_saoguang_02";
    private string effectName2 = "WSUIeffect/WS_ui_0yuangou_01";

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        name = attr.m_lstGameObj[0].GetComponent<UILabel>();
        tipSprite = attr.m_lstGameObj[1].GetComponent<UISprite>();
        timeLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        moneySprite1 = attr.m_lstGameObj[3].GetComponent<UISprite>();
        moneySprite2 = attr.m_lstGameObj[4].GetComponent<UISprite>();
        hasBuy = attr.m_lstGameObj[5];
        hasGot = attr.m_lstGameObj[6];
        button = attr.m_lstGameObj[7];
        buttonSprite = attr.m_lstGameObj[8].GetComponent<UISprite>();
        numLabel = attr.m_lstGameObj[9].GetComponent<UILabel>();
        buttonLabel = attr.m_lstGameObj[10].GetComponent<UILabel>();
        redPoint = attr.m_lstGameObj[11];
        // Game object slots are positional: slot 12 holds the UI model, 13 the tips button, 14 the
        // combat display, 15 the render texture and 16 the background.
        m_Model = CheckAndAddComp<UIModel>(attr.m_lstGameObj[12]);
        combatShow = CheckAndAddComp<CombatShow>(attr.m_lstGameObj[14]);
        showTipsBtn = attr.m_lstGameObj[13];
        texture = attr.m_lstGameObj[15].GetComponent<UITexture>();
        bg = attr.m_lstGameObj[16];

        UIEventListener.Get(button).onClick = OnClick;
        UIEventListener.Get(showTipsBtn).onClick = ShowTips;

        d = Utils.Day;
        h = Utils.Hour;
        m = Utils.Minute;
        s = Utils.Second;

        EffectManager.Instance.CreateEffect(effectName1, name.gameObject);
        EffectManager.Instance.CreateEffect(effectName2, bg);
    }

    public void Init(FB_PurchaseAndRestitut data)
    {
        this.data = data;
        // Zero-based job index from the sect value, e.g. MenPai 20 gives 1. It picks the per-job
        // name, model and item entries.
        int menPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        int index = data.Type;
        switch (index)
        {
            case 1:
                // charMode and value are declared inside case 1, but the whole switch block is one
                // scope, so cases 2 to 4 reuse these variables by assigning to them.
                FB_CharModel charMode = FB_CharModelProvider.Instance.GetDataById(data.GetUIModelIDList(0));
                m_Model.ShowUIModel(charMode.ResPath, charMode.Id, -1, true);
                // The pet mount is matched by its unlock parameter against the first item id, and
                // that same parameter is then used as the pet base id.
                FB_PetMount pet = FB_PetMountProvider.Instance.ListData.Find(a => { return a.UnLockParam == data.GetItemIDList(0); });
                nameStr = pet.Name;
                name.text = data.GetNameDesList(menPai);
                int id = pet.UnLockParam;
                FB_PetBase petData = FB_PetBaseProvider.Instance.GetDataById(id);
                PetData pData = GameManager.gameManager.PlayerDataPool.PetData;
                float value = 0;
                // Combat is the sum over four attribute indices of base value times the
                // attribute's power ratio, e.g. 100 × 2 + 50 × 4 = 400, truncated to long.
                for (int i = 0; i < 4; i++)
                {
                    float foodValue = pData.GetPetAttrBaseValueByIndex(i, petData);
                    int attrId = pData.GetPetAttrId(i);
                    FB_AttrPowerBase attr = FB_AttrPowerBaseProvider.Instance.GetDataById(attrId);
                    value += foodValue * attr.Ratio;
                }
                combatShow.SetCombat((long)value);
                break;
            case 2:
                charMode = FB_CharModelProvider.Instance.GetDataById(data.GetUIModelIDList(0));
                m_Model.ShowUIModel(charMode.ResPath, charMode.Id, -1, true);
                FB_StarSoulUnitBase unit = FB_StarSoulUnitBaseProvider.Instance.ListData.Find(a => { return a.GetUnLockParamList(0) == data.GetItemIDList(0); });
                nameStr = unit.Name;
                name.text = data.GetNameDesList(menPai);
                // The level row id is the unit id times 100 plus 1, e.g. unit 7 gives row 701.
                // Combat uses only its attack times the ratio of attribute row 48.
                FB_StarSoulUnitLevel fuling = FB_StarSoulUnitLevelProvider.Instance.GetDataById(unit.ID * 100+1);
                FB_AttrPowerBase attr1 = FB_AttrPowerBaseProvider.Instance.GetDataById(48);
                value = fuling.Attack * attr1.Ratio;
                combatShow.SetCombat((long)value);
                break;
            case 3:
                // Rebuilds the occupation id from the index, e.g. index 1 gives 20. Sex 1 selects
                // the default model and any other value selects the female model.
                FB_OccupationBase job = FB_OccupationBaseProvider.Instance.GetDataById(menPai * 10 + 10);
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    charMode = FB_CharModelProvider.Instance.GetDataById(job.DefaultModel);
                }
                else
                {
                    charMode = FB_CharModelProvider.Instance.GetDataById(job.FemaleModel);
                }
                // The per-job model id is offset by sex, so Sex 1 uses the table entry and Sex 2
                // uses the entry plus one.
                int modelID = data.GetUIModelIDList(menPai) + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1);
                m_Model.ShowMainPlayerUIModel(charMode.ResPath, modelID, TipsPreviewType.Fit,modelID,true);
                FB_FittingBase fitting = FB_FittingBaseProvider.Instance.ListData.Find(a => { return a.ItemID == data.GetItemIDList(menPai); });
                nameStr = fitting.Name;
                name.text = data.GetNameDesList(menPai);
                // Combat for a fitting is its item's second use parameter doubled.
                value = FB_CommonItemProvider.Instance.GetDataById(fitting.ItemID).UseParamSec * 2;
                combatShow.SetCombat((long)value);
                break;
            case 4:
                // One fake object is kept per card and reused by later Init calls. The scene's
                // fake-object camera renders it into the texture that the UITexture displays.
                if (fakeObject == null)
                {
                    fakeObject = new FakeObject();
                }
                fakeObject.initFakeObject(data.GetUIModelIDList(0), GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1,
                    -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, FakeObjLoadOver);
                texture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
                FB_WingTransmog wing = FB_WingTransmogProvider.Instance.ListData.Find(a => { return a.UnLockItemId == data.GetItemIDList(0); });
                nameStr = wing.Name;
                name.text = data.GetNameDesList(menPai);
                FB_WingBase wingData = FB_WingBaseProvider.Instance.GetDataById(wing.UnlockID);
                value = 0;
                // Each of the three wing attributes is counted only when its power row exists, so
                // an unknown attribute id adds nothing.
                FB_AttrPowerBase tempAttr = FB_AttrPowerBaseProvider.Instance.GetDataById(wingData.Attribute0ID);
                if (tempAttr != null)
                {
                    value += tempAttr.Ratio * wingData.Attribute0Value;
                }
                tempAttr = FB_AttrPowerBaseProvider.Instance.GetDataById(wingData.Attribute1ID);
                if (tempAttr != null)
                {
                    value += tempAttr.Ratio * wingData.Attribute1Value;
                }
                tempAttr = FB_AttrPowerBaseProvider.Instance.GetDataById(wingData.Attribute2ID);
                if (tempAttr != null)
                {
                    value += tempAttr.Ratio * wingData.Attribute2Value;
                }
                combatShow.SetCombat((long)value);
                break;
        }
        // Runs for every Type, including values that match no case and so get no preview or combat
        // value.
        tipSprite.spriteName = data.TipSprite;
        tipSprite.MakePixelPerfect();
        moneySprite1.spriteName = Utils.GetMoneyIcon((MONEYTYPE)data.CostType);
        moneySprite2.spriteName = Utils.GetMoneyIcon((MONEYTYPE)data.CostType);

        UpdateState();
    }

    /// <summary>
    /// Load callback for the case 4 fake object. It queues the show clip, if the model has one, so
    /// the clip starts after the animation already playing.
    /// </summary>
    private void FakeObjLoadOver(string modelName, GameObject resObj, object param1, object param2,
        object param3 = null)
    {

        Animation animation = resObj.GetComponentInChildren<Animation>();
        //动作
        if (animation.GetClip("ui_show_01") != null)
        {
            animation.PlayQueued("ui_show_01");
        }
    }

    /// <summary>
    /// buyState and getState are rebuilt by each UpdateState call and then read by OnClick and
    /// EndActivity.
    /// </summary>
    private bool buyState;
    private bool getState;
    public void UpdateState()
    {
        List<SMDLingYuanGou> ServerData = GameManager.gameManager.PlayerDataPool.LingYuanGouData;
        // The server list holds at most one record per row ID that matters here, and Find returns
        // the first match.
        serverData = ServerData.Find(a =>
        {
            return a.Id == data.ID;
        });
        if (serverData == null)
        {
            buyState = false;
            getState = false;
        }
        else
        {
            buyState = true;
            getState = serverData.state == 1 ? true : false;
        }
        hasBuy.SetActive(buyState);
        // After claiming, the button and countdown are hidden and the collected mark is shown.
        button.SetActive(!getState);
        hasGot.SetActive(getState);
        timeLabel.gameObject.SetActive(!getState);
        if (!buyState)
        {
            buttonSprite.spriteName = "1_public_Tab_Big2";
            numLabel.text = data.CostNum.ToString();
            buttonLabel.text = StrDictionary.GetClientDictionaryString(2080017);
            // Not bought: the button shows the price, and the label shows the refund delay and
            // refund amount.
            timeLabel.text = StrDictionary.GetClientDictionaryString(2080011, data.RestituteTime, data.RestituteNum);
        }
        else
        {
            if (!getState)
            {
                buttonSprite.spriteName = "1_public_Tab_Big0";
                numLabel.text = data.RestituteNum.ToString();
                buttonLabel.text = StrDictionary.GetClientDictionaryString(2000049);
                // The guard stops repeated UpdateState calls, for example from the panel's refresh
                // event, from starting extra timers.
                if (timerId < 0)
                {
                    timerId = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateTime);
                }
                // Called at once so the label is filled right away rather than after the first
                // one-second tick.
                UpdateTime(null);
            }
            else
            {
                TimerManager.Inst.RemoveTimer(timerId);
                timerId = -1;
            }
        }
    }
    private void UpdateTime(object obj)
    {
        // buytime and the server time are in milliseconds. Multiplying by 10000 converts them to
        // DateTime ticks of 100 ns. The refund deadline is the buy time plus RestituteTime days.
        DateTime time = new DateTime(serverData.buytime * 10000);
        time = time.AddDays(data.RestituteTime);
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (now < time)
        {
            TimeSpan span = time - now;
            string str = "";
            // Leading zero units are dropped, e.g. 0 days 2 h 5 m 9 s becomes "2" + h + "5" + m +
            // "9" + s.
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
            else {
                str = span.Seconds + s;
            }
            timeLabel.text = StrDictionary.GetClientDictionaryString(2080005, str, data.RestituteNum);
        }
        else
        {
            // The deadline has passed, so the claim is enabled and the red dot shown. This is the
            // only place canGet is set, and the timer is stopped here.
            canGet = true;
            buttonSprite.spriteName = "1_public_Tab_Big2";
            timeLabel.gameObject.SetActive(false);
            redPoint.SetActive(true);
            TimerManager.Inst.RemoveTimer(timerId);
            timerId = -1;
        }
    }
    /// <summary>
    /// Called by the panel when the event time runs out. Cards already bought are left alone so
    /// their refunds can still be claimed.
    /// </summary>
    public void EndActivity()
    {
        if (!buyState)
        {
            canBuy = false;
            buttonSprite.spriteName = "1_public_Tab_Big0";
        }
    }

    private bool canGet;
    private void OnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        if (!buyState)
        {
            if (canBuy)
            {
                // With enough money a confirmation box opens, and confirming sends a
                // second-password prompt request whose type is 16 plus the row ID, e.g. ID 3 gives
                // 19. Without enough money the mall opens instead.
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.CostType) >= data.CostNum)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(2080006, data.CostNum, nameStr, data.RestituteTime, data.RestituteNum), null, () =>
                    {
                        //二级密码
                        CG_Level2PwdShow pwdShow = new CG_Level2PwdShow();
                        pwdShow.type = 16 + data.ID;
                        NetworkSystem.Instance.SendMessage(pwdShow);
                    });
                }
                else
                {
                    UIManager.ShowUI((int)UIType.GameMallMainUI);
                }
            }
            else
            {
                MessageTipManager.ShowTips(2080013);
            }
        }
        else
        {
            if (!getState)
            {
                // Sends the claim request only after the countdown has finished. The visible state
                // changes later, when UpdateState runs again.
                if (canGet)
                {
                    CG_LingYuanGouGetReward_Ask ask = new CG_LingYuanGouGetReward_Ask();
                    ask.id = data.ID;
                    NetworkSystem.Instance.SendMessage(ask);
                }
                else
                {
                    //未达到领取条件
                    MessageTipManager.ShowTips(2080012);
                }
            }
        }
    }

    /// <summary>
    /// Opens the item tip for the player's job item, anchored at the inner edge of the tips button
    /// in the first UIRoot's local space.
    /// </summary>
    private void ShowTips(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        CItem cItem = new CItem();
        int menPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        cItem.ItemId = data.GetItemIDList(menPai);
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(showTipsBtn.transform.position);
        UIWidget widget = showTipsBtn.GetComponent<UIWidget>();
        bool isLeft = true;
        // A button right of centre gets its tip on its left half-edge, e.g. x 200 with width 80
        // gives 160 and isLeft false. Otherwise the tip is shifted right by the same amount.
        if (pos.x > 0)
        {
            pos.x -= widget.width / 2;
            isLeft = false;
        }
        else
        {
            pos.x += widget.width / 2;
        }
        pos.y += widget.height / 2;
        pos.z = 0;
        Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, isLeft, pos);
    }
    /// <summary>
    /// RemoveTimer is called even when timerId is -1. The fake object is hidden so its render does
    /// not outlive the card.
    /// </summary>
    public override void OnDestroy()
    {
        TimerManager.Inst.RemoveTimer(timerId);
        timerId = -1;
        if (fakeObject != null)
        {
            fakeObject.HideFakeObj(true);
        }
    }
}
