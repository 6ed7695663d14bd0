/*
 * Drives one button in a photo effect picker. Awake caches the background sprite, label and
 * selection marker from the object's AttributeList. Init then fills them from the FB_PhotoEffect
 * row for the given ID, and marks the item selected when that ID matches the one
 * PhotoEffectManager caches for the item's effect type. Awake must run before Init, because Init
 * writes to the cached widgets.
 */
using Shark;
using UnityEngine;


public class PhotoEffectItem : ComponentBase
{

    private UISprite BgSp;
    private UILabel DescLabel;
    private UISprite SelectSp;

    public PhotoEffectType EffectType
    {
        get;
        set;
    }
    public int CurEffectId
    {
        get;
        set;
    }
    public bool BSelect { get; set; }

    public override void Awake()
    {
        SetAttribute();
    }

    /// <summary>
    /// Slots 0, 1 and 2 of the AttributeList object list must hold the background sprite, the
    /// description label and the selection sprite, in that order.
    /// </summary>
    private void SetAttribute()
    {
        AttributeList attribute = GetAttrList();
        attribute = gameObject.GetComponent<AttributeList>();
        BgSp = attribute.m_lstGameObj[0].GetComponent<UISprite>();
        DescLabel = attribute.m_lstGameObj[1].GetComponent<UILabel>();
        SelectSp = attribute.m_lstGameObj[2].GetComponent<UISprite>();
    }

    public void Init(PhotoEffectType curType, int curId)
    {
        EffectType = curType;
        CurEffectId = curId;
        FB_PhotoEffect curData = FB_PhotoEffectProvider.Instance.GetDataById(curId);
        if (curData != null)
        {
            UIManager.SetLabel(DescLabel, curData.Name);
            UIManager.SetSprite(BgSp, curData.BtnBgIconName);
            DescLabel.color = Utils.GetColorByString(curData.BtnLabelColor);
        }
        // When nothing is chosen for this type, the manager returns -1. Its ID lists never contain
        // -1, so no item shows as selected.
        SetSelect(curId == Singleton<PhotoEffectManager>.Instance.GetCaheEffectID(EffectType));
        BSelect = curId == Singleton<PhotoEffectManager>.Instance.GetCaheEffectID(EffectType);
    }

    public void SetSelect(bool select)
    {
        // The marker is toggled only when its state actually differs.
        if (SelectSp.gameObject.activeSelf != select)
        {
            SelectSp.gameObject.SetActive(select);
        }
    }
}
