/*
 * One tab button in a right-side tab strip, driven by a row of FB_UIInfo and the tab's index in
 * it. Awake binds the background, icon, label, red point and new icon from the attribute list. A
 * background sprite named "tab_bg" marks the animated variant, whose background is tweened. Init
 * stores the row, index and owner callback, starts the tab unselected and computes the new icon.
 * Clicking an unselected tab calls the owner callback and fires selection events, and SetSelect
 * swaps the sprite and colored label and, on selection, asks the server to clear the new-icon
 * flag.
 */
using System;
using System.Text;
using Shark;
using UnityEngine;

public class UICommonRightDiamondTabItem : ComponentBase
{
    [HideInInspector]
    public GameObject obj;

    public UISprite bg;
    public UISprite sprite;
    public UILabel label;
    public GameObject redPoint;
    public GameObject newIcon;

    [HideInInspector]
    public int tabId = -1;
    [HideInInspector]
    public int functionId = -1;

    /// <summary>
    /// Set only by SetSelect; OnClick ignores clicks while it is true.
    /// </summary>
    public bool Selected { get; private set; }
    private FB_UIInfo data;
    private Action<int> callBack;

    /// <summary>
    /// True when the background sprite is "tab_bg". Such tabs show the background during tweens;
    /// other tabs show it only while selected.
    /// </summary>
    public bool bUICommonRightDiamondTabs1 = false;
    private TweenPosition m_ShowTweenPos;
    private TweenAlpha m_ShowTweenAlpha;
    private TweenPosition m_HideTweenPos;
    private TweenAlpha m_HideTweenAlpha;

    public override void Awake()
    {
        var attributeList = GetAttrList();
        var gameObjs = attributeList.m_lstGameObj;
        bg = gameObjs[0].GetComponent<UISprite>();
        sprite = gameObjs[1].GetComponent<UISprite>();
        label = gameObjs[2].GetComponent<UILabel>();
        redPoint = gameObjs[3];
        newIcon = gameObjs[4];

        if (bg.spriteName.Equals("tab_bg"))
        {
            bUICommonRightDiamondTabs1 = true;
        }
    
        if (bUICommonRightDiamondTabs1)
        {
            InitTween();
        }
    }

    public override void OnDestroy()
    {
    }

