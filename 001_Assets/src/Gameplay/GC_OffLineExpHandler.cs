/*
 * Stores the offline experience total sent by the server in the player's attribute data and works
 * out how much was gained since the last stored value. It then may post a system-tip chat entry to
 * the friend manager. The entry's content is a comma-separated string whose leading code and
 * fields depend on which optional fields the message carries.
 */
using UnityEngine;
using Shark;
using LitJson;
using HedgehogTeam.EasyTouch;
using System.Text;

public class GC_OffLineExpHandler
{
  
    public static void Execute(object msg)
    {
        GC_OffLineExp mChatRet = msg as GC_OffLineExp;
        // A message of any other type fails the cast and is dropped silently.
        if (null == mChatRet)
        {
            return;
        }

        //说明上线自动获得经验
        RoleAttrData data = GameManager.gameManager.PlayerDataPool.AttrData;
        int OldOfflineExp = data.OffLineExp;
        data.OffLineExp = mChatRet.OffLineExp;
        // The gain is new total minus old total. For example, 1000 stored and 1500 received gives
        // 500; a lower new total gives a negative gain.
        int getExp = data.OffLineExp - OldOfflineExp;
        // The first branch needs LevelLimit absent and Minute present. The second needs LevelLimit
        // present and true. In every other case only the stored total changes and no chat entry is
        // made.
        if (!mChatRet.LevelLimitSpecified && mChatRet.MinuteSpecified)
        {
            ChatInfo chat = ChatTool.AllocChat();
            chat.SendTime = ServerTimeHelper.CurServerTime;
            chat.Channal = EChannalType.EChannalType_SYSTIP;
            //9,30,300000
            //离线 挂机;时间;获得
            StringBuilder stringBuilder = MyStrBuilder.Get();
            stringBuilder.Append(9);
            stringBuilder.Append(",");
            stringBuilder.Append(mChatRet.Minute);
            stringBuilder.Append(",");
            // For example, Minute 30 and a gain of 300000 produce "9,30,300000".
            stringBuilder.Append(getExp);
            chat.Contents = stringBuilder.ToString();
            // ToString has already built the content string, so the builder can go back to the
            // pool here.
            MyStrBuilder.Recycle(stringBuilder);
            GameManager.gameManager.FriendManager.AddFriendSysMsg(chat);
        }
        else if (mChatRet.LevelLimitSpecified && mChatRet.LevelLimit)
        {
            ChatInfo chat = ChatTool.AllocChat();
            chat.SendTime = ServerTimeHelper.CurServerTime;
            chat.Channal = EChannalType.EChannalType_SYSTIP;
            //8,1200000,180999,1
            //离线 挂机;时间;获得;达到上限
            StringBuilder stringBuilder = MyStrBuilder.Get();
            stringBuilder.Append(8);
            stringBuilder.Append(",");
            stringBuilder.Append(mChatRet.Minute);
            stringBuilder.Append(",");
            stringBuilder.Append(getExp);
            stringBuilder.Append(",");
            // In this branch LevelLimit is always true, so the fourth field never varies.
            stringBuilder.Append(mChatRet.LevelLimit);
            chat.Contents = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            GameManager.gameManager.FriendManager.AddFriendSysMsg(chat);
        }
    }
}
