using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的同步好友列表的消息
    [global::MessageAttribute(340)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SyncFriends
    {

    }
}
