/*
 * Shows a popup describing one skill. Init sets a side-dependent pivot and pop-in tween, fills the
 * icon, name and level text, then fills one or two description blocks depending on the lock state
 * and on how many higher levels exist. It finishes by sizing and placing the popup. IsFullLevel
 * finds those higher levels by probing consecutive passive-skill ids, and the m_IsJustOne flag
 * that Init sets tells UpdateSize whether to lay out one block or two. While the popup is open,
 * Update runs CheckToClose, which closes it when a click or new touch lands outside the background
 * sprite.
 */
using System.Text;
using Shark;
using UnityEngine;

public class TipShengLingSkillItem : ComponentBase // 圣灵技能界面
{
    UISprite m_SkillIcon;
    UILabel m_SkillName; // 技能名称
    UILabel m_SKillLimit; // 显示是等级还是阈值  

    GameObject m_SkillRoot1; // 上面的提示技能
    UILabel m_SkillDesc1;
    UILabel m_DescLabel1;
    
    GameObject m_SkillRoot2; // 下面的提示技能
    UILabel m_SkillDesc2;
    UILabel m_DescLabel2;

    UIWidget m_AnchorWidget;
    UISprite m_BgIcon;

    /// <summary>
    /// True when only the first description block is shown. Init sets it and UpdateSize reads it,
    /// so Init must run before UpdateSize.
    /// </summary>
    private bool m_IsJustOne = false;
    
    void InitInspector()
    {
        var listAttribute = transform.GetComponent<AttributeList>().m_lstGameObj;
        m_SkillIcon = listAttribute[0].GetComponent<UISprite>();
        m_SkillName = listAttribute[1].GetComponent<UILabel>();
        m_SKillLimit = listAttribute[2].GetComponent<UILabel>();

        m_SkillRoot1 = listAttribute[3];
        m_SkillDesc1 = listAttribute[4].GetComponent<UILabel>();
        m_DescLabel1 = listAttribute[5].GetComponent<UILabel>();
        
        m_SkillRoot2 = listAttribute[6];
        m_SkillDesc2 = listAttribute[7].GetComponent<UILabel>();
        m_DescLabel2 = listAttribute[8].GetComponent<UILabel>();
        
        m_AnchorWidget = listAttribute[9].GetComponent<UIWidget>(); // 缩放的节点
        m_BgIcon = listAttribute[10].GetComponent<UISprite>(); // 背景框
    }

