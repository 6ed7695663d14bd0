/*
 * Shows one reward entry from an FB_MergeTouZi row and lets the player claim it. Init fills the
 * labels and picks which of four state objects to show from GetStage. GetStage reads two
 * mission-data values, a packed last-login date and a claimed-bits mask, and compares them with
 * the server clock. A click on the claim button checks GetStage again before sending a claim
 * request. Otherwise the click opens a confirm box whose OK sends a CG_MergeTouZiType request.
 * Awake must run before Init, because Init uses the labels that Awake fetches.
 */
using System;
using Games.Item;
using FB.PB;
using Shark;
using UnityEngine;

public class MergeTouZiItem : ComponentBase
{
    public GameObject m_Opened;
    public GameObject m_CanOpen;
    public GameObject m_NoOpen;
    public GameObject m_Miss;
    public UIItemCtrl m_ItemCtrl;
    public UILabel m_MoneyNum;
    public UILabel m_Label;
    public FB_MergeTouZi vCurTab;
    public UILabel m_Des;
    /// <summary>
    /// Item id whose icon is shown in m_ItemCtrl for every row; Init builds a CItem with only this
    /// id set.
    /// </summary>
    const int BindYuanBaoItemId = 160000030;
    /// <summary>
    /// Display bit flags taken from item show type list 5801 and passed to ChangeItem in Init.
    /// </summary>
    private int m_BitNum = 0;
    string effectName = "WSUIeffect/WS_UI_anniutishi_01_small";
    
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5801);
        // The attribute list's game objects are read by fixed position 0 to 7, so the prefab's
        // list order must match these indices.
        var attr = GetAttrList();
        m_Opened = attr.m_lstGameObj[0];
        m_CanOpen = attr.m_lstGameObj[1];
        m_NoOpen = attr.m_lstGameObj[2];
        m_Miss = attr.m_lstGameObj[3];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[4]);
        m_MoneyNum = attr.m_lstGameObj[5].GetComponent<UILabel>();
        m_Label = attr.m_lstGameObj[6].GetComponent<UILabel>();
        m_Des =  attr.m_lstGameObj[7].GetComponent<UILabel>();

        // Only the CanOpen and NoOpen objects get click handlers here; the Opened and Miss objects
        // have none.
        UIEventListener.Get(m_CanOpen).onClick = OnClickOpen;
        UIEventListener.Get(m_NoOpen).onClick = OnClickNoOpen;

        EffectManager.Instance.CreateEffect(effectName, m_CanOpen, 0, effectName);
        // OnEnable is called directly so its logic also runs once at creation.
        OnEnable();
    }

    public void Init(FB_MergeTouZi vTab)
    {
        vCurTab = vTab;
        m_Label.text = vCurTab.Name;
        m_MoneyNum.text = vCurTab.MoneyNum.ToString();
        // Within this class, only a later Init call changes which state objects are shown; the
        // stage is read once here.
        var eType = (EStageType)GetStage();
        
        // A StrId of -1 means the row has no description, so the label is hidden instead of looked
        // up.
        if(vCurTab.StrId == -1)
            m_Des.gameObject.SetActive(false);
        else
            m_Des.text = StrDictionary.GetClientDictionaryString(vCurTab.StrId);

        switch (eType)
        {
            case EStageType.Type_CanOpen:
                m_CanOpen.SetActive(true);
                m_Opened.SetActive(false);
                m_NoOpen.SetActive(false);
                m_Miss.SetActive(false);
                break;
            case EStageType.Type_Miss:
                m_CanOpen.SetActive(false);
                m_Opened.SetActive(false);
                m_NoOpen.SetActive(false);
                m_Miss.SetActive(true);
                break;
            case EStageType.Type_NoOpen:
                // Row ID 0 shows the claim button even while not yet claimable; a click then fails
                // the stage check in OnClickOpen and falls through to the confirm box.
                if(vTab.ID == 0)
                {
                    m_CanOpen.SetActive(true);
                    m_NoOpen.SetActive(false);
                }
                else
                {
                    m_CanOpen.SetActive(false);
                    m_NoOpen.SetActive(true);
                }
                m_Opened.SetActive(false);
                m_Miss.SetActive(false);
                break;
            case EStageType.Type_Opened:
                m_CanOpen.SetActive(false);
                m_Opened.SetActive(true);
                m_NoOpen.SetActive(false);
                m_Miss.SetActive(false);
                break;
        }

        var tCitem = new CItem();
        tCitem.ItemId = BindYuanBaoItemId;
        m_ItemCtrl.ChangeItem(tCitem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }
    /// <summary>
    /// 得到当前状态
    /// </summary>
    /// <returns></returns>
    public int GetStage()
    {
        // Both values come from mission data: Login is a packed date, and Stage is a bitmask in
        // which bit RewardDay marks that reward as claimed.
        var Login = GameManager.gameManager.MissionManager.
       Missions.GetMissionDataById(EMissionDataId.Mission_ShenQuYuanBao_LastLoginData);
        var Stage = GameManager.gameManager.MissionManager.
        Missions.GetMissionDataById(EMissionDataId.Mission_ShenQuYuanBao_Award);
        // 服务器时间
        var NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // NowTime multiplies CurServerTime by 10000, which turns milliseconds into DateTime ticks
        // counted from year 1.
        var FromInt = vCurTab.RewardDay;
        // With no stored login (0) the date stays at year 1, so the day gap is far above 7 and the
        // result is NoOpen.
        DateTime ILoginDT = new DateTime(1, 1, 1);
        if (Login != 0)
        {
            // Login packs a date as YYMMDD digits: year = Login / 10000 + 2000, month = the middle
            // two digits, day = the last two.
            ILoginDT = new DateTime(Login / 10000 + 2000, Login / 100 % 100, Login % 100);
        }

        // The day gap d is truncated to whole days. With R = RewardDay the outcome is: d > 7 gives
        // NoOpen, bit R set gives Opened, d < R-1 gives NoOpen, R == 0 gives CanOpen, d == R-1
        // gives CanOpen, and anything else gives Miss. For example, with R = 3, d of 0 to 1 is
        // NoOpen, d of 2 is CanOpen and d of 3 to 7 is Miss.
        if ((int)(NowTime - ILoginDT).TotalDays <= 7)
        {
            if (!BitOperator.GetBitFlag(Stage, FromInt))
            {
                if ((int)(NowTime - ILoginDT).TotalDays >= FromInt - 1)
                {
                    if ((int)(NowTime - ILoginDT).TotalDays <= 7)
                    {
                        // For R = 0 the d >= R-1 test passes for every d of -1 or more, so this
                        // reward stays claimable for the whole window until it is claimed.
                        if (FromInt == 0 && !BitOperator.GetBitFlag(Stage, FromInt))
                        { // 未领取当前足够领取天数的新手大礼包
                            return (int)EStageType.Type_CanOpen;
                        }

                        if (FromInt != 0 && !BitOperator.GetBitFlag(Stage, FromInt))
                        { // 未领取当前足够领取天数的礼包
                            if ((int)(NowTime - ILoginDT).TotalDays == FromInt -1)
                            {
                                return (int)EStageType.Type_CanOpen;
                            }
                        }

                        // The single claim day has passed without a claim, so the reward is shown
                        // as missed.
                        return (int)EStageType.Type_Miss;


                    }
                }
                return (int)EStageType.Type_NoOpen;
            }
            else
            {
                // 已领取过
                return (int)EStageType.Type_Opened;
            }
        }
        return (int)EStageType.Type_NoOpen;
    }
   
    /// <summary>
    /// The stage is computed again at click time, so a claim is sent only if the reward is
    /// claimable now, not merely when Init ran.
    /// </summary>
    public void OnClickOpen(GameObject vObj)
    {
        if ((EStageType)GetStage() == EStageType.Type_CanOpen)
        {
            // 按钮音效
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            var vaskdata = new CG_YueKa_Ask();
            vaskdata.AskType = (int)CG_YueKa_Ask.ASKTYPE.CG_MergeTouZi;
            // nTimes carries the row ID to say which reward is being claimed.
            vaskdata.nTimes = vCurTab.ID;
            NetworkSystem.Instance.SendMessage(vaskdata);
        }
        else
        {
            // 按钮音效
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            // The type row is looked up by ID / 100; for example, ID 305 gives type 3. If that row
            // is missing, the box opens with an empty message.
            var tab = FB_MergeTouZiTypeProvider.Instance.GetDataById(vCurTab.ID / 100);
            var MsgStr = string.Empty;
            if (tab != null)
                MsgStr = StrDictionary.GetClientDictionaryString(38231, tab.MoneyConsum, tab.MoneyNum);

            // Only OK has a callback; cancel just closes the box.
            MessageBoxLogic.OpenOKCancelBox(MsgStr, null, OnClickOk);
        }
    }

    void OnClickOk(object param)
    {
        var vaskdata = new CG_YueKa_Ask();
        // This request carries only the ask type, with no row or type ID.
        vaskdata.AskType = (int)CG_YueKa_Ask.ASKTYPE.CG_MergeTouZiType;
        NetworkSystem.Instance.SendMessage(vaskdata);
    }

    public void OnClickNoOpen(GameObject vObj)
    {
        // 按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        var Login = GameManager.gameManager.MissionManager.
       Missions.GetMissionDataById(EMissionDataId.Mission_ShenQuYuanBao_LastLoginData);
        // 服务器时间
        var NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        DateTime ILoginDT = new DateTime(1, 1, 1);
        if (Login != 0)
        {
            ILoginDT = new DateTime(Login / 10000 + 2000, Login / 100 % 100, Login % 100);
        }
        // Beyond 7 days, or with no stored login, the window is over and tip 38105 is shown.
        if ((int)(NowTime - ILoginDT).TotalDays > 7)
        {
            MessageTipManager.ShowTips(38105);
            return;
        }
        else
        {
            // The tip gets the days left until claimable, RewardDay - d - 1; for example,
            // RewardDay 5 and d 1 give 3.
            MessageTipManager.ShowTips(38106, vCurTab.RewardDay - (int)(NowTime - ILoginDT).TotalDays - 1);
        }
    }
    
    /// <summary>
    /// Values start at 1; GetStage returns them as int and callers cast them back.
    /// </summary>
    enum EStageType
    {
        Type_Opened = 1,
        Type_CanOpen,
        Type_NoOpen,
        Type_Miss
    }
}
