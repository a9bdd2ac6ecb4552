using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ixteTro;
using ProtoBuf;
using UnityEngine;
using Xunit;

// The game socket (SocketClass behind Game.CreateSocket/Send), the frame pump (GameDontDestroy → Game.UpdateGame)
// and the reconnect message box
public class NetworkTests
{
    [Fact]
    public void HeartBeatReachesServerAndAnswersAreDispatchedOnTheFramePump()
    {
        GameWorld.Reset();
        // Port 0 lets the system pick a free port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            GameDontDestroy.Instance.Init();                       // as MainGame.Start
            Game game = Game.getGame();
            game.CreateSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);   // as LoginController.ConnectSocket
            using TcpClient server = listener.AcceptTcpClient();
            NetworkStream stream = server.GetStream();
            // A missing frame fails the read after five seconds instead of hanging the test.
            stream.ReadTimeout = 5000;
            TestServer.RunUntil(() => game.SocketConnect == SocketConnectStatus.SOCKET_CONNECT_SUCCESS);

            // after login the pump sends the heartbeat: frame = int32 length (cmd+body), int32 cmd, protobuf body (big-endian)
            GameDontDestroy.Instance.startHeartBeat();
            GameWorld.RunFrames(1);
            (int cmd, byte[] body) = TestServer.ReadFrame(stream);
            Assert.Equal((int)CMD.CMD_HEART_BEAT, cmd);
            // No server time has arrived yet, so the heartbeat carries -1, the same value
            // getTimeTag gives further down.
            Assert.Equal(-1, Serializer.Deserialize<HeartBeatRequest>(new MemoryStream(body)).lastHeartBeatTime);

            List<int> received = new List<int>();
            game.AddReceiveDelegate((c, d) => received.Add(c));
            long serverTime = 1700000000000L;   // not around midnight
            // two frames in one write, then one split in the middle of its header
            byte[] heartBeat = TestServer.Frame((int)CMD.CMD_HEART_BEAT, new HeartBeatResponse { messageResponse = new MessageResponse(), lastHeartBeatTime = serverTime });
            // An empty-body frame is 8 bytes: the length field (4, covering the cmd alone) and the
            // cmd.
            byte[] both = new byte[heartBeat.Length + 8];
            heartBeat.CopyTo(both, 0);
            TestServer.Frame(4242, new byte[0]).CopyTo(both, heartBeat.Length);
            stream.Write(both, 0, both.Length);
            byte[] split = TestServer.Frame(4243, new byte[] { 1, 2, 3 });
            // The first 6 bytes stop inside the 8-byte header, so the reader has to keep them
            // until the rest arrives.
            stream.Write(split, 0, 6);
            stream.Flush();
            // The pauses let the socket thread read each part on its own.
            Thread.Sleep(100);
            stream.Write(split, 6, split.Length - 6);
            Thread.Sleep(200);

            // nothing is handled on the socket thread: the game's state changes on the next frame
            Assert.Empty(received);
            Assert.Equal(-1, game.getTimeTag());
            GameWorld.RunFrames(1);
            Assert.Equal(new[] { (int)CMD.CMD_HEART_BEAT, 4242, 4243 }, received);
            // The tag starts from the answered server time and may have run on since, so 10000 ms
            // of slack is allowed.
            Assert.InRange(game.getTimeTag(), serverTime, serverTime + 10000);
        }
        finally
        {
            // The socket is closed in finally so it does not outlive a failed assertion.
            Game.getGame().DisconnectSocket();
            listener.Stop();
        }
    }

    [Fact]
    public void RefusedConnectionShowsTheReconnectBoxEveryTime()
    {
        GameWorld.Reset();
        // The listener is opened and stopped at once to get a port nothing listens on, so the
        // connect is refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();

        GameDontDestroy.Instance.Init();
        Game game = Game.getGame();
        for (int attempt = 0; attempt < 2; attempt++)
        {
            // a second failure in a row (the reconnect button connects again) must show the box again
            game.CreateSocket("127.0.0.1", port);
            TestServer.RunUntil(() => Object.FindObjectOfType(typeof(WSMessageBox)) != null);
            Assert.Equal(SocketConnectStatus.SOCKET_CONNECT_FAIL, game.SocketConnect);
            WSMessageBox box = (WSMessageBox)Object.FindObjectOfType(typeof(WSMessageBox));
            Assert.Equal(Language.Get("网络连接失败"), box._lbMsg.text);
            Assert.Equal(Language.Get("重连"), box._btnCenter.GetComponentInChildren<UILabel>().text);
            // The box is destroyed and a frame run so the next attempt can only find a new box.
            Object.Destroy(box.gameObject);
            GameWorld.RunFrames(1);
        }
    }
}
