/*
 * Net is a single shared TCP client that connects to either a game server or a billing server,
 * sends messages and is polled every frame through Tick, which reads and dispatches whatever has
 * arrived. Incoming bytes go into one of two 65535-byte buffers; whole messages are parsed from
 * the front and passed to NetMsg handlers, and a trailing partial message is moved to the start of
 * the other buffer, which then becomes current. Game-server messages have an 8-byte header with a
 * 16-bit ID at offset 0 and a 16-bit total size at offset 2, and their bodies may be
 * zlib-compressed. Billing messages are a brace-delimited head carrying "len", followed by that
 * many bytes of body whose "_msg_id" picks the handler. A billing connect is only requested by
 * ConnectBillingServer and then driven by Tick, and lost connections raise a popup whose button,
 * ForbidUI, returns to the start state and may arm a reconnect.
 */
using System;
using System.IO;
using UnityEngine;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ComponentAce.Compression.Libs.zlib;
using Games.GlobeDefine;

public class Net
{
    public Socket m_Socket;        //BSD Socket的地址类
    public SocketAddress m_Adress;            //地址包装类
    public IPAddress m_IP;            //IP类
    public int m_Port;            //端口号
    public IPEndPoint m_ServerInfo;    //远程地址
    public byte[][] m_RecvBuffer;        // 2 个 64K字节 接收buffer  (64K 接收通知最大值[实际已经比最大64K小]  主线程 )
    public byte[] m_CurrentRecvBuff;    //指向接收Buffer
    public byte[] m_IdleRecvBuff;        //指向空闲Buffer
    /// <summary>
    /// Bytes of an unfinished message kept at the start of m_CurrentRecvBuff; the next Receive
    /// writes after them.
    /// </summary>
    public int     m_RemanLength;        //剩余数据的长度
    /// <summary>
    /// Parse cursor into m_CurrentRecvBuff; when parsing stops early it marks where the leftover
    /// bytes start, which FormatBuffer copies from.
    /// </summary>
    int            di;
    /// <summary>
    /// Send does nothing while this is false; it is cleared by every disconnect, failed connect and
    /// ClearSocket.
    /// </summary>
    bool        isConnect = false;
    static float ms_ClearTime = 0.0f;
    public CONNECT_TYPE m_ConnectType = CONNECT_TYPE.GAMESERVER;

    /// <summary>
    /// Set by CheckBillingMsg when a head with a positive "len" is found, and kept across Ticks so
    /// a body split over several receives is handled once it is complete.
    /// </summary>
    public bool m_bRecvBillingHead = false;
    public int m_iBillingMsgLength = -1;
    /// <summary>
    /// While true, Tick drives the billing connect and ProcRecvDataFromBilling returns without
    /// reading.
    /// </summary>
    private bool bBeginConnect = false;
    private string t_IP;
    private string t_Port;
    /// <summary>
    /// Set by ForbidUI; in this mode a successful connect sends no billing connect message, and a
    /// timeout shows the popup instead of retrying.
    /// </summary>
    private bool bReconnect = false;
    /// <summary>
    /// Makes ForbidUI take its reconnect branch even when the game is not in GAME_STATE_GAME.
    /// </summary>
    private bool bFromReconnectUIAgain = false;
    /// <summary>
    /// Starting at 3.0 means the first Tick without a connection already exceeds the 3.0 limit, so
    /// the first connect attempt starts at once.
    /// </summary>
    private float fConnectWait = 3.0f;

    /// <summary>
    /// Sets up the two receive buffers: index 0 is filled first and index 1 waits as the target for
    /// leftovers.
    /// </summary>
    public Net()
    {
        m_RecvBuffer = new byte[2][];
        m_RecvBuffer[0] = new byte[65535];
        m_RecvBuffer[1] = new byte[65535];
        m_CurrentRecvBuff = m_RecvBuffer[0];
        m_IdleRecvBuff = m_RecvBuffer[1];
        m_RemanLength = 0;
        di = 0;
        isConnect = false;
        return;
    }

