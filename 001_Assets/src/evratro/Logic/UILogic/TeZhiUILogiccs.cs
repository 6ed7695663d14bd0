/*
 * Drives the trait page of the star-soul UI: it binds prefab slots by index, fills the trait
 * slots, the summed trait attributes and the passive-skill list, and shows the selected star
 * soul's model as a render texture. Awake wires the slots and buttons and then calls OnEnable
 * itself. OnEnable runs a full refresh and subscribes four CEventManager events. OnDisable hides
 * the model and removes the same four handlers, so refreshes only arrive while the page is
 * enabled. All displayed data is read from PlayerDataPool.XingHunData and the static table
 * providers; the page keeps no copy of it beyond the model object.
 */
using System;
using System.Collections.Generic;
using Framework.Managers;
using Shark;
using UnityEngine;
using Games.FakeObject;
using Games.GlobeDefine;

/// <summary>
/// Each handler registered in OnEnable has a matching UnRegisterEvent in OnDisable. Keep the two
/// lists paired when adding an event.
/// </summary>
public class TeZhiUILogiccs : ComponentBase
{
    private UISprite m_XingHunName;
    private UITexture m_FakeTexture;
    private GameObject m_TeZhiRoot;
    
    private GameObject m_AttrRoot;
    private Transform m_AttrRootTr;
    private GameObject m_SkillRoot;

    private GameObject m_FenJieRedPoint;
    private GameObject m_BagRedPoint;
    private GameObject m_NoEquip;

    private UIScrollView m_ScrollView;
    
    private UILabel m_NoEquipLab;
    private UILabel m_CostLab;
    
    
    /// <summary>
    /// Created with the component and reused for every ShowFake call, so the model is
    /// re-initialised in place rather than replaced.
    /// </summary>
    private FakeObject FakeObj = new FakeObject();

    /// <summary>
    /// Slot indices must match the prefab's AttributeList order. Objects 0–6 are the trait root,
    /// attribute root, skill root, decompose red point, bag red point, empty-state label and scroll
    /// view, and buttons 0–2 are help, bag and decompose.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        var gameObjs = attrList.m_lstGameObj;
        m_TeZhiRoot = gameObjs[0];
        m_AttrRoot = gameObjs[1];
        m_AttrRootTr = m_AttrRoot.transform;
        m_SkillRoot = gameObjs[2];
        m_FenJieRedPoint = gameObjs[3];
        m_BagRedPoint = gameObjs[4];
        m_NoEquip = gameObjs[5];
        m_ScrollView = gameObjs[6].GetComponent<UIScrollView>();
        
        m_XingHunName = attrList.m_lstSprite[0];
        m_FakeTexture = attrList.m_lstTexture[0];
        m_CostLab = attrList.m_lstLabel[0];
        
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(HelpBtnOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(BagBtnOnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(FenJieBtnOnClick));
        
        // Awake calls OnEnable directly so the page is populated and its events are registered as
        // soon as the slots are bound.
        OnEnable();
    }

