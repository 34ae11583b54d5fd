/*
 * Builds level pack bytes by hand and drives NetFileReader over them. fill loads the stream and
 * find moves past the separator. peek reads the length header without consuming it, so read then
 * takes header and body together until length reports nothing left.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

// The level pack stream (NetUpdateManager's format): "WELNEZA", int32 N, then N bytes of name, NUL and file.
public class LevelPackReaderTests
{
    /// <summary>
    /// Writes one record: the separator, then the payload length as a four-byte int in the
    /// machine's byte order, then name, NUL and body. For map1_low.unity3d and DATA the length is
    /// 16 + 1 + 4 = 21.
    /// </summary>
    static byte[] Record(string name, string body)
    {
        byte[] payload = Encoding.ASCII.GetBytes(name + "\0" + body);
        MemoryStream ms = new MemoryStream();
        ms.Write(Encoding.ASCII.GetBytes(NetConstant.PACK_COMPART));
        ms.Write(BitConverter.GetBytes(payload.Length));
        ms.Write(payload);
        return ms.ToArray();
    }

    [Fact]
    public void FindsTheRecordAfterNoiseAndReadsItsLengthAndBody()
    {
        MemoryStream stream = new MemoryStream();
        // Two stray bytes before the record make find skip noise instead of matching at offset
        // zero.
        stream.Write(Encoding.ASCII.GetBytes("xx"));
        stream.Write(Record("map1_low.unity3d", "DATA"));
        stream.Position = 0;
        NetFileReader reader = new NetFileReader(stream);
        reader.fill();

        byte[] compart = new byte[NetConstant.PACK_COMPART_SIZE];
        Assert.True(reader.find(compart));
        byte[] head = new byte[NetConstant.HEAD_SIZE];
        Assert.True(reader.peek(head, head.Length));
        int size = BitConverter.ToInt32(head, 0);
        Assert.Equal("map1_low.unity3d\0DATA".Length, size);

        byte[] content = new byte[size + NetConstant.HEAD_SIZE];
        Assert.Equal(content.Length, reader.read(content, content.Length));
        Assert.Equal("map1_low.unity3d\0DATA", Encoding.ASCII.GetString(content, NetConstant.HEAD_SIZE, size));
        Assert.Equal(0, reader.length());
    }

    [Fact]
    public void AStreamWithoutTheSeparatorFindsNothing()
    {
        NetFileReader reader = new NetFileReader(new MemoryStream(Encoding.ASCII.GetBytes("no separator in here")));
        reader.fill();
        Assert.False(reader.find(new byte[NetConstant.PACK_COMPART_SIZE]));
    }
}