    static public Net ms_NetIns = null;
    /// <summary>
    /// Creates the shared instance lazily on first call; every other member here reaches the
    /// network through this one object.
    /// </summary>
    static public Net Get()
    {
        if (ms_NetIns == null)
        {
            ms_NetIns = new Net();
        }
        return ms_NetIns;
    }

    public void ConnectServer(string IP, string Port, CONNECT_TYPE Type = CONNECT_TYPE.GAMESERVER)
    {
        m_ConnectType = Type;

        // DisConect nulls m_Socket when Disconnect succeeds, so ClearSocket's Close below only
        // runs on a socket whose Disconnect threw.
        DisConect();

        SetIPAndPort(IP, Port);

        ClearSocket();
        CreateSocket();
        Connect();
    }

    /// <summary>
    /// Only records the target and sets bBeginConnect; name resolution and the asynchronous connect
    /// happen later inside Tick.
    /// </summary>
    public void ConnectBillingServer(string IP, string Port, CONNECT_TYPE Type = CONNECT_TYPE.GAMESERVER)
    {
        m_ConnectType = Type;
        t_IP = IP;
        t_Port = Port;
        bBeginConnect = true;
    }

    //创建socket
    public void CreateSocket()
    {
        // IPv4 TCP; non-blocking so that Receive inside Tick never stalls a frame, with keep-alive
        // probes on an idle link.
        m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        m_Socket.ReceiveBufferSize = 65535;
        m_Socket.Blocking = false;
        m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        m_Socket.ReceiveTimeout = Util.getTimeout();
    }
    //清理socket
    public void ClearSocket()
    {
        if (m_Socket != null)                        //socket创建成功.
        {
            m_Socket.Close();
        }

        //整形变量
        m_RemanLength = 0;        //剩余数据的长度
        di = 0;
        isConnect = false;
        return;
    }
    //解析服务器地址
    public bool GetAddress()
    {
        // Needs m_IP and m_Port set first (SetIPAndPort does this); always returns true.
        m_ServerInfo = new IPEndPoint(m_IP, m_Port);
        return true;
    }
    //设置IP和端口两个变量
    public void SetIPAndPort(string IP, string Port)
    {
        t_IP = IP;
        // Accepts a host name or a literal address and takes the first result; DNS failure or a
        // non-numeric port throws out of this method.
        IPAddress[] a = Dns.GetHostAddresses(IP);
        m_IP = a[0];
        m_Port = Convert.ToInt32(Port);
        GetAddress();
    }

    public void Connect()
    {
        if (m_Socket != null && m_ServerInfo != null)
        {
            // Blocking is switched on only for this call so Connect waits for the outcome, then
            // switched back off below; isConnect is set first and undone if Connect throws.
            m_Socket.Blocking = true;
            isConnect = true;
            try
            {
                m_Socket.Connect(m_ServerInfo);
            }
            catch (SocketException e)
            {
                isConnect = false;
                Debug.LogError(": " + e.Source + ": " + e.Message);
                // The failure popup is skipped while the game is in GAME_STATE_APPRUN.
                if (GameMain.m_sGameMain.m_State != GAME_STATE.GAME_STATE_APPRUN)
                {
                    NetConnectNotice(GameUI.Get().GetDicText(10198));
                }

                // When the failed address is the selected server's IP, the client falls back to
                // the billing address and reports the error there. ConnectServer overwrites t_IP
                // with the billing IP, so a second failure only falls back again if both IPs are
                // equal.
                if (LoginManager.Get().loginData.m_sSelect.ip == t_IP) // 备用地址，保证玩家进入游戏
                {
                    Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
                    SeNM_LOGIN_SERVER_ERR_BILLING msg = new SeNM_LOGIN_SERVER_ERR_BILLING();
                    msg.Send();
                }
            }
            if (m_Socket != null)
            {
                m_Socket.Blocking = false;
            }
        }
    }

