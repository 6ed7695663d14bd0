/*
 * Drives one selectable entry in a destiny chart list, built from a prefab whose child widgets it
 * finds by name. Init binds a FB_DestinyBase record, sets the icon and labels, refreshes level and
 * red point through UpdateItem, and reports unlock status to the destiny manager. Selection is
 * shared by every instance through static fields: one selectItem, one effect object moved under
 * whichever entry is chosen, and the select and lastSelect flags. Those flags decide the target
 * id, transition state and camera state that OnClick sends to the destiny manager. Unselect
 * restores the normal look and clears the shared flags.
 */
using System.Text;
using Shark;
using UnityEngine;


public class DestinyUI_NatalChartItem
{
    private GameObject obj;
    private UISprite bg;
    private UISprite sprite;
    private UILabel normalName;
    private UILabel selectName;
    private UILabel lvDes;
    private GameObject redPoint;
    /// <summary>
    /// Created once by the first item constructed and shared by all items; it is reparented under
    /// the selected item's background.
    /// </summary>
    private static GameObject selectEffect;
    public int itemId;
    public int level;
    public FB_DestinyBase destinyBase;
    public static DestinyUI_NatalChartItem selectItem;
    private System.Action action;
    /// <summary>
    /// Set true when a leveled item is selected or the current item is clicked again; only Unselect
    /// sets it back to false.
    /// </summary>
    public static bool select;
    /// <summary>
    /// Records whether the previous selection was active and leveled, so ChangeTarget can pick a
    /// transition state.
    /// </summary>
    private static bool lastSelect;

    public DestinyUI_NatalChartItem(GameObject obj)
    {
        this.obj = obj;
        bg = obj.transform.Find("Bg").GetComponent<UISprite>();
        sprite = obj.transform.Find("Sprite").GetComponent<UISprite>();
        normalName = obj.transform.Find("NormalName").GetComponent<UILabel>();
        selectName = obj.transform.Find("SelectName").GetComponent<UILabel>();
        lvDes = obj.transform.Find("LvDes").GetComponent<UILabel>();
        redPoint = obj.transform.Find("RedPoint").gameObject;
        // Later constructors skip this and reuse the effect, which starts hidden under the first
        // item's background.
        if(selectEffect == null)
        {
            selectEffect = new GameObject("selectEffect");
            selectEffect.transform.SetParent(bg.transform);
            selectEffect.transform.localPosition = Vector3.zero;
            selectEffect.transform.localScale = Vector3.one;
            selectEffect.SetActive(false);
            string effectName = "WSUIeffect/WS_UI_tianming_03";
            EffectManager.Instance.CreateEffect(effectName, selectEffect, 0, effectName, -1, null, false);
        }
        UIEventListener.Get(obj).onClick = OnClick;
    }

    public void Init(FB_DestinyBase destinyBase, System.Action action)
    {        
        itemId = destinyBase.Id;
        this.destinyBase = destinyBase;
        this.action = action;
        var destinyManager = GameManager.gameManager.TheDestinyManager;
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("NatalIconNormal_");
        sb.Append(itemId);
        var iconName = sb.ToString();
        MyStrBuilder.Recycle(sb);
        sprite.spriteName = iconName;
        normalName.text = destinyBase.Name;
        selectName.text = destinyBase.Name;
        // Must run before the unlock check below, because it is what fills level.
        UpdateItem();
        // The unlock flag is true only for an item that has a level and is not the manager's
        // current UnlockId.
        if (level > 0 && itemId != destinyManager.UnlockId)
        {
            destinyManager.SetNatalChartUnlock(itemId, true, destinyBase.Class);
        }
        else
        {
            destinyManager.SetNatalChartUnlock(itemId, false, destinyBase.Class);
        }
    }

    public void UpdateItem()
    {
        // A level of 0 shows the 161000 text; any higher level is formatted into the 160000 text.
        level = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(itemId);
        if (level > 0)
        {
            lvDes.text = StrDictionary.GetClientDictionaryString(160000, level);
        }
        else
        {
            lvDes.text = StrDictionary.GetClientDictionaryString(161000);
        }
        bool red = false;
        if (destinyBase != null)
        {
            // Class picks which panel's condition check drives the red point; any other class, or
            // a missing record, leaves it hidden.
            switch (destinyBase.Class)
            {
                case 1:
                    red = DestinyUI_NatalChart.IsMeetCondition(itemId);
                    break;
                case 2:
                    red = DestinyUI_Galaxy.IsMeetCondition(itemId);
                    break;
                case 3:
                    red = DestinyUI_Spirit.IsMeetCondition(itemId);
                    break;
            }
        }
        
        redPoint.SetActive(red);
        
    }

