/*
 * Lets the player bind a phone number: an area code is chosen through CountryRegionPanel, a
 * verification code is requested, and then the phone, code and area code are submitted through
 * ChanConnector. The resend cooldown is 60 seconds from PlayerDataPool.SendVerifyCodeTime, which
 * is stored outside this panel, so a cooldown that started earlier still applies when the panel
 * reopens. A frame update timer drives the countdown label, and Update removes that timer once the
 * cooldown ends.
 */
using Common;
using Common.Utils;
using Games;
using GUI;
using Shark;
using UnityEngine;
public class AccountBindingPanel : ComponentBase
{
    private UIInput Input_Phone;
    private UIInput Input_VerificationCode;
    private UILabel RegionText;
    private UILabel ResendText;

    private CountryRegionPanel m_CountryRegionPanel;

    /// <summary>
    /// Static, so the number last submitted for binding outlives this panel instance; it is set
    /// after the bind request is sent.
    /// </summary>
    public static string BindPhone;

    /// <summary>
    /// Row id in FB_AreaCodeProvider for the chosen area; stays 1 until SetSelection changes it.
    /// </summary>
    private int m_SelectID = 1;

    private EntityBlackCardPanel m_ParentPanel;
    void InitInspector()
    {
        AttributeList vList = GetAttrList();
        Input_Phone = vList.m_lstGameObj[0].GetComponent<UIInput>();
        Input_VerificationCode = vList.m_lstGameObj[1].GetComponent<UIInput>();
        m_CountryRegionPanel = CheckAndAddComp<CountryRegionPanel>(vList.m_lstGameObj[2]);

        vList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        vList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickRegion));
        vList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickResend));
        vList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickBind));
        RegionText = vList.m_lstLabel[0];
        ResendText = vList.m_lstLabel[1];

        // onSelect fires on both focus gain and focus loss; the handler uses its bool to tell the
        // two apart.
        UIEventListener.Get(Input_Phone.gameObject).onSelect = OnInputPhoneLoseFocus;
    }

    

    public override void Awake()
    {                                              
        InitInspector();
        // OnEnable and Start are called by hand here, and the frame timer created last is what
        // makes Update run each frame.
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }


    void Start()
    {
               
    }

    public override void OnEnable()
    {
    
    }

    public override void OnDisable()
    {
        TimerManager.Inst.RemoveUpdateTimer(updateTimerType, this);
    }

    public override void Update()
    {
        // Example: the code was sent at time 100 and it is now 130, so the label gets (int)(60 -
        // 130 + 100) = 30 seconds left.
        if (Time.time - GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime < 60f)
        {
            string showStr = StrDictionary.GetClientDictionaryString(60000002);
            ResendText.text = string.Format(showStr, (int)(60f - Time.time + GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime));
        }
        else
        {
            ResendText.text = StrDictionary.GetClientDictionaryString(60000003);
            // Removing the timer stops Update until OnClickResend or Init creates it again.
            TimerManager.Inst.RemoveUpdateTimer(updateTimerType, this);
        }
    }

    public void Init(EntityBlackCardPanel panel)
    {
        m_ParentPanel = panel;
        // The hint text is written into the input's value itself rather than a separate
        // placeholder; OnInputPhoneLoseFocus clears it and restores it.
        Input_Phone.value = StrDictionary.GetClientDictionaryString(60000004);
        SetSelection(m_SelectID);
        if (GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime < 0f || Time.time - GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime >= 60f)
            ResendText.text = StrDictionary.GetClientDictionaryString(60000003);
        // The countdown timer starts only while a send from the last 60 seconds is still cooling
        // down.
        if (GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime > 0f && Time.time - GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime < 60f)
        {

            CreateUpdateTimer(UpdateTimerType.FRAME);
        }
    }

    public void SetSelection(int id)
    {
        m_SelectID = id;
        FB_AreaCode areaCode = FB_AreaCodeProvider.Instance.GetDataById(m_SelectID);
        RegionText.text = $"{areaCode.Name}（+{areaCode.FrontNumber}）";
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    void OnClickRegion()
    {
        UIAnimationUtil.AddPopUIAnimation(2, m_CountryRegionPanel.gameObject);
        m_CountryRegionPanel.Init(this);
    }

    void OnClickBind()
    {
        // The area code is sent as the decimal string of FrontNumber for the selected row.
        ChanConnector.getBindPhoneAccount(FB_AreaCodeProvider.Instance.GetDataById(m_SelectID).FrontNumber.ToString(), Input_Phone.value, Input_VerificationCode.value);
        BindPhone = Input_Phone.value;
    }

    void OnClickResend()
    {
        if (GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime < 0f || Time.time - GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime >= 60f)
        {
            ChanConnector.getVerifyCodeCheck(FB_AreaCodeProvider.Instance.GetDataById(m_SelectID).FrontNumber.ToString(), Input_Phone.value);
            // The send time is stamped before the timer starts, so the first Update already sees
            // the full 60 seconds.
            GameManager.gameManager.PlayerDataPool.SendVerifyCodeTime = Time.time;
            CreateUpdateTimer(UpdateTimerType.FRAME);
        }
    }

    private void OnInputPhoneLoseFocus(GameObject go, bool state)
    {
        // On focus the hint text is cleared so typing starts from empty; on blur an empty field
        // gets the hint back.
        if (state)
        {
            if (Input_Phone.value == StrDictionary.GetClientDictionaryString(60000004))
            {
                Input_Phone.value = "";
            }
        }
        else
        {
            if (Input_Phone.value == "")
            {
                Input_Phone.value = StrDictionary.GetClientDictionaryString(60000004);
            }
        }
    }
}
