/// <summary>
/// Encodes and decodes RalraVex.PatchInfo and RalraVex.PatchHistory in protobuf wire format, with
/// code written out field by field. The TypeModel entry points map a runtime type to a key through
/// the knownTypes array, then Serialize and Deserialize switch on that key to reach the matching
/// Write or Read overload. A history's patchMap goes out as repeated field 1, where each entry is a
/// nested key/value message whose value is itself a nested PatchInfo message, so writes and reads
/// recurse through all three overloads. Each Read creates its target only when it is needed.
/// </summary>
public sealed class PatchInfoSerializer : global::ProtoBuf.Meta.TypeModel
{
    public PatchInfoSerializer() { }
#pragma warning disable CS0169, IDE0060
private static void Write(global::RalraVex.PatchInfo obj, global::ProtoBuf.ProtoWriter dest)
{
    // Only the exact PatchInfo type is accepted; a derived instance is rejected by
    // ThrowUnexpectedSubtype before anything is written.
    if(obj.GetType() != typeof(global::RalraVex.PatchInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RalraVex.PatchInfo), obj.GetType());
    string val;
    val = obj.fileName;
    // Null strings are left out entirely, so on read the field keeps whatever the target object
    // already holds.
    if (val != null)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
    }
    val = obj.localPath;
    if (val != null)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
    }
    float fval = obj.version;
    // A version of 0 is not written, so on read the field keeps the target object's own value.
    if (fval != default(float))
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(fval, dest);
    }
}
private static global::RalraVex.PatchInfo Read(global::RalraVex.PatchInfo obj, global::ProtoBuf.ProtoReader source)
{
    int num;
    // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the loop.
    // Field order on the wire doesn't matter, and a repeated scalar field overwrites the earlier
    // value.
    while ((num = source.ReadFieldHeader()) > 0)
    {
        switch (num)
        {
            case 1: // fileName
                // The object is created on the first field and registered with NoteObject so the
                // reader tracks it. Every branch repeats this step because any field may come
                // first.
                if (obj is null) { global::RalraVex.PatchInfo newobj = new global::RalraVex.PatchInfo(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                string ctx1val = source.ReadString();
                if (ctx1val is object)
                {
                    obj.fileName = ctx1val;
                }

                break;
            case 2: // localPath
                if (obj is null) { global::RalraVex.PatchInfo newobj = new global::RalraVex.PatchInfo(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                string ctx2val = source.ReadString();
                if (ctx2val is object)
                {
                    obj.localPath = ctx2val;
                }

                break;
            case 3: // version
                if (obj is null) { global::RalraVex.PatchInfo newobj = new global::RalraVex.PatchInfo(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                obj.version = source.ReadSingle();
                break;
            default:
                if (obj is null) { global::RalraVex.PatchInfo newobj = new global::RalraVex.PatchInfo(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                // Unknown field numbers are skipped, so data that carries extra fields still
                // loads.
                source.SkipField();
                break;
        }
    }
    // If no field was read and obj was null, as for an empty message, a new default PatchInfo is
    // still returned.
    if (obj is null) { global::RalraVex.PatchInfo newobj = new global::RalraVex.PatchInfo(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
    return obj;
}
private static void Write(global::RalraVex.PatchHistory obj, global::ProtoBuf.ProtoWriter dest)
{
    if(obj.GetType() != typeof(global::RalraVex.PatchHistory)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RalraVex.PatchHistory), obj.GetType());
    global::System.Collections.Generic.Dictionary<string, global::RalraVex.PatchInfo> val;
    val = obj.patchMap;
    // Each entry goes out as its own field-1 record. An empty map writes nothing, so it reads back
    // the same as a null map.
    if (val != null)
    {
        using (global::System.Collections.Generic.Dictionary<string, global::RalraVex.PatchInfo>.Enumerator en = val.GetEnumerator())
        {
while (en.MoveNext())
        {
            var tmp = en.Current;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
// tmp is a KeyValuePair, so this calls the entry overload, which writes Key as field 1 and Value
// as field 2 inside the sub-item.
Write(tmp, dest);
global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        }
    }
}
private static global::RalraVex.PatchHistory Read(global::RalraVex.PatchHistory obj, global::ProtoBuf.ProtoReader source)
{
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
        switch (num)
        {
            case 1: // patchMap
                if (obj is null) { global::RalraVex.PatchHistory newobj = new global::RalraVex.PatchHistory(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                // An existing map is filled in place, and ctx1ropen marks that case so the
                // assignment below is skipped. A newly created map is instead attached to obj.
                global::System.Collections.Generic.Dictionary<string, global::RalraVex.PatchInfo> ctx1val = obj.patchMap;
                bool ctx1ropen = true;
                if (ctx1val is null) { ctx1val = new global::System.Collections.Generic.Dictionary<string, global::RalraVex.PatchInfo>(); ctx1ropen = false; }
                int ctx1tgt = source.FieldNumber;
                // TryReadFieldHeader consumes consecutive field-1 records in one pass. A later,
                // non-adjacent record re-enters case 1 and appends to the map, which is no longer
                // null. Adding through ICollection calls Dictionary.Add, which throws on a key
                // already present.
                do { 
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Because reading starts from default, an entry with no field 1 keeps a null
                    // key and an entry with no field 2 gets a null value.
                    global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo> tmp = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>), source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                    ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>>)ctx1val).Add(tmp);
                }
                while (source.TryReadFieldHeader(ctx1tgt));
                if (ctx1ropen) ctx1val = null;
                if (ctx1val is object)
                {
                    obj.patchMap = ctx1val;
                }

                break;
            default:
                if (obj is null) { global::RalraVex.PatchHistory newobj = new global::RalraVex.PatchHistory(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
                source.SkipField();
                break;
        }
    }
    if (obj is null) { global::RalraVex.PatchHistory newobj = new global::RalraVex.PatchHistory(); global::ProtoBuf.ProtoReader.NoteObject(newobj, source); obj = newobj; }
    return obj;
}
private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo> obj, global::ProtoBuf.ProtoWriter dest)
{
    string val;
    val = obj.Key;
    if (val != null)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(val, dest);
    }
    global::RalraVex.PatchInfo val1;
    val1 = obj.Value;
    if (val1 != null)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(val1, dest);
        Write(val1, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
    }
}
private static global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo> Read(global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo> obj, global::ProtoBuf.ProtoReader source)
{
    // Fields are gathered into locals because KeyValuePair is immutable. The pair is rebuilt once,
    // after the loop.
    string key = obj.Key;
    global::RalraVex.PatchInfo val = obj.Value;
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
        switch (num)
        {
            case 1: // Key
                string ctxKeyval = source.ReadString();
                if (ctxKeyval is object)
                {
                    key = ctxKeyval;
                }

                break;
            case 2: // Value
                // Any existing value from obj is passed in, so the nested PatchInfo is merged into
                // it. A null value makes Read create a new one.
                global::RalraVex.PatchInfo ctxValueval = val;
                global::ProtoBuf.SubItemToken ctxValuetok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                ctxValueval = Read(ctxValueval, source);
                global::ProtoBuf.ProtoReader.EndSubItem(ctxValuetok, source);
                if (ctxValueval is object)
                {
                    val = ctxValueval;
                }

                break;
            default:
                source.SkipField();
                break;
        }
    }
    obj = new global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>(key,val);
    return obj;
}
#pragma warning restore CS0169, IDE0060

    /// <summary>
    /// Array order fixes the keys: PatchInfo is 0, PatchHistory is 1 and the entry type is 2. These
    /// must match the cases in Serialize and Deserialize.
    /// </summary>
    private static readonly global::System.Type[] knownTypes = {
		typeof(global::RalraVex.PatchInfo)
		,typeof(global::RalraVex.PatchHistory)
		,typeof(global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>)
		};

	protected override int GetKeyImpl(global::System.Type type)
	{
		// Returns -1 for any type that isn't listed.
		return global::System.Array.IndexOf(knownTypes, type);
	}
	
	protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
	{
		switch(key)
		{
			case 0: Write((global::RalraVex.PatchInfo)value, dest); break;
			case 1: Write((global::RalraVex.PatchHistory)value, dest); break;
			case 2: Write((global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>)value, dest); break;
			// An unknown key writes nothing and does not throw.
			default: break;
		}
	}

	protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
	{
		switch(key)
		{
			case 0: return Read((global::RalraVex.PatchInfo)value, source);
			case 1: return Read((global::RalraVex.PatchHistory)value, source);
			case 2: return ReadPatchEntry(value, source);
			// An unknown key yields null.
			default: return null;
		}
	}

	internal static object ReadPatchEntry(object value, global::ProtoBuf.ProtoReader source)
	{
		// A null value can't be unboxed to the struct, so default(KeyValuePair) is used as the
		// starting point instead.
		return value == null ? (object)Read(default(global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>), source) : (object)Read((global::System.Collections.Generic.KeyValuePair<string, global::RalraVex.PatchInfo>)value, source);
	}
}
