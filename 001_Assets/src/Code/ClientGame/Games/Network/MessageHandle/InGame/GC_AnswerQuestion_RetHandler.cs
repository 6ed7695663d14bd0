/*
 * Handles an answer reply: when the server marks it successful, it fires the question-success
 * event with the answer id; unsuccessful replies do nothing.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;

public class GC_AnswerQuestion_RetHandler
{
	public static void Execute(object msg)
	{
		GC_AnswerQuestion_Ret message = msg as GC_AnswerQuestion_Ret;

		if (message == null)
			return;
        if (message.IsSuc)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_QuestionSuc, message.AnswerId);
        }

	}
}
