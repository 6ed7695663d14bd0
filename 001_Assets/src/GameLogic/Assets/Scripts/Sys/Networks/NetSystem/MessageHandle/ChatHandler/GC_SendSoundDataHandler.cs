/*
 * Stores incoming voice chat data under its guid and plays it at once if that guid is the one the
 * chat manager is waiting to play.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

internal class GC_SendSoundDataHandler
{
    public static void Execute(object msg)
    {
        GC_SendSoundData gc_SendSoundData = msg as GC_SendSoundData;
        if (gc_SendSoundData == null)
        {
            return;
        }
        ChatManager chatManager = GameManager.gameManager.ChatManager;
        if (chatManager == null)
        {
            return;
        }
        // The data is stored before the guid check, so it stays cached for later playback even
        // when it is not played now.
        chatManager.AddChatSoundData(gc_SendSoundData.SoundDataGuid, gc_SendSoundData.SoundData);
        if (chatManager.PlayingSoundGuid == gc_SendSoundData.SoundDataGuid)
        {
            chatManager.playPcmAudioWithData(gc_SendSoundData.SoundData, gc_SendSoundData.SoundDataGuid);
            CEventManager.Instance.FireEvent(EEventType.Event_PlayChatSound, gc_SendSoundData.SoundDataGuid, null);
        }
    }


}
