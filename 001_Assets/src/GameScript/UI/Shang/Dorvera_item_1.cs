/*
 * List entry component that binds its selection background, name label, hint marker, grid and item
 * control from fixed attribute list slots in Awake, and exposes selection and hint visibility as
 * toggles on those objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using System;
using LitJson;
using DataTable;
using Games.LevelSystem;
using FB.PB;
using Games.ExploreLevel;
using UnityEngine.Assertions.Comparers;
public class Dorvera_item_1 : ComponentBase
{
    public UISprite m_selectedBg;
    public UILabel m_nameLabel;
    public GameObject m_hint;
    public UIGrid m_grid;
    public int Index { get; set; }

    /// <summary>
    /// Selection is not stored anywhere else: reading it returns whether the background object is
    /// active, so a value that is set and then read back always agrees.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_selectedBg.gameObject.activeSelf;
        }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
        }
    }

    public CItem m_equipInfo;

    public UIItemCtrl m_itemCtrl;

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_selectedBg = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_nameLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_hint = attrList.m_lstGameObj[2];
        m_grid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[4], true);
    }
    public void ShowHint(bool isShow)
    {
        m_hint.SetActive(isShow);
    }
}
