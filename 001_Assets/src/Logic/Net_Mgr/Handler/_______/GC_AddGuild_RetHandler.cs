/*
 * Turns a GC_AddGuild message into a friend-panel system message whose contents are 17, a comma
 * and the guild name, for example "17,Name". The pooled builder is recycled once the text is
 * taken.
 */
using System.Linq;
using System.Text;
using Shark;

public class GC_AddGuild_RetHandler
{
    public static void Execute(object msg)
    {
        GC_AddGuild ret = msg as GC_AddGuild;
        if (ret == null)
        {
            return;
        }
        ChatInfo chatInfo = ChatTool.AllocChat();
        StringBuilder str = MyStrBuilder.Get();
        str.Append(17);
        str.Append(",");
        str.Append(ret.GuildName);
        string contents = str.ToString();
        MyStrBuilder.Recycle(str);
        chatInfo.Contents = contents;
        GameManager.gameManager.FriendManager.AddFriendSysMsg(chatInfo);
    }
}