    /// <summary>
    /// Must be called before SetSelect or OnClick, since both read data and tabId. A functionId of
    /// -1 means the tab has no function entry and no new icon.
    /// </summary>
    public void Init(FB_UIInfo info, int tabId, GameObject obj, Action<int> callBack)
    {
        ProfilerUtil.BeginSample("UICommonRightDiamondTabItem.Init");
        this.tabId = tabId;
        this.obj = obj;
        this.callBack = callBack;
        this.data = info;
        this.functionId = data.GetDimondTabFunctionIdList(tabId);
        SetSelect(false);
        bg.gameObject.SetActive(false);
        // Each Init call adds one more delegate to the button's onClick list.
        obj.GetComponent<ProUIButton>().onClick.Add(new EventDelegate(OnClick));
        
        if (functionId != -1)
        {
            FB_FunctionBase configData = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
            // The new-icon logic applies only to mission-flag ids 400-799: the icon shows when the
            // function enables it and its flag is set. Function 536 also shows it when flag 1009
            // is set.
            if (configData.MFId >= 400 && configData.MFId <= 799)
            {
                bool bMF = configData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)configData.MFId);
                if (functionId == 536)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)1009))
                    {
                        bMF = true;
                    }
                }
                newIcon.SetActive(bMF);
            }
        }
        else
        {
            newIcon.SetActive(false);
        }

        ProfilerUtil.EndSample();
    }

    private void OnClick()
    {
        if (!Selected)
        {
            callBack(this.tabId);
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, this.tabId);
            CEventManager.Instance.FireEvent(EEventType.Event_EquipQHCancel, false);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
    }

    /// <summary>
    /// Label text is an NGUI color tag followed by the tab text, e.g. "[2D303C]" plus the label for
    /// most rows when selected. Rows with Id 519, 582 and 592 use their own colors, and 592 adds an
    /// outline when selected.
    /// </summary>
    public void SetSelect(bool state)
    {
        StringBuilder sb = MyStrBuilder.Get();
        Selected = state;
        if (state)
        {
            sprite.spriteName = data.GetDiamondTabSelectSpriteList(tabId);
            label.effectStyle = UILabel.Effect.None;

            if (data.Id == 519)
            {
                sb.Append("[66362f]");
            }
            else if (data.Id == 582)
            {
                sb.Append("[712323]");
            }
            else if (data.Id == 592)
            {
                sb.Append("[FFEAC5]");
                label.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                sb.Append("[2D303C]");
            }
        }
        else
        {
            sprite.spriteName = data.GetDiamondTabDefaultSpriteList(tabId);
            if (data.Id == 519)
            {
                sb.Append("[66362f]");
            }
            else if (data.Id == 582)
            {
                sb.Append("[FFEAC5]");
            }
            else
            {
                 sb.Append("[B8D7FF]");
            }
            label.effectStyle = UILabel.Effect.None;

        }

        sb.Append(data.GetDimondTabLabelList(tabId));
        string sLabel = sb.ToString();
        MyStrBuilder.Recycle(sb);

        label.text = sLabel;
        if (!bUICommonRightDiamondTabs1)
        {
            bg.gameObject.SetActive(Selected);
        }
        sprite.MakePixelPerfect();

        if (!Selected)
        {
            return;
        }
        // Selecting a tab whose new icon is flagged sends CG_CancelNewIcon_Ask for its flag id,
        // and also for 1009 on function 536, then hides the icon locally.
        if (functionId != -1)
        {
            FB_FunctionBase configData = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
            if (configData.MFId >= 400 && configData.MFId <= 799)
            {
                if (configData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)configData.MFId))
                {
                    CG_CancelNewIcon_Ask msg = new CG_CancelNewIcon_Ask();
                    msg.MFId = configData.MFId;
                    NetworkSystem.Instance.SendMessage(msg);
                    if (newIcon.activeSelf)
                    {
                        newIcon.SetActive(false);
                    }
                }
                if (functionId == 536)
                {
                    CG_CancelNewIcon_Ask msg = new CG_CancelNewIcon_Ask();
                    msg.MFId = 1009;
                    NetworkSystem.Instance.SendMessage(msg);

                    if (newIcon.activeSelf)
                    {
                        newIcon.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the hide pair of tweens from their start; applies to the animated variant only.
    /// </summary>
    public void PlayTween()
    {
        if (!bUICommonRightDiamondTabs1)
        {
            return;
        }

        bg.gameObject.SetActive(true);
        m_HideTweenPos.PlayForward();
        m_HideTweenPos.ResetToBeginning();

        m_HideTweenAlpha.PlayForward();
        m_HideTweenAlpha.ResetToBeginning();
    }

    /// <summary>
    /// Plays the show pair of tweens the same way; used on the newly selected tab.
    /// </summary>
    public void PlayReverseTween()
    {
        if (!bUICommonRightDiamondTabs1)
        {
            return;
        }

        bg.gameObject.SetActive(true);
        m_ShowTweenPos.PlayForward();
        m_ShowTweenPos.ResetToBeginning();

        m_ShowTweenAlpha.PlayForward();
        m_ShowTweenAlpha.ResetToBeginning();
    }

    private void TweenFinish()
    {
        bg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Component order on bg matters: the first TweenPosition and TweenAlpha are the hide tweens
    /// and the second ones are the show tweens; fewer than two of either throws.
    /// </summary>
    private void InitTween()
    {
        var tweenPosArray = bg.GetComponents<TweenPosition>();
        var tweenAlphaArray = bg.GetComponents<TweenAlpha>();
        m_HideTweenPos = tweenPosArray[0];
        m_ShowTweenPos = tweenPosArray[1];

        m_HideTweenAlpha = tweenAlphaArray[0];
        m_ShowTweenAlpha = tweenAlphaArray[1];
    }

    /// <summary>
    /// Title text for this tab index, taken from the same UI info row.
    /// </summary>
    public string GetTitleString()
    {
        return data.GetCommonTitleTextList(tabId);
    }

    public void SetRedPoint(bool bShow)
    {
        redPoint.SetActive(bShow);
    }
}
