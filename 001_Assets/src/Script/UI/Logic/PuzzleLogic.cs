/*
 * Runs a quiz panel. Awake binds the labels, answer container and close button, then calls
 * OnEnable to subscribe to Event_ShowPuzzleEnd. When that event fires, a coroutine fills in the
 * result summary (correct count over configured rounds, a percentage and a finish message) and
 * hides the answer container. Two helpers return distinct random integers from a range, one by
 * redrawing duplicates and one by partial shuffling.
 */
using System;
using System.Collections;
using Shark;
using UnityEngine;

/// <summary>
/// 答题逻辑类
/// </summary>
public class PuzzleLogic : ComponentBase
{
    /// <summary>
    /// 题目标题文本
    /// </summary>
    private UILabel m_TitleLabel;

    /// <summary>
    /// 问题文本
    /// </summary>
    private UILabel m_QuesLabel;

    /// <summary>
    /// 回答正确文本
    /// </summary>
    private UILabel m_CorretRateLabel;

    /// <summary>
    /// 回答容器
    /// </summary>
    private GameObject m_AnswerContainer;

    /// <summary>
    /// 几率点铜钱
    /// </summary>
    private UILabel m_SumMoney;

    /// <summary>
    ///  几率点经验
    /// </summary>
    private UILabel m_SumExp;

    /// <summary>
    /// 活动结束文本
    /// </summary>
    private UILabel m_FinishLabel;

    /// <summary>
    /// When true, ShowEndIEnumerator waits 0.2 s before filling in the results; OnEnable sets it to
    /// false.
    /// </summary>
    private bool m_bIsNeedDelay = true;

    /// <summary>
    /// 当前是否已经选择
    /// </summary>
    private bool m_bIsSelected;
    /// <summary>
    /// 当前是否已经选择
    /// </summary>
    public bool IsSelected
    {
        get { return m_bIsSelected; }
        set { m_bIsSelected = value; }
    }

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_TitleLabel = attrList.m_lstLabel[0];
        m_QuesLabel = attrList.m_lstLabel[1];
        m_CorretRateLabel = attrList.m_lstLabel[2];
        m_AnswerContainer = attrList.m_lstGameObj[0];
        m_SumMoney = attrList.m_lstLabel[3];
        m_SumExp = attrList.m_lstLabel[4];
        m_FinishLabel = attrList.m_lstLabel[5];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnPuzzleClose));
        OnEnable();
        // Called directly so the finish label starts hidden.
        Start();
    }

    void Start()
    {
        m_FinishLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 注册显示结束事件
    /// </summary>
    public override void OnEnable()
    {
        m_bIsNeedDelay = false;
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowPuzzleEnd, ShowEnd);
    }

    /// <summary>
    /// 注销显示结束事件
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowPuzzleEnd, ShowEnd);
    }

    /// <summary>
    /// 显示结束
    /// </summary>
    /// <param name="nMissionRoundConfigId"></param>
    private void ShowEnd(int nMissionRoundConfigId)
    {
        // Run as a coroutine so the optional delay can happen before the labels are written.
        AddAndProcessCoroutine(ShowEndIEnumerator(nMissionRoundConfigId));
    }

    IEnumerator ShowEndIEnumerator(int nMissionRoundConfigId)
    {
        if (m_bIsNeedDelay)
        {
            yield return new WaitForSeconds(0.2f);
        }
        FB_MissionRoundConfig pMissionRoundConfigData = FB_MissionRoundConfigProvider.Instance.GetDataById(nMissionRoundConfigId);
        int nRight = MissionRoundManager.Instance.GetPuzzleCorrect(nMissionRoundConfigId);
        // For example, 7 correct out of 10 rounds shows "7/10" and passes (int)(700f / 10f) = 70
        // as the percentage argument.
        m_CorretRateLabel.text = string.Format("{0}/{1}",nRight, pMissionRoundConfigData.Rounds);
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(2003182);
        m_QuesLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(9900, (int)((float)(nRight * 100)/(float)pMissionRoundConfigData.Rounds));
        m_FinishLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(9901);
        m_FinishLabel.gameObject.SetActive(true);
        // The answers are hidden once the summary is shown, so no further answer can be clicked.
        m_AnswerContainer.gameObject.SetActive(false);
    }

    public void OnAnwserClick(GameObject go)
    {
        CheckAndAddComp<PuzzleItem>(go);
    }

    public void OnPuzzleClose()
    {
        RemoveCoroutine(ShowEndIEnumerator(-1));
        // Closes the quiz UI through UIManager.
        UIManager.CloseUI(UIInfo.PuzzleUI);
    }

    /// <summary>
    /// Fills each slot with a draw from RandomHelper.Range(minNum, maxNum + 1). If the draw matches
    /// an earlier slot, i is decremented so the slot is drawn again. Number must not exceed the
    /// count of distinct values the range can produce, or the redraw never ends.
    /// </summary>
    public int[] GetRandomArray(int Number, int minNum, int maxNum)
    {
        int i, j;
        int[] b = new int[Number];
        for (i = 0; i < Number; i++)
        {
            int temp = RandomHelper.Instance.Range(minNum, maxNum + 1);
            int NumberArray = 0;
            for (j = 0; j < i; j++)
            {
                if (b[j] == temp)
                {
                    NumberArray++;
                }
            }
            if (NumberArray == 0)
            {
                b[i] = temp;
            }
            else
            {
                i--;
            }
        }

        return b;
    }

    public static int[] RandomArray(int min, int max, int n)
    {
        int len = max - min + 1;

        // An inverted range returns null. When n covers the whole range, the full ascending range
        // is returned unshuffled.
        if (max < min)
        {
            return null;
        }

        //初始化给定范围的待选数组
        int[] source = new int[len];
        for (int i = min; i < min + len; i++)
        {
            source[i - min] = i;
        }

        if (n >= len)
        {
            return source;
        }

        int[] result = new int[n];
        int index = 0;
        for (int i = 0; i < result.Length; i++)
        {
            //待选数组0到（len-1）随机一个下标
            index = Mathf.Abs(RandomHelper.Instance.NextInt() % len--);
            //将随机到的数放入结果集
            result[i] = source[index];
            //将待选数组中被随机到的数，用待选数组(len-1)下标对应的数替换
            source[index] = source[len];
        }
        return result;
    }
}
