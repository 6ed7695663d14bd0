/*
 * Shows a pop-up tip for a trait's passive skill, filled by an event rather than a direct call.
 * While enabled, it listens for Event_InitTeZhiSkillTip. The handler binds the widgets from
 * AttributeList, plays the scale-in tween on the left-side layout, and fills the icon, name,
 * description and unlock-level line from the passive skill table. It then sizes and places the tip
 * and creates a frame update timer. Update calls CheckToClose, which closes the tip when a press
 * lands outside the background sprite.
 */
using Shark;
using UnityEngine;
using System.Text;
using UnityEngine.Serialization;

public class TipTeZhiSkillItem : ComponentBase {

    /// <summary>
    /// These widgets are private and are filled by InitInspector from the AttributeList indexes,
    /// not from the inspector.
    /// </summary>
    private UISprite m_SkillIcon;
    private UILabel m_SkillName;
    private UIWidget m_AnchorWidget;
    private UISprite m_BgIcon;
    private UILabel m_SkillDesc;
    private UILabel m_LimitLabel;
    
    void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            Transform trans = m_AnchorWidget.transform;
            TweenScale ts = null;

            // Same layout as the trait tip: the pivot corner and a half-width child shift depend
            // on the side, e.g. width 260 puts the children at x = 130 or x = -130.
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < trans.childCount; ++i)
                {
                    trans.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < trans.childCount; ++i)
                {
                    trans.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            // An existing TweenScale is reused and set to go from zero scale to full size over
            // 0.25 s, independent of time scale.
            ts = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (ts == null)
            {
                ts = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            ts.from = Vector3.zero;
            ts.to = new Vector3(1, 1, 1);
            ts.style = UITweener.Style.Once;
            ts.duration = 0.25f;
            ts.delay = 0f;
            ts.ignoreTimeScale = true;
            ts.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }

    void InitInspector()
    {
        // The first bound widget doubles as the done flag, so the AttributeList lookup happens
        // once. The list must hold at least two sprites, one game object and three labels, in this
        // order.
        if (m_SkillIcon != null)
            return;

        var attrList = transform.GetComponent<AttributeList>();
        m_SkillIcon = attrList.m_lstSprite[0];
        m_BgIcon = attrList.m_lstSprite[1];
        m_AnchorWidget = attrList.m_lstGameObj[0].GetComponent<UIWidget>();

        var nameDescList = attrList.m_lstLabel;
        m_SkillName = nameDescList[0];
        m_SkillDesc = nameDescList[1];
        m_LimitLabel = nameDescList[2];
    }
    
    public override void Update()
    {
        CheckToClose();
    }

    public override void OnEnable()
    {
        // Registration follows the enable state, so the tip only reacts to the event while active,
        // and OnDisable removes the same handler.
        CEventManager.Instance.RegisterEvent<FB_XingHunTeZhiPassiveSkill, Vector3>(EEventType.Event_InitTeZhiSkillTip, InitTeZhiSkillTip);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_XingHunTeZhiPassiveSkill, Vector3>(EEventType.Event_InitTeZhiSkillTip, InitTeZhiSkillTip);

    }

    void InitTeZhiSkillTip(FB_XingHunTeZhiPassiveSkill vData, Vector3 pos)
    {
        InitInspector();

        // The tip always uses the left-side layout, matching the false passed to UpdateSize below.
        ScaleEffect(false);

        FB_PassiveSkillBase PassiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(vData.PassiveSkillId);
        // An unknown passive skill id leaves the tip with its previous contents, and no update
        // timer is created.
        if (PassiveSkill == null)
            return;
        UIManager.SetSkillIcon(m_SkillIcon, PassiveSkill.Icon);
        m_SkillName.text = PassiveSkill.Name;
        m_SkillDesc.text = StrDictionary.GetClientDictionaryString(PassiveSkill.SkillDescId);

        // The unlock line compares the value from GetAllTeZhiStrengthLvl with this skill's
        // UnLockLevel; when the level is lower, an extra colour tag goes in front of the number.
        // Example: level 3 with UnLockLevel 5 gives "[ff0a0a]3[00c200]", level 6 gives
        // "6[00c200]", and either is passed with UnLockLevel to dictionary entry 1662485.
        int tezhiLevel = GameManager.gameManager.PlayerDataPool.XingHunData.GetAllTeZhiStrengthLvl();
        string strLvl = string.Empty;
        if (vData.UnLockLevel > tezhiLevel)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("[ff0a0a]");
            sb.Append(tezhiLevel);
            sb.Append("[00c200]");
            string strAdd = sb.ToString();
            MyStrBuilder.Recycle(sb);
            strLvl = StrDictionary.GetClientDictionaryString(1662485,strAdd, vData.UnLockLevel);
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(tezhiLevel);
            sb.Append("[00c200]");
            string strAdd = sb.ToString();
            MyStrBuilder.Recycle(sb);
            strLvl = StrDictionary.GetClientDictionaryString(1662485, strAdd,vData.UnLockLevel);
        }
        
        m_LimitLabel.text = strLvl;

        // Sizing runs after the description text is set, because the tip height depends on that
        // label's height.
        UpdateSize(pos, false);

        // The frame timer is only created after a successful fill.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Grows the background to fit the description: 185 + description height + 15 gives the limit
    /// row's y, and 40 more gives the background height. Example: a description 60 high puts the
    /// limit row at y = -260 and sets the background height to 300.
    /// </summary>
    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int tipWidth = m_BgIcon.width;
        int tipHeight = 185;

        tipHeight += m_SkillDesc.height;
        tipHeight += 15;

        m_LimitLabel.transform.parent.localPosition = new Vector3(0, -tipHeight, 0);
        tipHeight = tipHeight + 40;
        
        // The tip is shifted left by half its width, then raised so that pos.y plus half the
        // root's manual height is at least the tip height.
        pos.x = pos.x - tipWidth / 2;
        m_BgIcon.height = tipHeight;

        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        
        float heightOffset = root.manualHeight / 2;
        float widthOffset = root.manualWidth / 2;

        if (pos.y + heightOffset < tipHeight)
        {
            pos.y = tipHeight - heightOffset;
        }

        // Only right-side placement clamps the right edge to half the root's manual width; the
        // false passed from InitTeZhiSkillTip skips this.
        if (bIsRight)
        {
            if (pos.x + tipWidth / 2 > widthOffset)
            {
                pos.x = widthOffset - tipWidth / 2;
            }
        }

        transform.localPosition = pos;
    }
    public void CheckToClose()
    {
        
        // Unlike the trait tip, only the background sprite counts as inside.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            //PC
            if (Input.GetMouseButtonDown(0))
            {
                bool bIsClose = true;
                Vector3 mousePos = Input.mousePosition;
                RaycastHit[] hitInfos;
                hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                for (int j = 0; j < hitInfos.Length; j++)
                {
                    RaycastHit hit = hitInfos[j];
                    GameObject go = hit.collider.gameObject;
                    if (go == m_BgIcon.gameObject)
                    {
                        bIsClose = false;
                        break;
                    }
                }
                if (bIsClose)
                {
                    ClosePopItemUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool bIsClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch t = Input.GetTouch(i);
                    // Moving, held or ended touches keep the tip open without hit-testing; other
                    // touches close it unless a ray through them hits the background.
                    if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended || t.phase == TouchPhase.Stationary)
                    {
                        bIsClose = false;
                        break;
                    }

                    RaycastHit[] hitInfos;
                    hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(t.position));
                    for (int j = 0; j < hitInfos.Length; j++)
                    {
                        RaycastHit hit = hitInfos[j];
                        GameObject go = hit.collider.gameObject;
                        if (go == m_BgIcon.gameObject)
                        {
                            bIsClose = false;
                            break;
                        }
                        
                    }

                    if (!bIsClose)
                        break;
                }
                if (bIsClose)
                {
                    ClosePopItemUI();
                }
            }
        }
    }

    public void ClosePopItemUI()
    {
        UIManager.CloseUI(UIInfo.TipTeZhiSkill);
    }
}
