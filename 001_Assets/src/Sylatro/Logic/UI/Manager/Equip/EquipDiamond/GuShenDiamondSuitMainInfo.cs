/*
 * Header row for one god in a suit list. OnInitData stores the god id and index and shows the
 * god's name from FB_OldGodUnitBaseProvider, and Selected turns the arrow 180 degrees when set.
 */
using UnityEngine;
using Shark;

public class GuShenDiamondSuitMainInfo : ComponentBase
{
    public UILabel m_nameLabel;
    public GameObject m_arrow;

    public int GodId;

    public int Index;
    private bool m_bSelected;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        var goList = GetAttrList();
        m_nameLabel = goList.m_lstGameObj[0].GetComponent<UILabel>();
        m_arrow = goList.m_lstGameObj[1];
    }

    public void OnInitData(int godId, int index)
    {
        // GodId and Index are kept even when the god has no config; in that case the label keeps
        // its old text.
        GodId = godId;
        Index = index;
        var fbOldGod = FB_OldGodUnitBaseProvider.Instance.GetDataById(godId);
        if (fbOldGod == null) return;
        m_nameLabel.text = fbOldGod.Name;
    }

    public bool Selected
    {
        get { return m_bSelected; }
        set
        {
            m_bSelected = value;
            if (value)
            {
                // Sets the world rotation rather than the local one, so a rotated parent changes
                // how the arrow ends up.
                m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
