/*
 * Builds a line saying which user answered and what they chose for the question currently held by
 * the question manager, and fires it as a string event. It does nothing while no question is set
 * (id -1) or the row is missing.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;

public class GC_SynAnswerInfoToAlluserHandler
{
    public static void Execute(object msg)
    {
        GC_SynAnswerInfoToAlluser message = msg as Shark.GC_SynAnswerInfoToAlluser;

        if (message == null)
            return;

        int questionId = GameManager.gameManager.QuestionManagers.QuestionId;
        if (questionId == -1)
            return;
        FB_ActivityQuestionBase tab = FB_ActivityQuestionBaseProvider.Instance.GetDataById(questionId);
        if (tab != null)
        {
            // AnswerId is treated as one-based here: answer 1 reads list entry 0.
            string answer = StrDictionary.GetClientDictionaryString_WithNameSex(tab.GetAnswerList(message.AnswerId - 1));
            string str = StrDictionary.GetClientDictionaryString_WithNameSex(90007, message.AnswerUser, answer);
            CEventManager.Instance.FireEvent<string>(EEventType.Event_UpdateAnswerInfo, str);           
        }
    }
}
