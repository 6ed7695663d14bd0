/*
 * Forwards the single Value of a GC_UpdateMarrySceneValue message to listeners through
 * Event_UpdateMarrySceneValue. Nothing is stored here.
 */
using Shark;

namespace Shark
{
    public class GC_UpdateMarrySceneValueHandler
    {
        public static void Execute(object msg)
        {
            GC_UpdateMarrySceneValue value = msg as GC_UpdateMarrySceneValue;
            if(value == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarrySceneValue, value.Value);
        }
    }
}