    public void ConnectAsync()
    {
        // Starts a connect without waiting; isConnect stays false here and Tick sets it once
        // m_Socket.Connected turns true.
        if (m_Socket != null && m_ServerInfo != null)
        {
            m_Socket.Blocking = false;
            isConnect = false;
            try
            {
                m_Socket.BeginConnect(m_ServerInfo, new AsyncCallback(ConnectCallback), m_Socket);
            }
            catch (SocketException e)
            {
                isConnect = false;
                Debug.Log(": " + e.Source + ": " + e.Message);
            }
            if (m_Socket != null)
            {
                m_Socket.Blocking = false;
            }
        }
    }

    public static void ConnectCallback(System.IAsyncResult ar)
    {
        // The socket was passed as the state object to BeginConnect; EndConnect finishes the
        // operation and raises any connect error here, on the callback's thread, not in Tick.
        Socket tempSocket = (Socket)ar.AsyncState;
        tempSocket.EndConnect(ar);
    }

    //定时接收服务器发来的信息
    public void Tick()
    {
        
        // Poll with a zero timeout returns immediately; it reports readable both when data is
        // waiting and when the peer has closed, which ProcRecvData tells apart by Available.
        if (m_Socket != null && m_ServerInfo != null && m_Socket.Poll(0, SelectMode.SelectRead))
        {
            if (m_ConnectType == CONNECT_TYPE.GAMESERVER)
            {
                ProcRecvData();
            }
            else
            {
                ProcRecvDataFromBilling();
            }
        }
        // Billing connect state machine: wait for Connected, otherwise restart the attempt
        // whenever the accumulated wait passes three seconds.
        if (bBeginConnect)
        {
            if (m_Socket != null && m_Socket.Connected)
            {
                isConnect = true;
                bBeginConnect = false;
                if (!bReconnect)
                {
                    SeReNM_CONNECT_BILLING sendMsg = new SeReNM_CONNECT_BILLING();
                    sendMsg.Send();
                }
            }
            else
            {
                // Frame time is summed; at 60 fps, about 181 frames (3.0 / 0.0167) pass before a
                // retry.
                fConnectWait += Time.deltaTime;
                if (fConnectWait > 3.0f)
                {
                    // In reconnect mode a single timeout ends the attempt and shows the popup;
                    // bFromReconnectUIAgain makes that popup's button try to reconnect again.
                    if (bReconnect)
                    {
                        bReconnect = false;
                        bFromReconnectUIAgain = true;
                        bBeginConnect = false;
                        fConnectWait = 0;
                        NetConnectNotice(GameUI.Get().GetDicText(10201));
                    }
                    else
                    {
                        // Full restart: drop the old socket, make a new non-blocking one, resolve
                        // the stored address again and start another asynchronous connect.
                        fConnectWait = 0;
                        DisConect();
                        ClearSocket();
                        CreateSocket();
                        SetIPAndPort(t_IP, t_Port);
                        ConnectAsync();
                    }
                }
            }
        }
    }

    //关闭socket
    public void DisConect()
    {
        isConnect = false;
        if (m_Socket != null)
        {
            try
            {
                // Disconnect(true) leaves the socket reusable; the reference is dropped only if it
                // succeeds, so on an exception m_Socket still points at it.
                m_Socket.Disconnect(true);
                m_Socket = null;
            }
            catch (SocketException e)
            {
                Debug.LogError(": " + e.Source + ": " + e.Message);
            }
        }
    }

