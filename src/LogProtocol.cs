/*
 * Converts any object to protobuf bytes and back through one shared Log_ProtoBuf_DataSerializer,
 * using a fresh MemoryStream for each call.
 */
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using ProtoBuf;

public static class LogProtocol
{
    //Log_ProtoBuf_DataSerializer를 정적(Static)으로 변경
    private static Log_ProtoBuf_DataSerializer m_serializer = new Log_ProtoBuf_DataSerializer();

    //Serializer("직렬화") 메소드
    public static byte[] serializeProtoObject<T>(T obj)
    {
        // ToArray copies only the bytes that were written, so the returned array is exactly the
        // serialized length.
        using (MemoryStream memStream = new MemoryStream())
        {
            m_serializer.Serialize(memStream, obj);//인코딩(이진화) or 직렬화
            return memStream.ToArray();
        }
    }
    //response메세지 Deserializer("역직렬화") 메소드
    public static T deserializeProtoObject<T>(byte[] bytes)
    {
        using (MemoryStream memStream = new MemoryStream(bytes))
        {
            // The requested type is passed to Deserialize and the returned object is cast to T.
            return (T)m_serializer.Deserialize(memStream, null, typeof(T)); //디코딩(문자로 만듬) or 역직렬화
        }
    }
}