    /// <summary>
    /// For the right side the pivot is top-left and every child is shifted right by half the anchor
    /// width; the left side is the mirror of this. As a result, the content lies on that side of
    /// the anchor's origin, and the scale tween grows from that point. The tween scales from zero
    /// to full size over 0.25 seconds, ignoring time scale, along a curve that rises steeply at the
    /// start.
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width/2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
                {
                    m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width/2, 0, 0);
                }
            }

            // An existing TweenScale is reused, so repeated opens reconfigure one tweener instead
            // of adding more.
            var tweenScale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (tweenScale == null)
            {
                tweenScale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            tweenScale.from = Vector3.zero;
            tweenScale.to = new Vector3(1, 1, 1);
            tweenScale.style = UITweener.Style.Once;
            tweenScale.duration = 0.25f;
            tweenScale.delay = 0f;
            tweenScale.ignoreTimeScale = true;
            UnityEngine.AnimationCurve curve = new UnityEngine.AnimationCurve(
                new UnityEngine.Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f),
                new UnityEngine.Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f),
                new UnityEngine.Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
            tweenScale.animationCurve = curve;
        }
    }
    
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Polls input on every call, so the close check depends on Update being driven, which Awake
    /// requests through CreateUpdateTimer.
    /// </summary>
    public override void Update()
    {
        CheckToClose();
    }


    public void Init(Vector3 pos, bool bIsRight, bool bIsLock, FB_ShengLingSkill vData)
    {
        // The tween is set up before the data checks, so the popup still animates even if the
        // skill lookup below fails and returns early.
        ScaleEffect(bIsRight);

        FB_PassiveSkillBase passSkillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(vData.PassiveSkillId);
        if (passSkillData == null)
        {
            return;
        }
        
        UIManager.SetSkillIcon(m_SkillIcon, passSkillData.Icon);
        m_SkillName.text = passSkillData.Name;
        
        // Locked skills show a fixed dictionary string in place of the level. Otherwise the text
        // is "Lv." followed by SkillLevel, for example "Lv.3", built with a pooled StringBuilder
        // that is recycled after use.
        if (bIsLock)
        {
            // 没有激活这个技能
            m_SKillLimit.text = StrDictionary.GetClientDictionaryString("#{3835}");
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("Lv.");
            sb.Append(vData.SkillLevel);
            m_SKillLimit.text = sb.ToString();
            MyStrBuilder.Recycle(sb);
        }
        
        // level and vNextData come from IsFullLevel. level is the highest level reachable, and
        // vNextData is the row for that level, not necessarily the very next one.
        int level = 0;
        FB_PassiveSkillBase vNextData = null;
        bool bIsFullLevel = IsFullLevel(vData,  out level, out vNextData);
        // Both blocks are hidden first so that each branch only turns on the blocks it fills.
        m_SkillRoot1.SetActive(false);
        m_SkillRoot2.SetActive(false);
        // A locked skill shows its current description. If higher levels exist, it also shows the
        // top level's description, labelled with that level.
        if (bIsLock)
        {
            m_IsJustOne = vNextData == null;
            m_SkillRoot1.SetActive(true);
            m_SkillDesc1.text = StrDictionary.GetClientDictionaryString("#{3837}");
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(passSkillData.SkillDescId);
            if (vNextData != null)
            {
                m_SkillRoot2.SetActive(true);
                m_SkillDesc2.text = StrDictionary.GetClientDictionaryString("#{3838}") + level;
                m_DescLabel2.text = StrDictionary.GetClientDictionaryString(vNextData.SkillDescId);
            }
        }
        else if (bIsFullLevel)
        {
            // 已经满级
            m_IsJustOne = true;
            // At max level only the first block is used, showing the current level and its
            // description.
            m_SkillRoot1.SetActive(true);
            m_SkillDesc1.text = StrDictionary.GetClientDictionaryString("#{3839}") + vData.SkillLevel;
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(passSkillData.SkillDescId);
        }
        else
        {
            // Neither locked nor maxed: the first block shows the current level, and the second
            // block shows the next level.
            m_IsJustOne = false;
            m_SkillRoot1.SetActive(true);
            m_SkillDesc1.text = StrDictionary.GetClientDictionaryString("#{3839}") + vData.SkillLevel;
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(passSkillData.SkillDescId);
            // When exactly one level remains, vNextData already is the next row. Otherwise
            // vNextData is the top row, so the next row is looked up directly at PassiveSkillId +
            // 1. For example, with SkillLevel 3 and level 5, the lookup fetches the row for level
            // 4.
            if ((vData.SkillLevel+1) == level)
            {
                m_SkillRoot2.SetActive(true);
                m_SkillDesc2.text = StrDictionary.GetClientDictionaryString("#{3838}") + level;
                m_DescLabel2.text = StrDictionary.GetClientDictionaryString(vNextData.SkillDescId);
            }
            else
            {
                vNextData = FB_PassiveSkillBaseProvider.Instance.GetDataById(vData.PassiveSkillId + 1);
                m_SkillRoot2.SetActive(true);
                m_SkillDesc2.text = StrDictionary.GetClientDictionaryString("#{3840}") + (vData.SkillLevel+1);
                m_DescLabel2.text = StrDictionary.GetClientDictionaryString(vNextData.SkillDescId);
            }
        }
        
        // Layout runs after the texts are set because UpdateSize reads the description labels'
        // heights.
        UpdateSize(pos, bIsRight);
    }

    /// <summary>
    /// Probes ids PassiveSkillId+1, +2 and so on, at most 100 of them, stopping at the first
    /// missing row. Each row found raises nLevel by one and becomes vNextData. For example, with
    /// SkillLevel 3, id 5003, and rows 5004 and 5005 present but 5006 missing, nLevel ends at 5 and
    /// vNextData is row 5005. Full level is reported only when no following row exists, which
    /// relies on consecutive ids holding consecutive levels of the same skill.
    /// </summary>
    private bool IsFullLevel(FB_ShengLingSkill vData, out int nLevel, out FB_PassiveSkillBase vNextData)
    {
        bool bIsFullLevel = false;
        vNextData = null;
        nLevel = vData.SkillLevel;
        int nId = vData.PassiveSkillId+1;
        for (int i = 0; i < 100; i++) // 循环100次可以找到技能小于等级的等级信息
        {
            FB_PassiveSkillBase skillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(nId);
            if (skillData == null)
            {
                break;
            }
            vNextData = skillData;
            nId++;
            nLevel ++;
        }
        
        if (vData.SkillLevel == nLevel)
        {
            bIsFullLevel = true;
        }

        return bIsFullLevel;
    }

    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        // With one block, the background height is 175 plus the first description's height plus
        // 25. Two blocks add 15, 25 and the second description's height, and the second block is
        // moved down by the first description's height plus 40. For example, with descriptions 60
        // and 40 high, one block gives 260 and two give 340, with the second block at y -100.
        int nWidth = m_BgIcon.width;
        int nHeight = 175;
        if (m_IsJustOne)
        {
            nHeight += m_DescLabel1.height;
        }
        else
        {
            nHeight += m_DescLabel1.height;
            nHeight += 15;
            m_SkillRoot2.transform.localPosition = new Vector3(0, -(m_DescLabel1.height + 15 + 25));
            nHeight += 25;
            nHeight += m_DescLabel2.height;
        }
        nHeight += 25;
        
        // pos is shifted by half the background width toward the side the popup opens on.
        if (bIsRight)
        {
            pos.x += nWidth/2;
        }
        else
        {
            pos.x -= nWidth/2;
        }
        
        m_BgIcon.height = nHeight;
        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // If the popup would reach past the bottom of the root's manual height, pos.y is raised so
        // the bottom edge stays on screen. For example, with manualHeight 720, height 340 and
        // pos.y -100, the sum -100 + 360 is below 340, so pos.y becomes -20.
        float halfHeight = root.manualHeight / 2;
        if ((pos.y + halfHeight) < m_BgIcon.height)
        {
            pos.y = m_BgIcon.height - halfHeight;
        }
        
        // Only the right-side case is clamped horizontally, pulling pos.x back so the right edge
        // stays within half the manual width.
        float halfWidth = root.manualWidth / 2;
        if (bIsRight && (pos.x + nWidth/2) > halfWidth )
        {
            pos.x = halfWidth - nWidth/2;
        }

        this.transform.localPosition = pos;
    }
    
    /// <summary>
    /// On editor and standalone builds, a left mouse press is raycast from the UI camera, and the
    /// popup closes if no hit is the background sprite's object. Hits come from colliders, so the
    /// background needs a collider for clicks on it to keep the popup open.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bIsHit = true;
                Vector3 pos = Input.mousePosition;
                var rayOne = UICamera.mainCamera.ScreenPointToRay(pos);
                var hits = Physics.RaycastAll(rayOne);
                for (int i = 0; i < hits.Length; i++)
                {
                    var hitOne = hits[i];
                    if (hitOne.collider.gameObject == m_BgIcon.gameObject)
                    {
                        bIsHit = false;
                        break;
                    }
                }

                if (bIsHit)
                {
                    ClosePopItemUI();
                }
            }
        }
        else
        {
            // Touches are scanned in order. The first touch in the Ended, Stationary or Moved
            // phase ends the scan without closing, and so does a touch whose ray hits the
            // background. The popup closes only if the scan finishes without either case, such as
            // a touch just beginning outside the background.
            if (Input.touchCount > 0) // 如果是手机端
            {
                bool bIsHit = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                    {
                        bIsHit = false;
                        break;
                    }

                    var rayOne = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    var hits = Physics.RaycastAll(rayOne);
                    for (int j = 0; j < hits.Length; j++)
                    {
                        var hitOne = hits[j];
                        if (hitOne.collider.gameObject == m_BgIcon.gameObject)
                        {
                            bIsHit = false;
                            break;
                        }
                    }
                    
                    if (!bIsHit)
                    {
                        break;
                    }
                }

                if (bIsHit)
                {
                    ClosePopItemUI();
                }
            }
        }
    }

    public void ClosePopItemUI()
    {
        UIManager.CloseUI(UIInfo.TipShengLingSkill);
    }
}
