// Stands in for the game's server: listens on 127.0.0.1 and answers each request from an answers folder; it computes nothing itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Speaks SocketClass's frame (int32 length BE of cmd+body, int32 cmd BE, protobuf body).
/// For a request with cmd N it sends back, from the answers folder:
///   N.xml            one answer under cmd N;
///   N/&lt;order&gt;-&lt;cmd&gt;.xml  several answers in the order of their names, each under its own cmd.
/// Each file holds one message as Game.ObjectToXml writes it (XmlSerializer; the root element names the
/// message class); it is sent as protobuf. A cmd with neither gets no answer.
/// </summary>
public class GameServer : IDisposable
{
    private readonly string _folder;
    private readonly TcpListener _listener;
    private readonly TextWriter _log;
    private readonly List<TcpClient> _clients = new List<TcpClient>();
    private volatile bool _stopped;

    public int Port { get; private set; }

    private GameServer(string folder, int port, TextWriter log)
    {
        _folder = Path.GetFullPath(folder);
        _log = log ?? Console.Out;
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        Thread thread = new Thread(AcceptLoop);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>Starts listening on 127.0.0.1:port (0: a free port) and answering from the folder.</summary>
    public static GameServer Start(string folder, int port, TextWriter log = null)
    {
        return new GameServer(folder, port, log);
    }

    public static int Main(string[] args)
    {
        // GameServer [answers folder] [port]: by default this project's answers/ and the client config's port
        string folder = args.Length > 0 ? args[0] : Path.Combine(RepoRoot(), "stubs", "GameServer", "answers");
        int port = args.Length > 1 ? int.Parse(args[1]) : ConfigPort();
        using (GameServer server = Start(folder, port))
        {
            Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + ", answers from " + server._folder + " (Ctrl+C ends)");
            Thread.Sleep(Timeout.Infinite);
        }
        return 0;
    }

    /// <summary>The port of the default server (the last one) in the client config's server list.</summary>
    public static int ConfigPort()
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(RepoRoot(), "Resources", "client_config.xml"));
        XmlNodeList servers = doc.SelectNodes("//serverInfo/*");
        return int.Parse(((XmlElement)servers[servers.Count - 1]).GetAttribute("prot"));
    }

    // the repo's root: above the current folder, else above the program
    private static string RepoRoot()
    {
        foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            string dir = start;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            if (dir != null)
            {
                return dir;
            }
        }
        return Directory.GetCurrentDirectory();
    }

    public void Dispose()
    {
        _stopped = true;
        _listener.Stop();
        DropClients();
    }

    /// <summary>Closes the open connections (a dropped connection, as the player sees it) and keeps listening.</summary>
    public void DropClients()
    {
        lock (_clients)
        {
            foreach (TcpClient c in _clients)
            {
                c.Close();
            }
            _clients.Clear();
        }
    }

    private void AcceptLoop()
    {
        while (!_stopped)
        {
            TcpClient client;
            try
            {
                client = _listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            lock (_clients)
            {
                _clients.Add(client);
            }
            Thread thread = new Thread(() => Serve(client));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    private void Serve(TcpClient client)
    {
        Log("client connected");
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[8];
            while (ReadFull(stream, head))
            {
                int length = ReadInt(head, 0);
                int cmd = ReadInt(head, 4);
                byte[] body = new byte[Math.Max(0, length - 4)];
                if (!ReadFull(stream, body))
                {
                    break;
                }
                Log("-> " + cmd + " " + CmdName(cmd) + " (" + body.Length + " bytes)");
                foreach (KeyValuePair<int, string> answer in Answers(cmd))
                {
                    object message = ReadMessage(answer.Value);
                    byte[] data = ToProtobuf(message);
                    byte[] frame = new byte[8 + data.Length];
                    WriteInt(frame, 0, data.Length + 4);
                    WriteInt(frame, 4, answer.Key);
                    Buffer.BlockCopy(data, 0, frame, 8, data.Length);
                    stream.Write(frame, 0, frame.Length);
                    Log("<- " + answer.Key + " " + message.GetType().Name + " (" + Path.GetFileName(answer.Value) + ")");
                }
            }
        }
        catch (Exception e)
        {
            if (!_stopped)
            {
                Log("connection error: " + e.Message);
            }
        }
        client.Close();
        Log("client disconnected");
    }

    // (answer cmd, file) for a request, in the order they are sent
    private List<KeyValuePair<int, string>> Answers(int cmd)
    {
        List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
        string file = Path.Combine(_folder, cmd + ".xml");
        string dir = Path.Combine(_folder, cmd.ToString());
        if (File.Exists(file))
        {
            list.Add(new KeyValuePair<int, string>(cmd, file));
        }
        else if (Directory.Exists(dir))
        {
            string[] files = Directory.GetFiles(dir, "*.xml");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                string name = Path.GetFileNameWithoutExtension(f);
                list.Add(new KeyValuePair<int, string>(int.Parse(name.Substring(name.IndexOf('-') + 1)), f));
            }
        }
        else
        {
            Log("   (no answer for " + cmd + ")");
        }
        return list;
    }

    private static object ReadMessage(string file)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(file);
        Type type = MessageType(doc.DocumentElement.LocalName);
        using (XmlReader reader = new XmlNodeReader(doc))
        {
            return new XmlSerializer(type).Deserialize(reader);
        }
    }

    // the message class by name: ixteTro first, then any class of the game
    private static Type MessageType(string name)
    {
        Type type = typeof(Game).Assembly.GetType("ixteTro." + name) ?? typeof(Game).Assembly.GetType(name);
        if (type == null)
        {
            throw new InvalidDataException("no message class " + name);
        }
        return type;
    }

    private static byte[] ToProtobuf(object message)
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, message);
        return ms.ToArray();
    }

    private static string CmdName(int cmd)
    {
        return Enum.IsDefined(typeof(CMD), cmd) ? ((CMD)cmd).ToString() : "";
    }

    private void Log(string text)
    {
        lock (_log)
        {
            _log.WriteLine("[server] " + text);
            _log.Flush();
        }
    }

    private static bool ReadFull(Stream stream, byte[] buffer)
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

    private static int ReadInt(byte[] b, int o)
    {
        return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];
    }

    private static void WriteInt(byte[] b, int o, int v)
    {
        b[o] = (byte)(v >> 24);
        b[o + 1] = (byte)(v >> 16);
        b[o + 2] = (byte)(v >> 8);
        b[o + 3] = (byte)v;
    }
}
