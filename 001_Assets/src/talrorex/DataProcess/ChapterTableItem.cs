/*
 * Drives one chapter entry in the chapter list. Awake binds the UI widgets from the attribute list
 * and prepares a fade-in tween. The owning list then fills the entry through SetName, SetProgress,
 * SetLevelLimit and the gray/normal icon calls. m_ss has to be assigned before SetName, which
 * reads its OrderName.
 */
using System.Text;
using UnityEngine;
using Shark;

public class ChapterTableItem : ComponentBase
{
    // UI指向
    public GrayUISprite m_iconSprite;                     //章节图标
    public GameObject m_redPoint;                   //红点提醒
    public UILabel m_nameLabel;                     //章节名
    public UILabel m_charpterOrderNameLabel;                     //章节名
    public GameObject m_lockIcon;                   //当没解锁时，加入锁图标
    public UILabel m_levelLimit;                    //当没解锁时，提示开启等级
    private UISprite m_progressBar;                 //章节下方的进度条

    // 数据缓存
    public FB_StarmapSection m_ss;
    private bool m_bUnLock;                         //当前章节是否解锁
    private int m_Id;                               //章节id
    private string m_name;                          //章节名
    private int m_spriteIndex;                      //章节图片图集号
    private int m_lightenedNum;                     //已点亮的星图数
    private int m_maxNum;                           //当前章节最大星图数
    private int m_progressMaxHeight = 168;          //进度条高度

    private TweenAlpha m_TweenAlpha;

    public override void Awake()
    {
        SetAttributes();

        InitTween();
    }

    private void SetAttributes()
    {
        AttributeList al = GetAttrList();
        m_iconSprite = al.m_lstGameObj[0].GetComponent<GrayUISprite>();
        m_redPoint = al.m_lstGameObj[1];
        m_nameLabel = al.m_lstGameObj[2].GetComponent<UILabel>();
        m_charpterOrderNameLabel = al.m_lstGameObj[3].GetComponent<UILabel>();
        m_lockIcon = al.m_lstGameObj[4];
        m_levelLimit = al.m_lstGameObj[5].GetComponent<UILabel>();
        m_progressBar = al.m_lstGameObj[6].GetComponent<UISprite>();
    }

    public int Id
    {
        get
        {
            return m_Id;
        }
        set
        {
            m_Id = value;
        }
    }

    //设置章节名
    public void SetName(int index, string sName)
    {
        // m_ss must already be assigned here, since the order-name label is read from it.
        m_spriteIndex = index;
        m_name = sName;
        m_nameLabel.text = sName;
        m_charpterOrderNameLabel.text = m_ss.OrderName;
    }

    //获得章节序号，用于插入piclistender组合章节图片用
    public int GetSpriteIndex()
    {
        return m_spriteIndex;
    }

    //获得章节名
    public string GetName()
    {
        return m_name;
    }

    //设置进度条
    public void SetProgress(int lightenedNum, int maxNum)
    {
        m_lightenedNum = lightenedNum;
        m_maxNum = maxNum;
        // The builder comes from a shared pool and is handed back right after ToString, so it must
        // not be touched after Recycle.
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(lightenedNum);
        sb.Append("/");
        sb.Append(maxNum);
        string str = sb.ToString();
        MyStrBuilder.Recycle(sb);

        // The count label is looked up by the child name NumLabel on every call rather than
        // cached, so that child name must exist under this object.
        transform.Find("NumLabel").GetComponent<UILabel>().text = str;

        // Multiplying before the integer division keeps precision: 3 of 8 lit gives 168*3/8 =
        // 504/8 = 63 pixels, whereas dividing first would give 0. A maxNum of 0 throws a
        // divide-by-zero exception.
        m_progressBar.height = m_progressMaxHeight * lightenedNum / maxNum;
    }

    //是否解锁，用于在FillMaterialArray调用个章节m_bUnLock赋值
    public bool IsUnLock
    {
        get
        {
            return m_bUnLock;
        }

        set
        {
            m_bUnLock = value;
        }
    }

    //未解锁时，显示当前章节需要的强化等级
    public void SetLevelLimit(int nLevel)
    {
        if (!m_levelLimit.gameObject.activeSelf)
        {
            m_levelLimit.gameObject.SetActive(true);
        }
        // The level number is prefixed to the dictionary text, for example 30 followed by the
        // entry for key 1667005.
        m_levelLimit.text = nLevel + StrDictionary.GetClientDictionaryString(1667005);
    }
    public void SetGray()
    {
        m_iconSprite.SetGray();
    }

    public void SetNormal()
    {
        m_iconSprite.SetNormal();
    }

    public void InitTween()
    {
        // An existing TweenAlpha on the object is reused and one is added only when none is
        // present. Disabling it stops it from playing on its own until PlayTween starts it.
        m_TweenAlpha = gameObject.GetComponent<TweenAlpha>();

        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = gameObject.AddComponent<TweenAlpha>();
        }

        m_TweenAlpha.enabled = false;
    }

    public void PlayTween(float nDelay)
    {
        m_TweenAlpha.from = 0.0f;
        m_TweenAlpha.to = 1.0f;
        m_TweenAlpha.duration = 0.3f;
        m_TweenAlpha.delay = nDelay;
        // Resetting first makes each call restart the 0.3 second fade from fully transparent, even
        // if an earlier fade is still running or has finished. InitTween, run from Awake, must
        // have created the tween before this is called.
        m_TweenAlpha.ResetToBeginning();
        m_TweenAlpha.PlayForward();
    }
}
