/*
 * Defines the binary wire format for responses. Each contract writes its fields in a fixed order
 * with BinaryWriter and reads them back in the same order with BinaryReader, so a type's Write and
 * Read must stay field-for-field in step. The extension classes supply the shared encodings: a
 * 32-bit length-prefixed UTF-8 string and a 32-bit Unix timestamp in whole seconds.
 * Response_CommonBin carries the result code and details; its generic form adds a presence byte
 * and an optional payload. The list container puts a count before its elements, and CommonHeader
 * decodes a separate 4-byte frame header from a raw buffer.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;

using UnityEngine;


namespace DaldaRo
{
    /// <summary>
    /// These are static readonly rather than const, so they cannot be used as switch case labels.
    /// </summary>
    public class ResponseCode
    {
        public static readonly string Success = "Success";
        public static readonly string DBError = "DBError";
        public static readonly string NoData = "NoData";
        public static readonly string AuthFailed = "AuthFailed";
        public static readonly string InvalidParam = "InvalidParam";
        public static readonly string NotSupported = "NotSupported";
        public static readonly string NotEnoughGoods = "NotEnoughGoods";
        public static readonly string AlreadySetData = "AlreadySetData";
        public static readonly string CannotSupportFriend = "CannotSupportFriend";
    }

    public class BaseResponse
    {
        /// <summary>
        /// Both fields start empty rather than null, so WriteUTF8String can encode a freshly built
        /// response.
        /// </summary>
        public string RetCode = string.Empty;
        public string RetDetails = string.Empty;
    }

    public class Response_Common<T> : BaseResponse
    {
        public T Data;
    }

    public class Response_Common : BaseResponse
    {
        public object Data;
    }

    public class Response_CommonBin : BaseResponse, IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract
    {
        public void Write(BinaryWriter writer)
        {
            writer.WriteUTF8String( RetCode );
            writer.WriteUTF8String( RetDetails );
        }

        public void Read(BinaryReader reader)
        {
            RetCode = reader.ReadUTF8String();
            RetDetails = reader.ReadUTF8String();
        }
    }

    public class Response_CommonBin<T> : Response_CommonBin, IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract where T : ICommonBinaryContract, new()
    {
        public T Data;
        

        /// <summary>
        /// Layout: RetCode, RetDetails, then one byte, which is 1 when Data's own fields follow and
        /// 0 when nothing follows.
        /// </summary>
        public new void Write(BinaryWriter writer)
        {
            base.Write( writer );
            if ( Data != null )
            {
                writer.Write( (byte)1 );
                Data.Write( writer );
            }
            else
            {
                writer.Write( (byte)0 );
            }
        }

        public new void Read(BinaryReader reader)
        {
            base.Read( reader );

            // Any flag other than 1 means no payload follows, and Data is left as it was, which on
            // a new instance is its default.
            byte flag = reader.ReadByte();

            if ( flag == 1 ) {
                Data = new T();
                Data.Read( reader );
            }

        }
    }


    public class CommonHeader
    {
        public static readonly int HeaderSize = 4;

        public ushort Size { get; set; }
        public ushort Id { get; set; }

        /// <summary>
        /// Bytes 0-1 become Size and bytes 2-3 become Id, each in the machine's byte order as
        /// BitConverter decodes it. The buffer needs at least HeaderSize bytes, or BitConverter
        /// throws.
        /// </summary>
        public void Read(byte[] buffer, int size)
        {
            Size = BitConverter.ToUInt16( buffer, 0 );
            Id = BitConverter.ToUInt16( buffer, 2 );
        }
    }

    public static class BinaryReadExtensions
    {
        public static string ReadUTF8String(this BinaryReader Reader)
        {
            // Expects the 32-bit byte count written by WriteUTF8String; for example, a count of 3
            // followed by the bytes of "abc" decodes to "abc".
            int size = Reader.ReadInt32();

            byte[] buffer = Reader.ReadBytes( size );

            return Encoding.UTF8.GetString( buffer );
        }

        public static DateTime ReadDateTimeFromUnixTimestamp(this BinaryReader Reader)
        {
            int unixTimestamp = Reader.ReadInt32();

            // Seconds are added to the Unix epoch, so 86400 yields exactly one day after it; the
            // result's Kind is Unspecified.
            return new System.DateTime( 1970, 1, 1, 0, 0, 0, 0 ).AddSeconds( unixTimestamp );
        }
    }

    public static class BinaryWriterExtensions
    {
        public static void WriteUTF8String(this BinaryWriter writer, string str)
        {
            // str must not be null, because Encoding.GetBytes throws on null. The prefix is the
            // byte count, not the character count, so a multi-byte character adds more than one.
            byte[] buffer = Encoding.UTF8.GetBytes( str );

            writer.Write( buffer.Length );
            writer.Write( buffer );
        }

        public static void WriteDateTimeUnixTimestamp(this BinaryWriter writer, DateTime datetime)
        {
            DateTime UnixTimestampStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            TimeSpan ts = datetime - UnixTimestampStart;

            // Floor rounds toward earlier times: 1.9 s after the epoch writes 1, while 1.5 s
            // before it writes -2, and fractions of a second are lost.
            int unixTimestamp = (int)Math.Floor(ts.TotalSeconds);

            writer.Write( unixTimestamp );
        }
    }

    public class ForceNetClose : IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract, ICommonProtocol
    {
        /// <summary>
        /// Uses the largest ushort value, 65535, as its protocol Id.
        /// </summary>
        public ushort Id { get { return UInt16.MaxValue; } }

        public string Reason = "Default ForceNetClose";

        /// <summary>
        /// This method only logs Reason and writes nothing to the stream, so the message body is
        /// empty; Read consumes nothing to match.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            NetUtil.Log( "ForceNetClose Reason : " + Reason );
        }

        public void Read(BinaryReader reader)
        {

        }
    }

    public class BinaryResultDataContractListContainer<T> : IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract where T : ICommonBinaryContract, new()
    {
        public T[] List;

        public void Write(BinaryWriter writer)
        {
            // A null List is written as a count of 0, the same as an empty array, so both read
            // back the same way.
            if ( List != null )
            {
                writer.Write( List.Length );
                foreach ( var l in List )
                {
                    l.Write( writer );
                }
            }
            else
            {
                writer.Write( 0 );
            }
        }

        public void Read(BinaryReader reader)
        {
            int size = 0;

            size = reader.ReadInt32();

            // A count of zero or less creates no array, which leaves List null on a new instance.
            if ( size > 0 )
            {
                List = new T[size];

                for ( int i = 0; i < size ; ++i )
                {
                    T entity = new T();

                    entity.Read( reader );

                    List[i] = entity;
                }
            }
        }
    }
}
