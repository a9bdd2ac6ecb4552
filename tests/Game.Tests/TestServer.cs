/*
 * Stands in for the game server for one test: the constructor listens on a free loopback port, and
 * a background thread accepts the game's connection and reads request frames in a loop. Each
 * request is queued in Requests, then answered with every frame the test registered for its cmd
 * through Answer. Tests register answers before the game sends the request, pump game frames with
 * RunUntil until the effect shows, then read what was sent through Request or RequestCmds. Dispose
 * closes the socket, which ends the reading thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;
using Xunit;

// A game server for one test on 127.0.0.1 (port 0): it records each request frame the client sends and answers it,
// by cmd, with the frames the test set (SocketClass's layout: int32 length of cmd+body, int32 cmd, protobuf body, big-endian)
public sealed class TestServer : IDisposable
{
    private readonly TcpListener _listener;
    private readonly Thread _thread;
    /// <summary>
    /// Answers are not used up: every frame in a cmd's list is written again each time that cmd
    /// arrives.
    /// </summary>
    private readonly ConcurrentDictionary<int, List<byte[]>> _answers = new ConcurrentDictionary<int, List<byte[]>>();
    private TcpClient _client;
    private volatile bool _stopped;

    // requests received, in order
    public readonly ConcurrentQueue<(int cmd, byte[] body)> Requests = new ConcurrentQueue<(int cmd, byte[] body)>();

    public int Port { get; }

    public TestServer()
    {
        _listener = new TcpListener(IPAddress.Loopback, 0);
        _listener.Start();
        // Port 0 lets the OS pick a free port, so it is read back only after Start.
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _thread = new Thread(Run) { IsBackground = true };
        _thread.Start();
    }

    // answers request `cmd` with `message` under `answerCmd` (default: the same cmd); several answers are sent in order
    public void Answer<T>(int cmd, T message, int answerCmd = 0)
    {
        // An answerCmd of 0 means "reply under the request's cmd", so 0 itself cannot be chosen as
        // the reply cmd. The frame is serialized here, on the test thread.
        _answers.GetOrAdd(cmd, _ => new List<byte[]>()).Add(Frame(answerCmd == 0 ? cmd : answerCmd, message));
    }

    public void ClearAnswer(int cmd)
    {
        _answers.TryRemove(cmd, out _);
    }

    public T Request<T>(int cmd)
    {
        // Returns the earliest matching request, so a later request with the same cmd is never
        // seen here.
        foreach ((int c, byte[] body) in Requests)
        {
            if (c == cmd)
            {
                return Serializer.Deserialize<T>(new MemoryStream(body));
            }
        }
        throw new Xunit.Sdk.XunitException("no request " + cmd + " received; got " + string.Join(",", RequestCmds()));
    }

    public List<int> RequestCmds()
    {
        List<int> list = new List<int>();
        foreach ((int c, byte[] _) in Requests)
        {
            list.Add(c);
        }
        return list;
    }

    // connects the game to this server the way LoginController does, with the frame pump (GameDontDestroy) running
    public void Connect()
    {
        GameDontDestroy.Instance.Init();
        Game.getGame().CreateSocket("127.0.0.1", Port);
        RunUntil(() => Game.getGame().SocketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS);
    }

    // runs frames while the socket threads work (in real time, up to 5 s)
    public static void RunUntil(Func<bool> done, int timeoutMs = 5000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < timeoutMs)
        {
            GameWorld.RunFrames(1);
            Thread.Sleep(2);
        }
        // done() is evaluated once more, so the assert reflects the state after the last frame,
        // and a failure lists the engine's exceptions.
        Assert.True(done(), "condition not reached in time; exceptions: " + string.Join(" | ", Engine.Exceptions));
    }

    private void Run()
    {
        // Closing the client in Dispose makes the blocked read throw, and the catch ends the
        // thread without an error.
        try
        {
            // Only one client is accepted, so a reconnect by the game is never served.
            _client = _listener.AcceptTcpClient();
            NetworkStream stream = _client.GetStream();
            while (!_stopped)
            {
                (int cmd, byte[] body) = ReadFrame(stream);
                Requests.Enqueue((cmd, body));
                if (_answers.TryGetValue(cmd, out List<byte[]> frames))
                {
                    // The list is copied first, so an Answer added from the test thread cannot
                    // break the enumeration.
                    foreach (byte[] frame in frames.ToArray())
                    {
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
        }
        catch (Exception)
        {
            // connection closed
        }
    }

    public void Dispose()
    {
        _stopped = true;
        Game.getGame().DisconnectSocket();
        // _stopped is only checked between frames, so closing the socket is what unblocks a read
        // in progress.
        _client?.Close();
        _listener.Stop();
    }

    public static byte[] Frame<T>(int cmd, T message)
    {
        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, message);
        return Frame(cmd, ms.ToArray());
    }

    public static byte[] Frame(int cmd, byte[] body)
    {
        byte[] frame = new byte[8 + body.Length];
        // The length counts the cmd and the body but not itself: a 10-byte body gives an 18-byte
        // frame whose length field is 14.
        WriteInt(frame, 0, body.Length + 4);
        WriteInt(frame, 4, cmd);
        body.CopyTo(frame, 8);
        return frame;
    }

    public static (int cmd, byte[] body) ReadFrame(Stream stream)
    {
        byte[] head = ReadFull(stream, 8);
        int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
        int cmd = (head[4] << 24) | (head[5] << 16) | (head[6] << 8) | head[7];
        // The cmd's 4 bytes are already read, so only the body remains.
        return (cmd, ReadFull(stream, length - 4));
    }

    private static byte[] ReadFull(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        int offset = 0;
        while (offset < count)
        {
            int n = stream.Read(buffer, offset, count - offset);
            // Read may return fewer bytes than asked, hence the loop; 0 means the peer closed the
            // connection.
            if (n <= 0)
            {
                throw new EndOfStreamException();
            }
            offset += n;
        }
        return buffer;
    }

    private static void WriteInt(byte[] b, int offset, int value)
    {
        // Most significant byte first: 0x01020304 is written as 01 02 03 04, matching the shifts
        // in ReadFrame.
        b[offset] = (byte)(value >> 24);
        b[offset + 1] = (byte)(value >> 16);
        b[offset + 2] = (byte)(value >> 8);
        b[offset + 3] = (byte)value;
    }
}
