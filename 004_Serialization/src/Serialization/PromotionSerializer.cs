/// <summary>
/// Hand-written protobuf-net TypeModel that converts the two promotion types to and from protobuf
/// wire format. GetKeyImpl maps a type to its index in knownTypes, and Serialize and Deserialize
/// dispatch on that index to the typed Write and Read methods. A Promotions object writes each list
/// entry as a length-delimited field 1, and the PromotionInfo writer fills in the body of each
/// entry. Reading reverses this and creates instances lazily, so an empty message still yields an
/// object. Null strings, false and zero are left out when writing.
/// </summary>
public sealed class PromotionSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Array order defines the keys: 0 is PromotionInfo and 1 is Promotions, matching the switch
    /// cases in Serialize and Deserialize.
    /// </summary>
    private static readonly System.Type[] knownTypes = new System.Type[] {
        typeof(LinePartyPromotion.PromotionInfo), typeof(LinePartyPromotion.Promotions)
    };

    /// <summary>
    /// Fills a caller-supplied instance in place and creates one only when it is null, so even
    /// input with no fields returns a new T.
    /// </summary>
    private static T EnsureInstance<T>(T instance, ProtoBuf.ProtoReader reader) where T : class, new() {
        if (instance == null) {
            instance = new T();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    private static void WriteStringField(int field, string value, ProtoBuf.ProtoWriter writer) {
        // A null string is omitted entirely; on read an absent field leaves the target's current
        // value untouched.
        if (value == null) return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(field, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(value, writer);
    }

    private static void Write(LinePartyPromotion.PromotionInfo info, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted; a derived instance throws through
        // ThrowUnexpectedSubtype.
        if (info.GetType() != typeof(LinePartyPromotion.PromotionInfo)) {
            ThrowUnexpectedSubtype(typeof(LinePartyPromotion.PromotionInfo), info.GetType());
        }
        WriteStringField(1, info.id, writer);
        WriteStringField(2, info.date, writer);
        bool show = info.show;
        // False and zero are protobuf defaults and are not written, so reading into an existing
        // instance keeps its prior value for them.
        if (show) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(show, writer);
        }
        int exposureIdx = info.exposureIdx;
        if (exposureIdx != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(exposureIdx, writer);
        }
        WriteStringField(5, info.deviceType, writer);
        WriteStringField(6, info.locale, writer);
    }

    private static LinePartyPromotion.PromotionInfo Read(LinePartyPromotion.PromotionInfo info, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            info = EnsureInstance(info, reader);
            string text;
            switch (field) {
                case 1:
                    text = reader.ReadString();
                    if (text != null) info.id = text;
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) info.date = text;
                    break;
                case 3:
                    info.show = reader.ReadBoolean();
                    break;
                case 4:
                    info.exposureIdx = reader.ReadInt32();
                    break;
                case 5:
                    text = reader.ReadString();
                    if (text != null) info.deviceType = text;
                    break;
                case 6:
                    text = reader.ReadString();
                    if (text != null) info.locale = text;
                    break;
                default:
                    // Unknown field numbers are skipped, so input carrying extra fields still
                    // reads.
                    reader.SkipField();
                    break;
            }
        }
        // For example, a zero-length sub-item read with a null instance returns a fresh
        // PromotionInfo holding default values.
        return EnsureInstance(info, reader);
    }

    private static void Write(LinePartyPromotion.Promotions promotions, ProtoBuf.ProtoWriter writer) {
        if (promotions.GetType() != typeof(LinePartyPromotion.Promotions)) {
            ThrowUnexpectedSubtype(typeof(LinePartyPromotion.Promotions), promotions.GetType());
        }
        System.Collections.Generic.List<LinePartyPromotion.PromotionInfo> list = promotions.promotionList;
        // A null list and an empty list both produce no output, and both read back as no list when
        // decoding into a new object.
        if (list == null) return;
        foreach (LinePartyPromotion.PromotionInfo item in list) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // Opens a length-prefixed nested message; the token must be passed to EndSubItem to
            // close it.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }

    private static LinePartyPromotion.Promotions Read(LinePartyPromotion.Promotions promotions, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            promotions = EnsureInstance(promotions, reader);
            if (field != 1) {
                reader.SkipField();
                continue;
            }
            System.Collections.Generic.List<LinePartyPromotion.PromotionInfo> existing = promotions.promotionList;
            // Entries are appended to an existing list: decoding three entries into an object that
            // already holds two leaves five.
            System.Collections.Generic.List<LinePartyPromotion.PromotionInfo> list = existing ?? new System.Collections.Generic.List<LinePartyPromotion.PromotionInfo>();
            // Consecutive field-1 entries are read in one inner loop; TryReadFieldHeader consumes
            // the next header only if it carries this same field number.
            int fieldNumber = reader.FieldNumber;
            do {
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Passing null makes every entry a new PromotionInfo.
                LinePartyPromotion.PromotionInfo item = Read((LinePartyPromotion.PromotionInfo)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                list.Add(item);
            } while (reader.TryReadFieldHeader(fieldNumber));
            // The list is assigned only when a new one was created here.
            if (list != existing) {
                promotions.promotionList = list;
            }
        }
        return EnsureInstance(promotions, reader);
    }
    
    /// <summary>
    /// An unlisted type yields -1, which reaches the default branches below.
    /// </summary>
    protected override int GetKeyImpl(System.Type key) => System.Array.IndexOf(knownTypes, key);

    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
        switch (key) {
            case 0: Write((LinePartyPromotion.PromotionInfo)value, dest); return;
            case 1: Write((LinePartyPromotion.Promotions)value, dest); return;
            // An unrecognised key writes nothing.
            default: return;
        }
    }

    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
        switch(key) {
            case 0: return Read((LinePartyPromotion.PromotionInfo)value, source);
            case 1: return Read((LinePartyPromotion.Promotions)value, source);
            // An unrecognised key produces null.
            default: return null;
        }
    }
}
