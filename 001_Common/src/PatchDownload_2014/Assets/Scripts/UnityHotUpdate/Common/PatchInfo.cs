using System.Collections.Generic;
using ProtoBuf;

namespace RalraVex
{
    [ProtoContract]
    public class PatchInfo
    {
        [ProtoMember(1)]
        public string fileName;
        [ProtoMember(2)]
        public string localPath;
        [ProtoMember(3)]
        public float version = 0;

        public PatchInfo()
        {

        }

        public PatchInfo(string fileName, string localPath)
        {
            this.fileName = fileName;
            this.localPath = localPath;            
        }

        public PatchInfo(string fileName, string localPath, float version)
        {
            this.fileName = fileName;
            this.localPath = localPath;
            this.version = version;
        }
    }

    [ProtoContract]
    public class PatchHistory
    {
        [ProtoMember(1)]
        public Dictionary<string, PatchInfo> patchMap = new Dictionary<string, PatchInfo>();

        public Dictionary<string, PatchInfo> PatchMap
        {
            get { return patchMap; }
        }

        public PatchHistory()
        {
        }
    }
}