    //压缩消息
    public int ZipMessage(byte[] buffer, byte[] OpBuffer)
    {
        // The whole message is copied first so the 8 header bytes reach OpBuffer unchanged; only
        // the body from offset 8 is compressed.
        Array.Copy(buffer, 0, OpBuffer, 0, buffer.Length);

        byte[] mess = new byte[buffer.Length];
        byte[] cb = new byte[32768];
        byte[] messlength = new byte[2];
        messlength[0] = (byte)buffer[2];
        messlength[1] = (byte)buffer[3];

        // Bytes 2-3 hold the total size including the header, so the body is length - 8 bytes.
        int length = NetHelp.ByteArrayToShort(messlength, 0); //消息的长度

        Array.Copy(buffer, 8, mess, 0, length - 8);
        ZStream z_stream = new ZStream();//实例化一个ZStream对象   

        z_stream.deflateInit(-1);//开始压缩

        z_stream.next_in = mess;
        z_stream.avail_in = mess.Length;
        z_stream.next_out = cb;
        z_stream.avail_out = cb.Length;
        int con = 0;
        // Flush mode 4 is zlib's finish mode, compressing the whole input in one call; on error 0
        // is returned.
        if (z_stream.deflate(4) >= 0/*JZlib.Z_OK*/) //正常压缩
        {
            z_stream.deflateEnd();//压缩完才关闭
            con = (int)(z_stream.total_out);

        }
        else
        {
            z_stream.deflateEnd(); //压缩完才关闭
            return 0;
        }


        // Example: a 100-byte message whose 92-byte body compresses to 40 bytes returns 48, and
        // bytes 2-3 of OpBuffer are rewritten as 48.
        Array.Copy(cb, 0, OpBuffer, 8, con);
        Array.Copy(NetHelp.ShortToByteArray((short)(con + 8)), 0, OpBuffer, 2, 2);
        return con + 8;
    }

    //解压信息
    public int UnZipMessage(byte[] buffer)
    {
        // Inflates in place: the body at offset 8 is decompressed into a 64K scratch array, copied
        // back over buffer from offset 8, and the size field is rewritten; buffer must be large
        // enough for the expanded message.
        byte[] mess = new byte[buffer.Length];
        byte[] cb = new byte[65536];

        byte[] messlength = new byte[2];
        messlength[0] = (byte)buffer[2];
        messlength[1] = (byte)buffer[3];
        int length = NetHelp.ByteArrayToShort(messlength, 0); //消息的长度

        Array.Copy(buffer, 8, mess, 0, length - 8);

        ZStream z_stream = new ZStream();//实例化一个ZStream对象   

        z_stream.inflateInit();//开始解压  
        z_stream.next_in = mess;
        z_stream.avail_in = length - 8;
        z_stream.next_out = cb;
        z_stream.avail_out = cb.Length;

        int con = 0;
        if (z_stream.inflate(4) >= 0/*JZlib.Z_OK*/) //正常解压
        {
            z_stream.inflateEnd();
            con = (int)(z_stream.total_out);

        }
        else
        {
            z_stream.inflateEnd();
            return 0;
        }
        // Returns the uncompressed body length plus 8, or 0 when inflate reports an error.
        Array.Copy(cb, 0, buffer, 8, con);
        Array.Copy(NetHelp.ShortToByteArray((short)(con + 8)), 0, buffer, 2, 2);
        return con + 8;

    }
    //发送消息
    public void Send(byte[] buffer)
    {
        // Nothing is sent, and nothing reported, while there is no socket or isConnect is false.
        if (buffer == null) return;

        //压缩传送
        if (m_Socket != null && isConnect)
        {
            //是不是压缩模式
            if (m_ConnectType == CONNECT_TYPE.GAMESERVER && UISwitch.m_zipMessage)
            {
                // Only game-server traffic is compressed, and only when UISwitch.m_zipMessage is
                // on; the result is copied into an exact-length array so only the real bytes go
                // out.
                byte[] Compressed = new byte[32768];
                int length = ZipMessage(buffer, Compressed);
                byte[] CompressedFinish = new byte[length];
                Array.Copy(Compressed, 0, CompressedFinish, 0, length);
                m_Socket.Send(CompressedFinish);
            }
            else
            {
                m_Socket.Send(buffer);
            }
        }
    }

    //处理遗留
    public void FormatBuffer()
    {
        // Needs di and m_RemanLength set by the caller. Example: 100 bytes received, 90 consumed
        // gives di 90 and remainder 10; bytes 90-99 move to 0-9 of the idle buffer, the buffers
        // swap, and the next Receive writes at offset 10.
        Array.Copy(m_CurrentRecvBuff, di, m_IdleRecvBuff, 0, m_RemanLength);

        //交换两个数据包
        byte[] Swap = m_CurrentRecvBuff;
        m_CurrentRecvBuff = m_IdleRecvBuff;
        m_IdleRecvBuff = Swap;
    }

