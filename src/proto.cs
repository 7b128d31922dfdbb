using System;
using System.IO;
using UnityEngine;
using ProtoBuf;                             
// Q. 프로토콜 버퍼 파일(구글에서 제공)의 역할은? 
// A. 소버 -> 클라이언트의 패킷을 자동으로 생성한 자료형을 저장(C언어, C++, Java, Python... 등으로 자동 생성. 데이터의 구조 형태나 변수 저장을 통해) 해둔 것. 
// 소버가 어떤 플레이어에 대해 정보를 보낸다고 가정했을 때, 구조형 변수(Unity의 Struct, C의 Struct, Python의 클래스같은...)를 자동으로 생성하여 각 변수에 데이터를 저장해 각각 muid, level, exp, name 등에 저장해 보낸다는 것이다.
// 클라이언트는 데이터를 받으면 프로토콜버퍼 파서기가 파싱(분류)을 자동으로 해준다. 이때 muid, level, exp, name의 정보가 의미하는 게 Name이고 Level이고 exp고... 이런 구분을 해준다는 거지.


[ProtoContract]
public class Proto
{
    //이게 멤버변수 선언, []이 들어간 부분 Attribute(Tag)라는 것... 그 [1]에 있는 개념을 어트리뷰트(애트리뷰트)라고 해. 태그라고도 하고.
    [ProtoMember(1)] public int id { get; set; }
    /// <summary>
    /// Tag numbers, not member names, go on the wire; changing a number breaks exchange with any
    /// peer still using the old one.
    /// </summary>
    [ProtoMember(2)] public string type { get; set; }
    [ProtoMember(3)] public int product { get; set; }
}
/*필드변수(멤버변수)에 대해 의미를 부여하고, 메타 데이터를 정의
프로토콜 버퍼를 사용하기 위해서는 C#으로 작성된 목적지 파일(Dest.cs) 파일에 ProtoBuf에 대한 정의 및 Message에 대한 정의가
선언 되어 있어야 한다.
프로토 버퍼의 Using에 대한 정의는 미리 선언 되어 있는데 아래 보이는게 Utility에 포함된 ProtoBuf dll을 통해 정의 된다.
*/
public class ProtoTest : MonoBehaviour
{

    void Start()
    {
        // 메세지 정의선언(어차피 클래스로 구현되었으니까 원래는 new로 정의해야함)
        Proto p1 = new Proto();
        p1.id = 3;
        p1.type = "test";
        p1.product = 17;
        //C의 Struct, Java의 class 등과 같은 구조체입니다.

        byte[] buffer = new byte[1024];

        // 메모리스트림 생성
        MemoryStream stream = new MemoryStream(buffer);

        //인코딩(Encoding)(문자열을 원하는 Byte로 변환하는 기술)
        Serializer.Serialize(stream, p1);                   //직렬화


        // The stream wraps a fixed 1024-byte array and cannot grow, so a larger message throws.
        // Position is the encoded length, so only that prefix is copied and the unused zero bytes
        // never reach the parser.
        byte[] packet = new byte[stream.Position];
        Array.Copy(buffer, packet, stream.Position);
        //decoding
        Proto tmp = Serializer.Deserialize<Proto>(new MemoryStream(packet));  //역직렬화

        Debug.Log("p2.id : " + tmp.id);
        Debug.Log("p2.type : " + tmp.type);
        Debug.Log("p2.product : " + tmp.product);
        // Position here equals the encoded size of p1.
        Debug.Log("stream.position : " + stream.Position);
    }

}
