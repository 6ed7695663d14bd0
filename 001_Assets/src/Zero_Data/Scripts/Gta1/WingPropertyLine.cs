/*
 * Drives one row of an attribute panel: a name, a current value, an optional next value with an
 * animated arrow between them, and a particle effect when the value changes. Init binds the child
 * widgets once through InitAttr, then fills the labels and restarts the arrow tween. When isInit
 * is false, InitEffect clears the previous row effect and spawns either the rise effect or the
 * drop effect.
 */
using UnityEngine;

public class WingPropertyLine : ComponentBase
{
    private UILabel m_nameLabel;
    private UILabel m_curValueLabel;
    private UILabel m_nextValueLabel;
    private GameObject m_arrow;
    private GameObject m_LevelEffectParent;
    AttributeList list;

    private TweenPosition m_TweenPos;

    void InitAttr()
    {
        if (list == null)
        {
            list = GetAttrList();
            m_nameLabel = list.m_lstLabel[0];
            m_curValueLabel = list.m_lstLabel[1];
            m_nextValueLabel = list.m_lstLabel[2];
            m_arrow = list.m_lstGameObj[1];
            m_LevelEffectParent = list.m_lstGameObj[2];
            m_LevelEffectParent.SetActive(false);
            m_TweenPos = NGUITools.GetAndAddComponent<TweenPosition>(m_arrow);
        }
    }
    public void Init(string sName, string sCurValue, string sNextValue, bool isInit = true,bool isJiban = false,bool isLose = false)
    {
        InitAttr();

        // A current value of "-1" hides the row and returns early. A non-numeric string skips this
        // check and leaves the row's active state as it was, so text values still display.
        int curValue = -1;
        if (int.TryParse(sCurValue, out curValue))
        {
            if (curValue == -1)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
        }

        m_nameLabel.text = sName;
        UITool.AdjustLabelXSpace(m_nameLabel, "：");
        if (isJiban)
        {
            ///羽翼属性改变显示箭头位置处理,字数太多的时候显示不了
            m_LevelEffectParent.transform.localScale = new Vector3(0.65f,1,1);
            m_LevelEffectParent.transform.localPosition = new Vector3(-35, 0, 0);
            // Names longer than four characters push the value labels and the arrow 40 units
            // right. The tween's from and to move with the arrow, so it keeps its 7-unit nudge,
            // for example from 223 to 216.
            if (sName.Length > 4)
            {
                this.m_curValueLabel.transform.localPosition = new Vector3(126, 0, 0);
                this.m_nextValueLabel.transform.localPosition = new Vector3(239, 0, 0);
                m_arrow.transform.localPosition = new Vector3(223, 0, 0);
                m_arrow.GetComponent<TweenPosition>().from = new Vector3(223, 0, 0);
                m_arrow.GetComponent<TweenPosition>().to = new Vector3(216, 0, 0);

            }
            else
            {
                this.m_curValueLabel.transform.localPosition = new Vector3(86, 0, 0);
                this.m_nextValueLabel.transform.localPosition = new Vector3(199, 0, 0);
                m_arrow.transform.localPosition = new Vector3(183, 0, 0);
                m_arrow.GetComponent<TweenPosition>().from = new Vector3(183, 0, 0);
                m_arrow.GetComponent<TweenPosition>().to = new Vector3(176, 0, 0);
            }
        }
        this.m_curValueLabel.text = sCurValue;
        this.m_nextValueLabel.text = sNextValue;

        this.m_arrow.SetActive(!string.IsNullOrEmpty(sNextValue));
        this.m_LevelEffectParent.SetActive(false);


        // Playing forward and then resetting restarts the arrow animation from its start position
        // each time the row is filled.
        m_TweenPos.PlayForward();
        m_TweenPos.ResetToBeginning();

        if (!isInit)
        {
            InitEffect(isLose);
            m_LevelEffectParent.SetActive(!string.IsNullOrEmpty(sNextValue));
        }
    }

    private void InitEffect(bool isLose)
    {
        // Clearing the shared group first keeps repeated calls from stacking effects on this row.
        EffectManager.Instance.RemoveByGroupName("WPLineEffect");
        if (isLose)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SXjiangdi_01", this.m_LevelEffectParent, 0, "WPLineEffect", 2000, null, false);
        }
        else
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", this.m_LevelEffectParent, 0, "WPLineEffect", 2000, null, false);

        }

    }
}
