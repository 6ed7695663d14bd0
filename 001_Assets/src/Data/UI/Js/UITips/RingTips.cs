/*
 * Ring promotion tip. On Awake it creates an item root if none is set and binds widgets from the
 * attribute list. It then attaches three effects under one group name, shows a character model
 * from the model table, and builds an item icon and a three-line description from dictionary
 * strings. The close button plays a sound and closes the tip; the jump button opens the JIPIN UI
 * and closes this one.
 */
using GCGame;
using GCGame.Table;
using Games.Item;
using UnityEngine;
using Shark;

public class RingTips : ComponentBase
{
    public UIModel m_Modle;
    public GameObject m_Ring;
    public GameObject m_Effect1;
    public GameObject m_Effect2;
    public CombatShow m_Combat;
    public GameObject m_Effect3;
    public GameObject m_item;
    public GameObject itemRoot01;
    public UILabel m_DesLab;
    public UIButton m_ToJipinBtn;
    public UIButton m_CloseBtn;
    int m_BitNum;
    string RingTipEffect = "RingTipEffect";
    #region Attr
    Shark.CharListUnit vCharUnit;
    #endregion
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // The bit number is fetched once, before InitAttr, because GetItem passes it to the item
        // control when drawing the icon.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6301);//掉落货币的配置
        InitAttr();
    }
    void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        // Adds a UIModel to slot 0 if it has none; slots 1 to 5 and label 0 must also exist.
        m_Modle = this.CheckAndAddComp<UIModel>(attrList.m_lstGameObj[0], true);
        m_Ring = attrList.m_lstGameObj[1];
        m_Effect1 = attrList.m_lstGameObj[2];
        m_Effect2 = attrList.m_lstGameObj[3];
        m_Effect3 = attrList.m_lstGameObj[4];
        m_item = attrList.m_lstGameObj[5];
        m_DesLab = attrList.m_lstLabel[0].GetComponent<UILabel>();

        // All three effects are created under the same RingTipEffect name.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_jiezhi_02", m_Effect1.gameObject, 0, RingTipEffect);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_04_tip", m_Effect2.gameObject, 0, RingTipEffect);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_jiezhi_01", m_Effect3.gameObject, 0, RingTipEffect);


        var msg = FB_CharModelProvider.Instance.GetDataById(4601);
        m_Modle.ShowUIModel(msg.ResPath, msg.Id);

        GetItem();
        GetDes();

        // Button slot 0 closes the tip and slot 1 jumps.
        UIEventListener.Get(attrList.m_lstUIButton[0].gameObject).onClick = CloseClick;
        UIEventListener.Get(attrList.m_lstUIButton[1].gameObject).onClick = JumpClick;
    }
    // 获取道具图标
    void GetItem()
    {
        // The icon object comes from NGUITools.GetChild with the ring, the item root and the
        // m_item template.
        GameObject newBagItemGrid = NGUITools.GetChild(m_Ring, itemRoot01, m_item);
        CItem newItem = new CItem();
        newItem.ItemId = 110208064;
        newItem.StartCount = 2;
        newItem.ItemCount = 1;//如果是1，则道具名称后不会出现1，如果是多于1，则会再道具名称后才出现数量，（51，166）
        var msg = this.CheckAndAddComp<UIItemCtrl>(newBagItemGrid, true);
        msg.ChangeItem(newItem, m_BitNum);
        // The item control must have a child named ItemName, whose label is restyled after
        // ChangeItem has filled it.
        UILabel m_ItemName = msg.transform.Find("ItemName").GetComponent<UILabel>();
        m_ItemName.fontSize = 24;
        m_ItemName.effectStyle = UILabel.Effect.Outline8;
        m_ItemName.effectColor = Utils.GetColorByString("2F0004", false);
        msg.SetBtnOnClickNoneBtnAndNoneGetPath();
        newBagItemGrid.transform.localPosition = new Vector3(0, 0, -500);
    }
    void GetDes()
    {
        var sb = MyStrBuilder.Get();
        // Two leading full-width spaces indent the first line, and the three dictionary strings
        // are joined with line breaks.
        sb.Append("　　");
        sb.Append(StrDictionary.GetClientDictionaryString(2010249));
        sb.Append("\n");
        sb.Append(StrDictionary.GetClientDictionaryString(2010250));
        sb.Append("\n");
        sb.Append(StrDictionary.GetClientDictionaryString(2010251));
        var ss = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_DesLab.text = ss;
    }
    void GetZhanli()
    {
        // The combat panel is shown with the unit's combat power only when vCharUnit is set, and
        // hidden otherwise.
        if (vCharUnit != null)
        {
            m_Combat.gameObject.SetActive(true);
            m_Combat.SetSelectRootCombat(vCharUnit.CharCombatPower);
        }
        else
        {
            m_Combat.gameObject.SetActive(false);
        }
    }
    void JumpClick(GameObject vObj)
    {
        UIManager.ShowUI(UIInfo.JIPIN);
        UIManager.CloseUI(UIInfo.RINGTIPS);
    }
    void CloseClick(GameObject vObj)
    {
        // The sound plays before the UI is closed.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.RINGTIPS);
    }
}