    //接收Socket数据-----billing
    public void ProcRecvDataFromBilling()
    {
        // Reads only on a billing connection whose connect has finished.
        if (m_ConnectType != CONNECT_TYPE.BILLING || bBeginConnect) return;

        //接受数据
        int iRecvDataLength = m_Socket.Receive(m_CurrentRecvBuff, m_RemanLength, 65535 - m_RemanLength, SocketFlags.None);

        //无数据接收就返回
        if (0 >= iRecvDataLength) return;

        //接收到的数据是剩余的数据加上刚接收到的数据
        int iMessageLength = iRecvDataLength + m_RemanLength;

        //循环处理数据包 不是粘包的时候只循环一次
        int iMessageInitPos = -1;    //未初始化
        di = 0;

        // Each pass reads a head with CheckBillingMsg, then the body of m_iBillingMsgLength bytes
        // that follows it.
        while (di < iMessageLength)
        {
            int mesLength = 0;
            mesLength = CheckBillingMsg(m_CurrentRecvBuff, di);

            // A head with no positive "len" leaves the flag unset; parsing stops and the bytes
            // from here are kept.
            if (mesLength > 0 && !m_bRecvBillingHead)
            {
                iMessageInitPos = di;
                break;
            }
            if (mesLength > 0 && m_bRecvBillingHead)
            {
                // Body not fully received yet: keep from the head onward so it is parsed again
                // after the next receive.
                if (di + mesLength + m_iBillingMsgLength > iMessageLength)
                {
                    iMessageInitPos = di;
                    break;
                }
                
                // The body is decoded as UTF-8 text and its "_msg_id" selects the billing handler;
                // an unknown ID is still consumed.
                string tempJsonStr = NetHelp.ByteArrayToString(m_CurrentRecvBuff, di + mesLength, m_iBillingMsgLength);
                short msgID = Convert.ToInt16(JsonForIOS.GetValue(tempJsonStr, "_msg_id"));
                NetMsg msg = NetMsg.Get().GetBillingMsgByID(msgID);
                if (msg != null)
                {
                    msg.Execute(m_CurrentRecvBuff, di + mesLength, m_iBillingMsgLength);
                    msg.Destroy();
                }
                // Clearing the flag means the next pass must find a new head before another body
                // is handled.
                m_bRecvBillingHead = false;
            }
            di += mesLength + m_iBillingMsgLength;
        }

        //处理遗留
        if (iMessageInitPos < 0)
        {
            di = 0;
            m_RemanLength = 0;
        }
        else
        {
            // Leftover bytes are those past the cursor, moved to the other buffer by FormatBuffer.
            m_RemanLength = iMessageLength - di;
            FormatBuffer();
        }
    }