    public void OnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Clicks do nothing while the manager is unlocking.
        if (!GameManager.gameManager.TheDestinyManager.Unlocking)
        {
            OnClick();
            // The callback runs only when the click left select true, so a first click on an
            // unleveled item does not trigger it.
            if (select)
            {
                action();
            }
        }
    }

    public void OnClick()
    {
        DestinyUI_NatalChartItem item = null;
        // For Class 2 the previous selection is kept, so its id can be passed to ChangeTarget;
        // other classes pass -1.
        if (destinyBase.Class == 2)
        {
            item = selectItem;
        }
        if (selectItem != null)
        {
            // Read before the previous item is reset, so it reflects the old selection.
            lastSelect = select && selectItem.level > 0;
            // Clicking the same item again sets select even when its level is 0.
            if (selectItem == this)
            {
                select = true;
            }
            selectItem.bg.spriteName = "NormalBg";
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("NatalIconNormal_");
            sb.Append(selectItem.itemId);
            string iconName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            selectItem.sprite.spriteName = iconName;
            selectItem.normalName.gameObject.SetActive(true);
            selectItem.selectName.gameObject.SetActive(false);
            selectItem = null;
        }
        selectItem = this;
        bg.spriteName = "SelectBg";
        selectEffect.transform.SetParent(bg.transform);
        selectEffect.transform.localPosition = Vector3.zero;
        selectEffect.SetActive(true);
        StringBuilder sb1 = MyStrBuilder.Get();
        sb1.Append("NatalIconSelect_");
        sb1.Append(itemId);
        var selectIconName = sb1.ToString();
        MyStrBuilder.Recycle(sb1);
        sprite.spriteName = selectIconName;
        normalName.gameObject.SetActive(false);
        selectName.gameObject.SetActive(true);

        if (level > 0)
        {
            select = true;
        }
        // Example: itemId 5 of Class 1 or 3 targets 50 when leveled and 5 otherwise; Class 2
        // always targets 5; any other class targets -1.
        int targetId = -1;
        if (destinyBase.Class == 1)
        {
            targetId = level > 0 ? itemId * 10 : itemId;
        }
        else if (destinyBase.Class == 2)
        {
            targetId = itemId;
        }
        else if (destinyBase.Class == 3)
        {
            targetId = level > 0 ? itemId * 10 : itemId;
        }
        
        // State 1 only when both the previous and the current selection are leveled, otherwise 2.
        int state = lastSelect && level > 0 ? 1 : 2;
        var cameraState = select ? DestinyCamera.CameraState.cameraState2 : DestinyCamera.CameraState.cameraOriginalRota;
        GameManager.gameManager.TheDestinyManager.ChangeTarget(targetId, state, item != null ? item.itemId : -1);
        GameManager.gameManager.TheDestinyManager.ChangeState(cameraState);
        GameManager.gameManager.TheDestinyManager.SelectTarget(select);
        if (level > 0 && destinyBase.Class == 1)
        {
            GameManager.gameManager.TheDestinyManager.SelectNatalChart(itemId, destinyBase.Class);
        }
        if (level > 0 && destinyBase.Class == 3)
        {
            GameManager.gameManager.TheDestinyManager.SelectSpirit(itemId, destinyBase.Class);
        }
    }
    public void Unselect()
    {
        // Does nothing when no item is selected; this is the only place the shared effect is
        // hidden.
        if (selectItem != null)
        {
            select = false;
            lastSelect = false;
            selectItem.bg.spriteName = "NormalBg";
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("NatalIconNormal_");
            sb.Append(selectItem.itemId);
            string iconName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            selectItem.sprite.spriteName = iconName;
            selectItem.normalName.gameObject.SetActive(true);
            selectItem.selectName.gameObject.SetActive(false);
            selectEffect.SetActive(false);
            selectItem = null;
        }
    }
}
