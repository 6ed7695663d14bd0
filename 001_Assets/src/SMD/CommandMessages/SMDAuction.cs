/*
 * Bundles two protobuf lists into one contract, auction items and per-item SMDAuctionItemRecord
 * histories, both starting empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1882)]
public class SMDAuctionItems
{
    [ProtoMember(1, TypeName = "Shark.SMDAuctionItem")]
    public List<SMDAuctionItem> Items = new List<SMDAuctionItem>();

    [ProtoMember(2, TypeName = "Shark.SMDAuctionItemRecord")]
    public List<SMDAuctionItemRecord> Records = new List<SMDAuctionItemRecord>();
}
}
