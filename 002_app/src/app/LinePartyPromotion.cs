/*
 * Defines two protobuf-net message types: one promotion entry and a container holding a list of
 * them. The ProtoMember numbers are the wire field tags.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace LinePartyPromotion
{
    [ProtoContract]
    public class PromotionInfo
    {
        [ProtoMember(1)]
        public string id;
        [ProtoMember(2)]
        public string date;
        [ProtoMember(3)]
        public bool show;
        [ProtoMember(4)]
        public int exposureIdx;
        [ProtoMember(5)]
        public string deviceType;
        [ProtoMember(6)]
        public string locale;
        public PromotionInfo() { }
        /// <summary>
        /// Leaves exposureIdx at 0 and deviceType null.
        /// </summary>
        public PromotionInfo(string id0, string date0,bool show0,string locale0)
        {
            id = id0;
            date = date0;
            show = show0;
            locale = locale0;
        }
    }

    [ProtoContract]
    public class Promotions
    {
        [ProtoMember(1)]
        public List<PromotionInfo> promotionList = new List<PromotionInfo>();
        public Promotions() { }
    }
}
