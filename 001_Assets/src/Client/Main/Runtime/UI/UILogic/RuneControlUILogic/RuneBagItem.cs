/*
 * Fills one rune bag slot. Awake caches the slot's item control and three labels from its
 * attribute list, and must run first. Init then shows an item with its name, step and level, and
 * InitEmety blanks the slot.
 */
using UnityEngine;

public class RuneBagItem : ComponentBase
{
    private AttributeList m_AttrList = null;
    public UIItemCtrl m_ItemCtrl;
    private UILabel m_NameLab = null;
    private UILabel m_JieLab = null;
    private UILabel m_LevelLab = null;

    private int m_BitNum = 0;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.EST_BAG_RUNE);

        m_AttrList = GetAttrList();
        // The item control comes from game object 0, and labels 0, 1 and 2 are name, step and
        // level, so the prefab's attribute list must keep that order.
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_AttrList.m_lstGameObj[0]);
        m_NameLab = m_AttrList.m_lstLabel[0];
        m_JieLab = m_AttrList.m_lstLabel[1];
        m_LevelLab = m_AttrList.m_lstLabel[2];
    }

    public void Init(Games.Item.CItem cItem, Shark.FB_CommonItem nComItem, int nLevel, int nJie)
    {
        m_ItemCtrl.ChangeItem(cItem, m_BitNum);

        m_NameLab.gameObject.SetActive(true);
        UIManager.SetLabel(m_NameLab, nComItem.Name);
        // The level label shows only for item IDs at or above this bound. Below it the level text
        // is still written but stays hidden.
        if (nComItem.Id < 161000011)
        {
            m_LevelLab.gameObject.SetActive(false);
        }
        else
        {
            m_LevelLab.gameObject.SetActive(true);
        }
        UIManager.SetLabelColorByQuality(m_NameLab, nComItem.Quality);

        if (nJie > 0)
        {
            m_JieLab.gameObject.SetActive(true);
            UIManager.SetLabel(m_JieLab, Utils.GetStepName(nJie));
        }
        else
        {
            m_JieLab.gameObject.SetActive(false);
        }

        // Builds "Lv.5" for an nLevel of 5 with a pooled builder, which is recycled once the
        // string is taken.
        var builder = MyStrBuilder.Get();
        builder.Append("Lv.");
        builder.Append(nLevel);
        string sLv = builder.ToString();
        MyStrBuilder.Recycle(builder);

        UIManager.SetLabel(m_LevelLab, sLv);
    }

    public void InitEmety()
    {
        m_ItemCtrl.ChangeItem(null, m_BitNum);
        m_NameLab.gameObject.SetActive(false);
        m_JieLab.gameObject.SetActive(false);
        m_LevelLab.gameObject.SetActive(false);
    }
}