    //接收Socket数据--game
    public void ProcRecvData()
    {
        // Called when Poll says readable: nothing to read then means the server closed it (Connected stays true).
        if (m_Socket.Connected == false || m_Socket.Available == 0)
        {
            // The text is picked by state: login screen open, player kicked, or otherwise a lost
            // connection. NetConnectNotice also drops m_Socket, so Tick stops polling.
            string sReason = string.Empty;
            if (LoginManager.Get().m_isOpen)
            {
                sReason = GameUI.Get().GetDicText(10199);
            }
            else if (GameMain.m_sGameMain.m_Me.m_bkicked)
            {
                sReason = GameUI.Get().GetDicText(10200);
            }
            else
            {
                sReason = GameUI.Get().GetDicText(10201);
            }
            NetConnectNotice(sReason);
            return;
        }

        //接受数据
        int iRecvDataLength = m_Socket.Receive(m_CurrentRecvBuff, m_RemanLength, 65535 - m_RemanLength, SocketFlags.None);

        //无数据接收就返回
        if (0 >= iRecvDataLength)
            return;

        //接收到的数据是剩余的数据加上刚接收到的数据
        int iMessageLength = iRecvDataLength + m_RemanLength;

        //循环处理数据包 不是粘包的时候只循环一次
        int iMessageInitPos = -1;    //未初始化
        di = 0;

        // Example: 20 bytes holding a 12-byte message and the first 8 bytes of one sized 30; the
        // first is dispatched and di becomes 12, then 12 + 30 > 20 keeps the last 8 bytes.
        while (di < iMessageLength)
        {
            //不够一个消息头就退出
            if (di + 8 > iMessageLength)
            {
                iMessageInitPos = di;
                break;
            }

            //得到消息ID和长度
            short iMessageID = NetHelp.ByteArrayToShort(m_CurrentRecvBuff, di);
            // The size counts the 8-byte header, which is why the cursor advances by it alone.
            short iMessageSize = NetHelp.ByteArrayToShort(m_CurrentRecvBuff, di + 2);

            //不够一个完整的消息包就退出
            if (di + (int)iMessageSize > iMessageLength)
            {
                iMessageInitPos = di;
                break;
            }

            //根据消息ID找到消息类型
            NetMsg msg = NetMsg.Get().GetMsgByID(iMessageID);
            // A message with an unknown ID is skipped but still consumed.
            if (msg != null)
            {
                // With compression on, each message is copied to a 64K scratch array and inflated
                // there, so the handler sees the expanded body with its size field updated.
                if (UISwitch.m_zipMessage)
                {
                    byte[] uzbuffer = new byte[65536];
                    Array.Copy(m_CurrentRecvBuff, di, uzbuffer, 0, (int)iMessageSize);
                    short uillength = (short)UnZipMessage(uzbuffer);
                    msg.Execute(uzbuffer, 0, uillength);
                }
                else
                    msg.Execute(m_CurrentRecvBuff, di, iMessageSize);

                msg.Destroy();
            }

            di += (int)iMessageSize;
        }

        //处理遗留
        if (iMessageInitPos < 0)
        {
            di = 0;
            m_RemanLength = 0;
        }
        else
        {
            // Remaining bytes start at the message that could not be completed and are moved by
            // FormatBuffer.
            m_RemanLength = iMessageLength - di;
            FormatBuffer();
        }

        return;
    }

    // 收到链接推送时、玩家被踢出游戏且无法重连
    private void NetConnectNotice(string ss)
    {
        // A modal popup with one button wired to ForbidUI; m_Socket is dropped afterwards, so both
        // Tick and Send stop using it.
        Deploy pop = new Deploy();
        pop.m_needXBtn = false;                                                    // 不需要叉叉
        pop.m_bIsFoibidOtherOperate = true;                              // 禁止其他操作
        pop.m_bIsShowNotNotice = false;                                    // 显示不再提示按钮;
        pop.m_sCenterNotice = ss;
        pop.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;                // 按钮方向
        pop.m_sButText1 = GameUI.Get().GetDicText(10202);                            // 这是关闭哦
        pop.m_Function1 = ForbidUI;                                    // 按钮1
        Popbox1Manager.Get().Show(pop, true);
        m_Socket = null;
    }

    public void ForbidUI(bool b)
    {
        // The reconnect branch runs in game, or after a failed reconnect: it clears the scene
        // name, returns to the start state, resets the UI and arms bReconnect and bBeginConnect.
        LoginData.m_reconnect = true;

        if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME || bFromReconnectUIAgain)
        {
            EEngine.Get().GetScene().m_SceneName = string.Empty;

            GameUI.Get().Flag = true;
            GameInitData.tips = GameUI.Get().GetDicText(10203);
            GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_START);
            LoginManager.Get().loginBroad.StartGame();
            GameInitManager.b_reconnect = true;

            ReconnectResetUI.Get().Reset();

            bFromReconnectUIAgain = false;