    public override void OnEnable()
    {
        InitTeZhiList();
        UpdateAttr();
        UpdateSkill();
        if (FakeObj != null)
        {
            // Shows the model left over from a previous enable before ShowFake re-initialises it
            // for the current selection.
            FakeObj.ShowFakeObj();
        }

        ShowFake();
        CheckTeZhiFenJieRedPoint();
        CheckTeZhiBagRedPoint();
        UpdateTeZhiPoint();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeZhiComponent,UpdateTeZhiComponent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTeZhiFenJieRedPoint, CheckTeZhiFenJieRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTeZhiBagRedPoint, CheckTeZhiBagRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTeZhiPoint, UpdateTeZhiPoint);
    }

    public override void OnDisable()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeZhiComponent,UpdateTeZhiComponent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTeZhiFenJieRedPoint, CheckTeZhiFenJieRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTeZhiBagRedPoint, CheckTeZhiBagRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTeZhiPoint, UpdateTeZhiPoint);
    }

    public override void OnDestroy()
    {
        // Runs the disable path first so the event handlers are removed and the model is hidden.
        // HideFakeObj is then called a second time with true.
        OnDisable();
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }

    }

    public void ShowFake()
    {
        // If no row matches the selected id, the name sprite, model and texture keep whatever they
        // showed before.
        int XingHunId = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
        FB_XingHunUnitBase xingHun = FB_XingHunUnitBaseProvider.Instance.GetDataById(XingHunId);
        if (xingHun != null)
        {
            m_XingHunName.spriteName = xingHun.StarSoulName;
            FakeObj.initFakeObject(xingHun.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,-1,-1,-1,-1,-1,-1,-1,EFakeObjActivityAvatarType.Type_UIShow);
            // The UI texture displays the target texture of the camera on the scene's fake-object
            // root, which is where the model initialised above is rendered.
            m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }
    }
    
    /// <summary>
    /// Handler for Event_UpdateTeZhiComponent. It refreshes the slots, attributes, skills and
    /// decompose red point. The bag red point and the point label are refreshed by their own
    /// events.
    /// </summary>
    private void UpdateTeZhiComponent()
    {
        InitTeZhiList();
        UpdateAttr();
        UpdateSkill();
        CheckTeZhiFenJieRedPoint();
    }

    private void InitTeZhiList()
    {
        Transform tr = m_TeZhiRoot.transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            TeZhiItem item = CheckAndAddComp<TeZhiItem>(tr.GetChild(i).gameObject);
            // Slots are numbered from 1, so the n-th child (index n-1) shows equipped slot n; for
            // example, child index 2 shows slot 3.
            Shark.SMDTeZhiItem xingHunTeZhi = GameManager.gameManager.PlayerDataPool.XingHunData.GetEquipedTeZhiBuComponent(i+1);
            item.InitItem(xingHunTeZhi,i+1);
        }
    }
    
    public void CheckTeZhiFenJieRedPoint()
    {
        bool bIsShow = GameManager.gameManager.PlayerDataPool.XingHunData.CheckTeZhiFenJieRedPoint();
        m_FenJieRedPoint.SetActive(bIsShow);

    }

    public void CheckTeZhiBagRedPoint()
    {
        bool bIsShow = GameManager.gameManager.PlayerDataPool.XingHunData.CheckTeZhiBagRedPoint();
        m_BagRedPoint.SetActive(bIsShow);
    }

    private void UpdateAttr()
    {
        List<XingHunData.TeZhiAttr> attrs = GameManager.gameManager.PlayerDataPool.XingHunData.GetTeZhiAllAttr();
        
        // An empty attribute list shows the empty-state label with dictionary text 4320 instead.
        if (attrs.Count > 0)
        {
            m_NoEquip.SetActive(false);
        }
        else
        {
            m_NoEquip.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(4320);
            m_NoEquip.SetActive(true);
        }

        // Row i shows attrs[i]. Rows past the end of the list are hidden, and attributes beyond
        // the number of prefab rows are not displayed. Each row needs a child named "AttrValue"
        // carrying a UILabel.
        for (int i = 0; i < m_AttrRootTr.childCount; i++)
        {
            Transform child = m_AttrRootTr.GetChild(i);
            UILabel label = child.GetComponent<UILabel>();
            UILabel attrValue = label.transform.Find("AttrValue").GetComponent<UILabel>();
            if (i < attrs.Count)
            {
                XingHunData.TeZhiAttr attr = attrs[i];
                  
                child.gameObject.SetActive(true);
                label.text = UITool.GetFormatAttrName(attr.AttrId,true) + ":";
                attrValue.text = UIManager.GetAttrValueTxt(attr.AttrValue,(EPropertyType)attr.AttrId);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    private void UpdateTeZhiPoint()
    {
        m_CostLab.text = GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint.ToString();
    }

    public void UpdateSkill()
    {
        // Copies the provider's list before sorting so the shared table order is left unchanged.
        List<FB_XingHunTeZhiPassiveSkill> skills = new List<FB_XingHunTeZhiPassiveSkill>();
        List<FB_XingHunTeZhiPassiveSkill> allskill = FB_XingHunTeZhiPassiveSkillProvider.Instance.ListData;
        for (int i = 0; i < allskill.Count; i++)
        {
            skills.Add(allskill[i]);
        }
        skills.Sort((left,right) =>
        {
            // Sorts in ascending unlock level, so the first child shows the earliest-unlocking
            // skill.
            return left.UnLockLevel - right.UnLockLevel;
        });

        // Scrolling is enabled only when there are more than eight skills; for example, 8 skills
        // leave it disabled and 9 enable it.
        if (skills.Count <= 8)
        {
            m_ScrollView.enabled = false;
        }
        else
        {
            m_ScrollView.enabled = true;
        }
       
        Transform skillTr = m_SkillRoot.transform;
        for (int i = 0; i < skillTr.childCount; i++)
        {
            Transform child = skillTr.GetChild(i);
            if (i < skills.Count)
            {
                child.gameObject.SetActive(true);
                CheckAndAddComp<TeZhiSkillItem>(child.gameObject).InitItem(skills[i]);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
            
        }
    }

    public void BagBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI(432);
    }

    public void FenJieBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI(431);
    }

    public void HelpBtnOnClick()
    {
        string helpText = StrDictionary.GetClientDictionaryString(1662489);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1662490),helpText,NGUIText.Alignment.Left,0);
    }
}
