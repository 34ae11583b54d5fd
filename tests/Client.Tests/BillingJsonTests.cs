/*
 * Tests feed UTF-8 buffers and JSON strings into the client's billing reader
 * (Net.CheckBillingMsg), into the JsonForIOS helpers and into two billing message classes, then
 * check what each returns or leaves behind. The server-list test reads its result from the
 * LoginManager singleton, so it depends on that shared state.
 */
using System.Text;
using Xunit;

// Billing replies are {"len":N} and then N bytes of JSON, read with JsonForIOS by the message class of their _msg_id.
public class BillingJsonTests
{
    static byte[] Bytes(string s)
    {
        return Encoding.UTF8.GetBytes(s);
    }

    [Fact]
    public void TheHeaderGivesTheByteLengthOfTheBody()
    {
        string body = "{\"_msg_id\":\"19\",\"name\":\"一区\"}";
        // The header carries the body's byte count, not its character count. The two Chinese
        // characters take six bytes, so the byte count is four more than body.Length.
        string header = "{\"len\":" + Bytes(body).Length + "}";
        byte[] buffer = new byte[65535];
        Bytes(header + body).CopyTo(buffer, 0);

        Net net = new Net();
        int read = net.CheckBillingMsg(buffer, 0);

        // The header is all ASCII, so its character count equals its byte count, and that is what
        // CheckBillingMsg returns.
        Assert.Equal(header.Length, read);
        Assert.True(net.m_bRecvBillingHead);
        Assert.Equal(Bytes(body).Length, net.m_iBillingMsgLength);
    }

    [Fact]
    public void ConnectBillingTakesTheServerVersionOutOfTheNestedValue()
    {
        string body = "{\"_msg_id\":\"1\",\"login_code\":\"0\",\"version\":{\"v\":\"1.2\"}}";

        // The version value is itself an object, so GetValue hands back its text and
        // getServerVersion reads "v" out of it.
        string version = JsonForIOS.GetValue(body, "version");

        Assert.Equal("1.2", new SeReNM_CONNECT_BILLING().getServerVersion(version));
    }

    [Fact]
    public void ARequestReadsBackAsItWasWritten()
    {
        // A false third argument writes a quoted, escaped value and true writes it bare, as the
        // expected string below shows. GetJsonData wraps the pairs in braces.
        string json = JsonForIOS.GetJsonData(SeReNM_CONNECT_BILLING.AddValueToJson("pwd", "a\"b\\c", false)
            + SeReNM_CONNECT_BILLING.AddValueToJson("platform_type", "1", true));

        Assert.Equal("{\"pwd\":\"a\\\"b\\\\c\",\"platform_type\":1}", json);
        Assert.Equal("a\"b\\c", JsonForIOS.GetValue(json, "pwd"));
        Assert.Equal(1, JsonForIOS.GetInt32(json, "platform_type"));
        // A key that is absent reads back as an empty string, not null.
        Assert.Equal(string.Empty, JsonForIOS.GetValue(json, "gid"));
    }

    [Fact]
    public void TheServerListKeepsEachServerAsAnObjectToReadAgain()
    {
        string body = "{\"_msg_id\":\"19\",\"count\":\"2\",\"s_ls\":["
            + "{\"open\":\"1\",\"server_ip\":\"127.0.0.1\",\"server_name\":\"一区\",\"server_port\":\"7000\",\"server_id\":\"1\",\"state\":\"0\"},"
            + "{\"open\":\"1\",\"server_ip\":\"127.0.0.2\",\"server_name\":\"二区\",\"server_port\":\"7001\",\"server_id\":\"2\",\"state\":\"2\"}]}";
        byte[] data = Bytes(body);

        new SeReNM_SERVER_LIST().Execute(data, 0, data.Length);

        var list = LoginManager.Get().loginData.serverlist;
        Assert.Equal(2, list.Count);
        // Each stored server's ToString gives JSON that GetValue can read again.
        Assert.Equal("127.0.0.2", JsonForIOS.GetValue(list[1].ToString(), "server_ip"));
        Assert.Equal("二区", JsonForIOS.GetValue(list[1].ToString(), "server_name"));
        Assert.Equal("7001", JsonForIOS.GetValue(list[1].ToString(), "server_port"));
    }
}
