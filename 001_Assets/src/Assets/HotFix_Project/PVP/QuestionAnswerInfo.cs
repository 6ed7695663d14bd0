/*
 * Sets the text of one answer row: InitAnswer finds the child "Label" on its first call, caches
 * it, and writes Info to it on every call.
 */
using UnityEngine;
using ILRuntime.Runtime;
using Games.GlobeDefine;
using DataTable;
using ILRuntime.Runtime.Stack;

public class QuestionAnswerInfo : ComponentBase
{
    private  UILabel m_AnswerLabel;

    public void InitAnswer(string Info)
    {
        if(m_AnswerLabel == null)
        {
            m_AnswerLabel = transform.Find("Label").GetComponent<UILabel>();
        }
            m_AnswerLabel.text = Info;
    }
}
