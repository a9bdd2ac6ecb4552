using System;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP client of the game server (tag 0) and of the center (PvP) server (tag 1).
///
/// Each message is one frame, the same layout both ways:
///   int32 length (big-endian, the byte count of cmd+body), int32 cmd (big-endian), protobuf body.
///
/// SocketConnection connects on a background thread, which then reads frames until the connection ends.
/// The listener is called on that thread: OnSocketStatus(tag, CONNECT_SUCCESS / CONNECT_FAIL / DISCONNECTION)
/// and OnSocketReceive(cmd, body) for each frame (Game queues both and handles them in UpdateGame).
/// SocketDisconnection closes the connection without reporting anything more.
/// </summary>
public class SocketClass
{
    private const int HEAD_SIZE = 8;
    private const int MAX_FRAME = 16 * 1024 * 1024;

    private SocketClassListener _listener;
    private int _tag;

    private TcpClient _client;
    private NetworkStream _stream;
    private Thread _thread;
    private object _locker = new object();
    private volatile bool _closed = false;

    public SocketClass(SocketClassListener listener, int tag)
    {
        _listener = listener;
        _tag = tag;
    }

    public void SocketConnection(string ipAddress, int port)
    {
        _thread = new Thread(() => Run(ipAddress, port));
        _thread.IsBackground = true;
        _thread.Name = "SocketClass" + _tag;
        _thread.Start();
    }

    public void SocketDisconnection()
    {
        _closed = true;
        Close();
    }

    public void Send(int cmd, byte[] data)
    {
        if (data == null)
        {
            data = new byte[0];
        }
        byte[] frame = new byte[HEAD_SIZE + data.Length];
        WriteInt(frame, 0, data.Length + 4);
        WriteInt(frame, 4, cmd);
        Buffer.BlockCopy(data, 0, frame, HEAD_SIZE, data.Length);

        lock (_locker)
        {
            if (_stream == null)
            {
                return;
            }
            try
            {
                _stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                // the receiving thread sees the broken connection and reports it
                Debuger.LogWarning("socket send fail: " + e.Message);
                CloseLocked();
            }
        }
    }

    private void Run(string ipAddress, int port)
    {
        TcpClient client = new TcpClient();
        try
        {
            client.NoDelay = true;
            client.Connect(ipAddress, port);
        }
        catch (Exception e)
        {
            client.Close();
            if (!_closed)
            {
                Debuger.LogWarning("socket connect fail " + ipAddress + ":" + port + " " + e.Message);
                _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_CONNECT_FAIL);
            }
            return;
        }

        NetworkStream stream;
        lock (_locker)
        {
            if (_closed)
            {
                client.Close();
                return;
            }
            _client = client;
            _stream = stream = client.GetStream();
        }
        _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_CONNECT_SUCCESS);

        try
        {
            byte[] head = new byte[HEAD_SIZE];
            while (ReadFull(stream, head))
            {
                int length = ReadInt(head, 0);
                int cmd = ReadInt(head, 4);
                if (length < 4 || length > MAX_FRAME)
                {
                    Debuger.LogWarning("socket bad frame length " + length);
                    break;
                }
                byte[] body = new byte[length - 4];
                if (!ReadFull(stream, body))
                {
                    break;
                }
                _listener.OnSocketReceive(cmd, body);
            }
        }
        catch (Exception e)
        {
            if (!_closed)
            {
                Debuger.LogWarning("socket receive end: " + e.Message);
            }
        }

        Close();
        if (!_closed)
        {
            _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_DISCONNECTION);
        }
    }

    // false when the connection ended before the buffer was full
    private static bool ReadFull(NetworkStream stream, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int n = stream.Read(buffer, offset, buffer.Length - offset);
            if (n <= 0)
            {
                return false;
            }
            offset += n;
        }
        return true;
    }

    private void Close()
    {
        lock (_locker)
        {
            CloseLocked();
        }
    }

    private void CloseLocked()
    {
        if (_stream != null)
        {
            _stream.Close();
            _stream = null;
        }
        if (_client != null)
        {
            _client.Close();
            _client = null;
        }
    }

    private static int ReadInt(byte[] b, int offset)
    {
        return (b[offset] << 24) | (b[offset + 1] << 16) | (b[offset + 2] << 8) | b[offset + 3];
    }

    private static void WriteInt(byte[] b, int offset, int value)
    {
        b[offset] = (byte)(value >> 24);
        b[offset + 1] = (byte)(value >> 16);
        b[offset + 2] = (byte)(value >> 8);
        b[offset + 3] = (byte)value;
    }
}
