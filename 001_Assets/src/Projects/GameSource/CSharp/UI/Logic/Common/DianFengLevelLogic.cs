/// <summary>
/// Shows a level number on a label, with an optional DianFeng sprite for high levels. The sprite
/// and label come from entries 0 and 1 of the AttributeList on the same object. SetLevel fetches
/// them again on every call, so it also works before Awake has run. A positive nHuaShenLvl is shown
/// as it is. Otherwise a level above 350 shows the level minus 350, turns the sprite on and moves
/// the label to OffsetX, so 372 shows "22". Lower levels show unchanged with the label at x = 0.
/// The m_Ji suffix is added unless bShowStr is false, and the optional name prefix, font size and
/// color are applied last.
/// </summary>
public class DianFengLevelLogic : ComponentBase
{
    private UISprite DianFengSp;

    private UILabel LevelLabel;

    private string m_Ji;

    private AttributeList list;

    private void InitAttr()
    {
        if(list != null)
        {
            return;
        }

        list = gameObject.GetComponent<AttributeList>();
        if (list != null)
        {
            DianFengSp = list.m_lstGameObj[0].GetComponent<UISprite>();
            LevelLabel = list.m_lstGameObj[1].GetComponent<UILabel>();
        }
        m_Ji = StrDictionary.GetClientDictionaryString(1662039);
    }

    public override void Awake()
    {
        InitAttr();
    }

    /// <summary>
    /// 设置等级
    /// </summary>
    /// <param name="nLevel"></param>
    /// <param name="bShowStr"></param>
    /// nSize
    /// strColor
    public void SetLevel(int nLevel, bool bShowStr = true, int nSize = 18, string strColor = null, float OffsetX = 30f, string name = null, int nHuaShenLvl = -1)
    {
        list = gameObject.GetComponent<AttributeList>();
        if (list != null)
        {
            DianFengSp = list.m_lstGameObj[0].GetComponent<UISprite>();
            LevelLabel = list.m_lstGameObj[1].GetComponent<UILabel>();
        }
        var position = LevelLabel.transform.localPosition;
        position.x = 0;
        int showLevel = 0;

        DianFengSp.gameObject.SetActive(false);
        if (nHuaShenLvl > 0)
        {
            showLevel = nHuaShenLvl;
        }
        else if (nLevel > 350)      //350为出现点峰等级
        {
            showLevel = nLevel - 350;

            //显示点峰字样
            DianFengSp.gameObject.SetActive(true);
            position.x = OffsetX;
        }
        else
        {
            //否则显示原等级即可
            showLevel = nLevel;
        }
        LevelLabel.transform.localPosition = position;

        if (nSize == 18)
        {
            LevelLabel.fontSize = 18;
        }
        else
        {
            LevelLabel.fontSize = nSize;
        }

        if (name != null)
        {
            UIManager.SetLabel(LevelLabel, name + showLevel + (bShowStr ? m_Ji : ""));
        }
        else
        {
            // 等级处理
            UIManager.SetLabel(LevelLabel, showLevel + (bShowStr ? m_Ji : ""));
        }


        //颜色
        if (!string.IsNullOrEmpty(strColor))
        {
            LevelLabel.color = UIManager.Instance().getColorByString(strColor);
        }

    }
}
