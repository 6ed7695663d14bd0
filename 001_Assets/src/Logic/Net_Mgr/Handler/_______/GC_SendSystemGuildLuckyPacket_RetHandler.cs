using Shark;

public class GC_SendSystemGuildLuckyPacket_RetHandler
{
    public static void Execute(object msg)
    {
    }
}