            bReconnect = true;
            // In this mode Tick starts no connect itself; it only watches m_Socket.Connected and
            // shows the popup again if the wait passes three seconds.
            bBeginConnect = true;
        }
        else
        {
            // Outside the game, it returns to the start state and reloads the init data.
            GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_START);
            GameUI.Get().Flag = true;
            GameInitManager.Get().Load();
            GameInitManager.Get().setNotLoad(true);
        }
    }

    public int CheckBillingMsg(byte[] msg, int index)
    {
        // Decodes from index to the end of the array, copies text from the first '{' through the
        // next '}', and returns how many characters were scanned, which equals bytes for ASCII
        // text. Example: "{"len":20}" returns 10 and sets the body length to 20; with no '{' the
        // whole length is returned and the flag stays as it was.
        string str = NetHelp.ByteArrayToString(msg, index, msg.Length - index);
        string tempStr = string.Empty;
        bool isTouch = false;
        int i = 0;
        for (i = 0; i < str.Length; i++)
        {
            if (str[i] == '{') isTouch = true;
            if (isTouch)
            {
                tempStr += str[i].ToString();
                if (str[i] == '}')
                {
                    i++;
                    break;
                }
            }
        }

        uint len = JsonForIOS.GetUInt32(tempStr, "len");
        if (len > 0)
        {
            m_iBillingMsgLength = (int)len;
            m_bRecvBillingHead = true;
        }

        return i;
    }
}

/// <summary>
/// Thin wrappers: numbers use BitConverter in the platform's byte order, which is also the order
/// the Net header fields are read and written in, and strings use UTF-8.
/// </summary>
internal class NetHelp
{
    public NetHelp()
    { }
    //返回int对应的字节数组
    public static byte[] Int32ToByteArray(int num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回long对应的字节数组
    public static byte[] Int64ToByteArray(Int64 num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回float对应的字节数组
    public static byte[] FloatToByteArray(float num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回Int16对应的字节数组
    public static byte[] ShortToByteArray(short num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回bool对应的字节数组
    public static byte[] BoolToByteArray(bool num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回Double对应的字节数组
    public static byte[] DoubleToByteArray(double num)
    {
        return BitConverter.GetBytes(num);
    }
    //返回char对应的字节数组
    public static byte[] CharToByteArray(char num)
    {
        System.Text.Encoding encoding = new UTF8Encoding();//实例化一个编码
        return encoding.GetBytes(num.ToString());
    }
    //返回string对应的字节数组
    public static byte[] StringToByteArray(string num)
    {
        System.Text.Encoding encoding = new UTF8Encoding();
        return encoding.GetBytes(num);
    }

    //返回int
    public static int ByteArrayToInt32(byte[] num, int nIndex)
    {
        return BitConverter.ToInt32(num, nIndex);
    }
    //返回float
    public static float ByteArrayToFloat(byte[] num, int nIndex)
    {
        return BitConverter.ToSingle(num, nIndex);
    }
    //返回Int16
    public static short ByteArrayToShort(byte[] num, int nIndex)
    {
        return BitConverter.ToInt16(num, nIndex);
    }
    //返回bool
    public static bool ByteArrayToBool(byte[] num, int nIndex)
    {
        return BitConverter.ToBoolean(num, nIndex);
    }
    //返回Int64
    public static Int64 ByteArrayToInt64(byte[] num, int nIndex)
    {
        return BitConverter.ToInt64(num, nIndex);
    }
    //返回Double
    public static Double ByteArrayToDouble(byte[] num, int nIndex)
    {
        return BitConverter.ToDouble(num, nIndex);
    }
    //返回char
    public static char ByteArrayToChar(byte[] num, int nIndex)
    {
        // Decodes a single byte with the platform default encoding, unlike the UTF-8 string
        // helpers.
        return Encoding.Default.GetChars(num, nIndex, 1)[0];
    }
    //返回string
    public static string ByteArrayToString(byte[] num, int nIndex, int Cnt)
    {
        return Encoding.UTF8.GetString(num, nIndex, Cnt);
    }
}
