/*
 * Routes message objects to handlers by exact runtime type, and defines static handlers that turn
 * YingYan level replies into client events or UI actions. MessageDispatch keeps a map from type to
 * delegate. Each handler's Execute(object) matches the MsgHandler signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;
using Common;

namespace Shark
{
    internal class MessageDispatch
    {
        public delegate void MsgHandler(object msg);

        private Dictionary<Type, MsgHandler> m_DicHandler = new Dictionary<Type, MsgHandler>();
        /// <summary>
        /// Registering a second handler for the same type replaces the first rather than adding a
        /// second one.
        /// </summary>
        public void RegisterHandler(Type t, MsgHandler handler)
        {
            m_DicHandler[t] = handler;
        }

        public bool Dispatch(object msg)
        {
            MsgHandler handler;
            // Lookup uses the exact runtime type, so a handler registered for a base class never
            // receives its subclasses. msg must be non-null because GetType is called on it.
            if(m_DicHandler.TryGetValue(msg.GetType(), out handler))
            {
                handler(msg);
                return true;
            }
            else
            {
                LogModule.ErrorLog("Error!!! Message has no handler. Message = " + msg.GetType());
                return false;
            }
        }
    }

    public class GC_YingYanLevelStart_RetHandler
    {
        public static void Execute(object msg)
        {
            // The pattern test rejects both null and any other message type with a silent return.
            if (!(msg is GC_YingYanLevelStart_Ret message)) return;

            CEventManager.Instance.FireEvent(EEventType.Event_YingYanOnLevelStart);
        }
    }

    public class GC_YingYanLevelEnd_RetHandler
    {
        public static void Execute(object msg)
        {
            if (!(msg is GC_YingYanLevelEnd_Ret message)) return;

            // Listeners receive Count, Exp and Money as event arguments in that order.
            CEventManager.Instance.FireEvent(EEventType.Event_YingYanOnLevelEnd, message.Count, message.Exp, message.Money);
        }
    }

    public class GC_YingYanGetReward_RetHandler
    {
        public static void Execute(object msg)
        {
            if (!(msg is GC_YingYanGetReward_Ret message)) return;

            CEventManager.Instance.FireEvent(EEventType.Event_YingYanUpdateRewards);
        }
    }

    public class GC_YingYanTimeOutHandler
    {
        public static void Execute(object msg)
        {
            if (!(msg is GC_YingYanTimeOut message)) return;

            // The rewards UI is closed before tip 91014 is shown.
            UIManager.CloseUI(EUIID.UI_YingYanLevelRewards);
            MessageTipManager.ShowTips(91014);
        }
    }

    public class GC_YingYanPickPig_RetHandler
    {
        public static void Execute(object msg)
        {

        }
    }
}
