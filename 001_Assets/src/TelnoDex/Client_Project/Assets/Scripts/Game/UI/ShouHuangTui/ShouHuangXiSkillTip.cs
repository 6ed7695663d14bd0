/*
 * Shows a tooltip for one ShouHuangXi skill. An event carrying a skill data id and a screen-space
 * position fills the icon, name, description, cooldown and unlock condition from config tables,
 * then sizes the background and clamps the tip's position. The handler is registered in Awake and
 * removed in OnDestroy. Every frame, Update checks for a click or touch outside the background
 * collider and closes the UI through UIManager when one lands elsewhere.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.Item;
using Module.Log;
using Shark;

public class ShouHuangXiSkillTip : ComponentBase
{
    #region 私有属性
    /// 技能图标
    private UISprite m_SkillIcon;
    /// 技能名称
    private UILabel m_SkillName;
    /// 锚点
    private UIWidget m_AnchorWidget;
    /// 背景框体
    private UISprite m_BgIcon;
    /// 技能描述
    private UILabel m_SkillDesc;
    /// 解锁限制
    private UILabel m_LimitLabel;
    /// CD
    private UILabel m_CDLab;
    /// <summary>
    /// Re-read on each access, so it reflects the player data at the time of the call.
    /// </summary>
    private ShenShouData ShenShouData { get { return GameManager.gameManager.PlayerDataPool.ShenShouData; } }
    #endregion

    #region 方法
    /// <summary>
    /// 缩放动画
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        // 锚点
        if (null != m_AnchorWidget)
        {
            // The right side pivots at the top left and moves each child right by half the widget
            // width; the left side mirrors this. A width of 400 puts children at x 200 or x -200.
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            // Reuses an existing TweenScale or adds one, then configures a one-shot scale from
            // zero to one over 0.25 seconds that ignores time scale.
            TweenScale tween = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (null == tween)
            {
                tween = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }

            tween.from = Vector3.zero;
            tween.to = new Vector3(1f, 1f, 1f);
            tween.style = UITweener.Style.Once;
            tween.duration = 0.25f;
            tween.delay = 0f;
            tween.ignoreTimeScale = true;
            
            AnimationCurve curve = new AnimationCurve();
            curve.AddKey(new Keyframe(0.0f, 0.001708984f, 2.513753f, 2.513753f));
            curve.AddKey(new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f));
            curve.AddKey(new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
            tween.animationCurve = curve;
        }
    }

    private void InitInspector()
    {
        // This guard makes binding run once; a non-null icon means the fields are already set.
        if (null != m_SkillIcon)
        {
            return;
        }
        
        // These indices must match the prefab's AttributeList layout; button 0 is the close
        // button.
        AttributeList inspector = GetAttrList();
        m_SkillIcon = inspector.m_lstSprite[0];
        m_BgIcon = inspector.m_lstSprite[1];
        m_AnchorWidget = inspector.m_lstGameObj[0].GetComponent<UIWidget>();

        var labels = inspector.m_lstLabel;
        m_SkillName = labels[0];
        m_SkillDesc = labels[1];
        m_LimitLabel = labels[2];
        m_CDLab = labels[3];
        
        Utils.RegistButtonOnClickEnvent(inspector.m_lstUIButton[0], OnCloseBtnClick);
    }
    
    public override void Awake()
    {
        InitInspector();
        HandleOnEnable();
    }

    public override void Update()
    {
        // Polled every frame, so the tip closes on the same frame as the outside click.
        CheckToClose();
    }

    public override void OnDestroy()
    {
        HandleOnDisable();
    }

    public void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, Vector3>(EEventType.Event_ShouHuangXiSkillTip, InitShouHuangXiSkillTip);
    }

    public void HandleOnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, Vector3>(EEventType.Event_ShouHuangXiSkillTip, InitShouHuangXiSkillTip);
    }

    private void InitShouHuangXiSkillTip(int vDataId, Vector3 pos)
    {
        // The tip always animates as the left side, and UpdateSize below also gets false, so the
        // right-edge clamp is never applied on this path.
        ScaleEffect(false);
        
        FB_ShouHuangXiSkill fbSkill = FB_ShouHuangXiSkillProvider.Instance.GetDataById(vDataId);
        // A missing skill or passive skill row stops here; the animation is already set up, but
        // the labels keep their previous contents.
        if (null == fbSkill)
        {
            return;
        }
        
        FB_PassiveSkillBase passiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(fbSkill.PassiveSkillId);
        if (null == passiveSkillBase)
        {
            return;
        }
        
        UIManager.SetSkillIcon(m_SkillIcon, passiveSkillBase.Icon);
        m_SkillName.text = passiveSkillBase.Name;
        m_SkillDesc.text = StrDictionary.GetClientDictionaryString(passiveSkillBase.SkillDescId);
        // Negative times are clamped to 0; a CDTime of 1500 shows 1.5 followed by Utils.Second,
        // and a missing cooldown row shows 0.
        UIManager.SetLabel(m_CDLab, Mathf.Max(0,GetCoolDownTime(passiveSkillBase.CoolDownTime)) + Utils.Second);

        string limitText = string.Empty;
        // UnlockType 1 compares ShouHuangXiUnLockCount with UnlockParam, and every other type
        // compares ShouHuangXiLevel. When below the requirement, the current value is wrapped in
        // the color tag pair before formatting.
        if (fbSkill.UnlockType == 1)
        {
            var openLevel = ShenShouData.ShouHuangXiUnLockCount;
            if (openLevel < fbSkill.UnlockParam)
            {
                limitText = StrDictionary.GetClientDictionaryString(30070011, "[ff5d6b]" + openLevel.ToString() + "[-]",
                    fbSkill.UnlockParam);
            }
            else
            {
                limitText = StrDictionary.GetClientDictionaryString(30070011, openLevel,
                    fbSkill.UnlockParam);
            }
        }
        else
        {
            var openLevel = ShenShouData.ShouHuangXiLevel;
            if (openLevel < fbSkill.UnlockParam)
            {
                limitText = StrDictionary.GetClientDictionaryString(30070012, "[ff5d6b]" + openLevel.ToString() + "[-]", fbSkill.UnlockParam);
            }
            else
            {
                limitText = StrDictionary.GetClientDictionaryString(30070012, openLevel, fbSkill.UnlockParam);
            }
        }

        m_LimitLabel.text = limitText;
        UpdateSize(pos, false);
    }

    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int bg_width = m_BgIcon.width;
        // Height is 128 plus the description height plus 15, which places the limit row, plus 40
        // more. A description of 60 puts the limit row at y -203 with a background of 243.
        int bg_height = 128;
        bg_height += m_SkillDesc.height;
        bg_height += 15;
        m_LimitLabel.transform.parent.localPosition = new Vector3(0, -bg_height);
        bg_height += 40;
        // Moves the tip left by half its width, so pos ends up at its horizontal center.
        pos.x -= (bg_width / 2);
        m_BgIcon.height = bg_height;

        UIRoot root = UIRoot.list[0];
        if (null == root)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // If the bottom would fall below the root's lower edge, pos.y is raised. With manualHeight
        // 720 (half 360), height 243 and pos.y -200, 160 < 243 gives pos.y = -117.
        float fUIRootHalfHeight = root.manualHeight / 2;
        if (pos.y + fUIRootHalfHeight < m_BgIcon.height)
        {
            pos.y = m_BgIcon.height - fUIRootHalfHeight;
        }

        float fUIRootHalfWidth = root.manualWidth / 2;
        // Horizontal clamping against the right edge happens only for the right side.
        if (bIsRight)
        {
            if (pos.x + (bg_width / 2) > fUIRootHalfWidth)
            {
                pos.x = fUIRootHalfWidth - (bg_width / 2);
            }
        }
        
        this.transform.localPosition = pos;
    }

    private float GetCoolDownTime(int nId)
    {
        float time = 0;
        FB_CoolDownTime cDTime = FB_CoolDownTimeProvider.Instance.GetDataById(nId);
        if (cDTime != null)
        {
            // CDTime is in milliseconds and is converted to seconds.
            time = cDTime.CDTime / 1000f;
        }
        return time;
    }

    public void CheckToClose()
    {
        // Editor and standalone builds use the mouse; other platforms use touches.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool success = true;
                Vector3 pos = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(pos);
                // A ray hitting the background collider keeps the tip open; a click on anything
                // else, or on nothing, closes it.
                foreach (var v in Physics.RaycastAll(ray))
                {
                    if (v.collider.gameObject == m_BgIcon.gameObject)
                    {
                        success = false;
                        break;
                    }
                }

                if (success)
                {
                    OnCloseBtnClick();
                    return;
                }
            }
        }
        else if (UnityEngine.Input.touchCount > 0)
        {
            bool success = true;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // A touch in Moved, Ended or Stationary keeps the tip open this frame; only other
                // phases are raycast. So it closes only when every touch is in another phase and
                // misses the background.
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                {
                    success = false;
                    break;
                }
                else
                {
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    foreach (var v in Physics.RaycastAll(ray))
                    {
                        if (v.collider.gameObject == m_BgIcon.gameObject)
                        {
                            success = false;
                            break;
                        }
                    }
                }

                if (!success)
                {
                    break;
                }
            }

            if (success)
            {
                OnCloseBtnClick();
            }
        }
    }

    public void OnCloseBtnClick()
    {
        // Closing goes through UIManager by UI id rather than acting on this object directly.
        UIManager.CloseUI(EUIID.UI_ShenShouShouHuang_XiSkill_Tip);
    }
    #endregion
}
