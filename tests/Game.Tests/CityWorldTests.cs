using System;
using System.IO;
using ixteTro;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// The city world: the player, the NPCs and the other players that the city puts in its scene, reached by
// taps in the 3D world and by the server's reports
public class CityWorldTests
{
    /// <summary>
    /// Gives null while the path is absent, so RunUntil can poll before the player arrives and
    /// after they leave.
    /// </summary>
    private static RPGPlayerManage Player(string name) => Host.FindPath("rpgManage/" + name)?.GetComponent<RPGPlayerManage>();

    // a copy of the example answers with these (file, message) answers written over it, as the stand-in reads them
    internal static string Answers(string dir, params (string file, object message)[] answers)
    {
        // A null dir makes a fresh copy of the example answers. A given dir is written over in
        // place, so a later answer replaces an earlier one with the same file name.
        if (dir == null)
        {
            // A new GUID folder per call keeps repeated or parallel tests from sharing answer
            // files.
            dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(StartTests.Answers))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
        }
        foreach ((string file, object message) in answers)
        {
            // A file name may carry a folder ("1010/1-1006.xml"), so that folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file)));
            // Trailing NUL characters from ObjectToXml are cut so the file holds only the XML
            // text.
            File.WriteAllText(Path.Combine(dir, file), Game.ObjectToXml(message).TrimEnd('\0'));
        }
        return dir;
    }

    // the arena #1 statue carries the name of the first player that the login's 9020 answer named; entering the city
    // tells the server (1010), whose report of a player (1006) puts them there with a head title; a tap on the ground walks
    // the player and sends the move (1004), which the server answers here with a report that walks the other player (1009),
    // and the next move with their leave (1007)
    [Fact]
    public void OtherPlayersComeWalkAndLeaveAsReportedAndTheStatueNamesTheArenasFirst()
    {
        MessageResponse ok = new MessageResponse();
        RoleCardInfo guanPing = new RoleCardInfo { roleId = 601, roleName = "Guan Ping", roleLevel = 15, roleIcon = 102, roleModelQuality = OfficerQualityLevel.NORMAL, vipLevel = 2 };
        OtherRoleMoveInfosResponse moved = new OtherRoleMoveInfosResponse();
        moved.roleMoveInfo.Add(new OtherRoleMoveInfo { role = guanPing, position = new Tag { x = -4, y = 8 }, direction = new Tag(), roleMoveType = RoleMoveType.ROLE_MOVE_STOP, roleTitleId = 33002 });
        string answers = Answers(null,
            ("9020.xml", new ArenaFirstPlayerResponse { messageResponse = ok, roleInfo = new RoleCardInfo { roleId = 501, roleName = "Lu Bu", roleLevel = 80, roleIcon = 102, roleModelQuality = OfficerQualityLevel.NORMAL, vipLevel = 9 } }),
            ("1010/1-1006.xml", new RoleIntoInfoResponse { role = guanPing, position = new Tag { x = 4, y = -2 }, roleTitleId = 33002 }),
            ("1004/1-1009.xml", moved));
        using (GameServer server = StartTests.EnterCity(answers))
        {
            Assert.Equal("Lu Bu Lv80", ((RpgArenaFirstTitle)Object.FindObjectOfType(typeof(RpgArenaFirstTitle)))._label.text);
            TestServer.RunUntil(() => Player("Guan Ping")?._playerTitle?.gameObject.activeInHierarchy == true);
            PlayerTitle title = Player("Guan Ping")._playerTitle;
            // The server's Tag (x, y) becomes world (x, 0, y): (4, -2) lands at (4, 0, -2).
            Assert.Equal(new Vector3(4, 0, -2), Player("Guan Ping").transform.position);
            Assert.True(title._titleTex.gameObject.activeSelf);
            Assert.Equal(("Guan Ping Lv15", "2"), (title._label.text, title._vipLabel.text));

            Assert.True(Host.Tap(Host.FindPath("Ground")));
            TestServer.RunUntil(() => Player("Guan Ping").transform.position == new Vector3(-4, 0, 8));
            // The walk ends near, not exactly on, the point, hence the 0.01 tolerance.
            Assert.True(Vector3.Distance(Player("ZhaoYun").transform.position, new Vector3(0, 0, 2)) < 0.01f);

            // Without the 1009 answer removed, the next move would walk Guan Ping again instead of
            // reporting the leave.
            File.Delete(Path.Combine(answers, "1004", "1-1009.xml"));
            Answers(answers, ("1004/1-1007.xml", new RoleLeaveInfoResponse { roleId = 601 }));
            Assert.True(Host.Tap(Host.FindPath("SearchPos/P1")));
            TestServer.RunUntil(() => Player("Guan Ping") == null);
            // The leave removes the head title clone along with the player.
            Assert.Null(Host.FindPath("rpgManage/Titles/PlayerTitle(Clone)#2"));
            ShopActivityTests.NoExceptions();
        }
    }

    // a player whose first fight and stage guide are done (13001), and not the money-tree guide (p_guide_line): the HUD's
    // guide button names its NPC; pressed, the player walks there by itself (auto-routing: its banner's cells bounce in turn,
    // the rest of the screen masked)
    // and the NPC's dialog opens at the end of the walk
    [Fact]
    public void NpcGuideWalksThePlayerToTheGuidesNpcAndOpensItsDialog()
    {
        GuideResponse guides = new GuideResponse { messageResponse = new MessageResponse() };
        guides.doneList.AddRange(new[] { 26001, 35001 });
        using (GameServer server = StartTests.EnterCity(Answers(null, ("13001.xml", guides))))
        {
            PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
            RPGManageUIScript hud = ((RPGManage)Object.FindObjectOfType(typeof(RPGManage)))._uiScript;
            Assert.Equal(Language.Get("去找{0}", "Old Wang"), hud._npcGuideLadel.text);
            Assert.False(hud._btnMainMission.activeSelf);

            Assert.True(UICamera.Click(hud._npcGuideUI));
            GameWorld.RunFrames(1);
            Assert.True(guide._findNpc && hud._autoRoutingUI.gameObject.activeSelf && UIGuideForceMaskManage._instance != null);
            GameWorld.RunFrames(3);
            Assert.True(hud._autoRoutingUI._list.Count == 5 && hud._autoRoutingUI._list[0].transform.localPosition.y > 0);
            GameWorld.RunUntil(() => Object.FindObjectOfType(typeof(UI3dNpcDetail)) != null, 90);
            Assert.False(guide._findNpc || hud._autoRoutingUI.gameObject.activeSelf || UIGuideForceMaskManage._instance != null);
            Assert.True(hud._btnMainMission.activeSelf);
            ShopActivityTests.NoExceptions();
        }
    }
}
