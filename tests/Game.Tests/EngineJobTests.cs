using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Jobs "download the client config" (LCClientConfigMrg over the config URL list) and
// "resources and prefabs" (PGResouceManage, UIRoot_2D, the shared message box prefab, the /package_ path mapping)
public class EngineJobTests
{
    // the shipped client config through the game's own URL list, after an address that never answers
    // and a file that is not there: each is given up (timeout, error) and the next one is tried
    [Fact]
    public void ClientConfigDownloadSkipsSilentAndMissingAddresses()
    {
        GameWorld.Reset();
        using (Silent silent = new Silent())
        {
            // The order matters: the silent address and then the missing file must each fail
            // before the shipped list is reached.
            List<string> urls = new List<string> { silent.Url, "file://" + Path.Combine(Path.GetTempPath(), "no_such_config.xml") };
            urls.AddRange(Global.GetConfigURLList());
            PGResult result = new GameObject("downLoadConfig").AddComponent<LCClientConfigMrg>()
                .Init(urls, LCClientConfigMrg.EConfigFileType.EConfigType_Client);

            GameWorld.RunUntil(() => result.Status != PGResult.EStatus.ENull, 600);

            Assert.True(result.Status == PGResult.EStatus.ESuccess, result.Message);
            // More than TIMEOUT has passed, so the silent address was waited out rather than
            // refused.
            Assert.True(Time.realtimeSinceStartup > LCClientConfigMrg.TIMEOUT);
            LCClientConfig.ServerInfo server = LCClientConfig.Instance.GetDefServerInfo();
            Assert.Equal("127.0.0.1", server._ipAddress);
            Assert.Equal(9001, server._port);
            Assert.True(WSTools.CompareVersion(Global.ClientVersion, LCClientConfig.Instance._clientConfig._minClientVersion) >= 0);
            Assert.False(LCClientConfig.Instance._clientConfig._isAppleCheck);
        }
    }

    [Fact]
    public void ClientConfigDownloadFailsAfterTimeoutWhenNoneAnswers()
    {
        GameWorld.Reset();
        using (Silent silent = new Silent())
        {
            PGResult result = new GameObject("downLoadConfig").AddComponent<LCClientConfigMrg>()
                .Init(new List<string> { silent.Url, silent.Url + "again" }, LCClientConfigMrg.EConfigFileType.EConfigType_Client);

            GameWorld.RunUntil(() => result.Status != PGResult.EStatus.ENull, 600);

            Assert.Equal(PGResult.EStatus.EFail, result.Status);
            // Each of the two silent URLs is waited out in turn, so more than 2 × TIMEOUT passes.
            Assert.True(Time.realtimeSinceStartup > 2 * LCClientConfigMrg.TIMEOUT);
            Assert.Empty(LCClientConfig.Instance._serverList);
        }
    }

    // the shared message box: a /package_ path maps to Resources/, UIRootManage builds UIRoot_2D,
    // the prefab's fields point into the clone, and a click on a button reaches the box and its delegate
    [Fact]
    public void MessageBoxPrefabIsBoundAndItsButtonsAnswer()
    {
        GameWorld.Reset();
        string fullPath;
        // A /package_ path is not a dynamic load, and fullPath is its place under Resources
        // without the extension.
        Assert.False(Global.IsDynamicLoad("/package_UI/public/WSMessageBoxPrefab", out fullPath));
        Assert.True(File.Exists(Path.Combine(GameWorld.ResourcesPath, fullPath + ".prefab")));
        List<int> answers = new List<int>();

        // userData × 10 + index records both values in one int: userData 7 with button index 0
        // gives 70.
        GameObject dlg = WSMessageBox.DoModal((userData, index) => answers.Add(userData * 10 + index), 7, "Title", "Message", "OK", "Cancel");
        GameWorld.RunFrames(2);

        Assert.Same(UIRootManage.Instance._anchorCenter.transform, dlg.transform.parent);
        Assert.Equal("Message", dlg.transform.Find("Content/Msg").GetComponent<UILabel>().text);
        Assert.Equal("Cancel", dlg.transform.Find("Content/Btn2/Label").GetComponent<UILabel>().text);
        // With two buttons, the box has no centre button.
        Assert.Null(dlg.transform.Find("Content/BtnCenter"));
        Assert.True(UICamera.Click(dlg.transform.Find("Content/Btn2").gameObject));
        // The box destroys itself after a click, and Unity's == then reports null.
        GameWorld.RunUntil(() => dlg == null, 60);
        Assert.Equal(new[] { 70 }, answers);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void InstantiateResOfMissingPathGivesNullAndLogsAnError()
    {
        GameWorld.Reset();
        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        // stderr is captured to read the error log and restored in finally, so a failing assert
        // cannot leave it redirected.
        Console.SetError(log);
        try
        {
            Assert.Null(PGResouceManage.Instance.InstantiateRes("/package_UI/public/NoSuchPanel", ".prefab", typeof(GameObject), false));
        }
        finally
        {
            Console.SetError(stderr);
        }
        Assert.Contains("package_UI/public/NoSuchPanel", log.ToString());
    }

    // a 127.0.0.1 address that accepts connections and never answers
    private sealed class Silent : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which Url reads back.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Socket> _clients = new List<Socket>();

        public Silent()
        {
            _listener.Start();
            // Accepted sockets are kept open and never read or written, so a client waits until
            // its own timeout.
            _listener.BeginAcceptSocket(Accept, null);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/client_config.xml"; }
        }

        private void Accept(IAsyncResult ar)
        {
            try
            {
                // The accept callback runs on a pool thread while Dispose runs on the test thread.
                lock (_clients)
                {
                    _clients.Add(_listener.EndAcceptSocket(ar));
                }
                // Re-arming accepts more than one client, so both URLs in the failure test
                // connect.
                _listener.BeginAcceptSocket(Accept, null);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            // Stopping first ends new accepts before the kept sockets are closed. The pending
            // EndAcceptSocket then throws, and Accept ignores that.
            _listener.Stop();
            lock (_clients)
            {
                foreach (Socket s in _clients)
                {
                    s.Close();
                }
            }
        }
    }
}
