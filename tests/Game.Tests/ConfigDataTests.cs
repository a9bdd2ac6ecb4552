using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Loading all config and MainGame's base config and texts, over the data files in Resources/
public class ConfigDataTests
{
    // declared on Game, but no code loads or reads them
    private static readonly string[] Unread =
    {
        "_wsArmorContainer", "_wsSocietySkillContainer", "_wsDonateInfoContainer", "_wsSocietyInstanceContainer", "_wsSocietyStageContainer",
    };

    [Fact]
    public void StartLoadsTheBaseConfigAndThenEveryTable()
    {
        // the boot scene MainGame, with the host's scenes and the shipped client config: its last state (InitRes) loads the base
        // config, the tips and the names
        BootTests.Boot(config => config);
        Engine.LoadLevelNow("MainGame");
        // Only the names container is polled, as the one the boot comment lists last.
        GameWorld.RunUntil(() => Game.getGame()._wsNameInfoContainer != null, 300);

        Game game = Game.getGame();
        Assert.Equal(150, game._config.GeneralLimit);
        Assert.Equal(new[] { 7005, 7006 }, game._config.StoreSellItemIds);
        Assert.Equal(3, game._wsTipsInfoContainer._prototypeList.Count);
        Assert.Equal(3, game._wsFamilyInfocontainer._prototypeList.Count);
        // "M" and "F" go to one list, any other sex to both
        Assert.Equal(3, game._wsNameInfoContainer._prototypeListM.Count);
        Assert.Equal(2, game._wsNameInfoContainer._prototypeListF.Count);

        // LoginController loads the tables after the login answer (1003) made the player
        game.CreatePlayerInfo(1);
        LoadStaticRes.Instance.Init();
        // result leaves run on both finish and error, so this wait ends either way. The assert
        // message then carries the error, the state and any exceptions.
        GameWorld.RunUntil(() => LoadStaticRes.Instance.result != LoadStaticRes.Result.run, 60);

        Assert.True(LoadStaticRes.Instance.IsLoadFinish(),
            LoadStaticRes.Instance.ErrorMessage + " : " + LoadStaticRes.Instance.State + "\n" + string.Join("\n", Engine.Exceptions));
        List<string> unset = new List<string>();
        foreach (FieldInfo field in typeof(Game).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Every Container-typed field on Game must be filled after loading, except those
            // listed in Unread. A new container that nothing loads fails here until it is added to
            // Unread.
            if (field.FieldType.Name.EndsWith("Container") && field.GetValue(game) == null && Array.IndexOf(Unread, field.Name) < 0)
            {
                unset.Add(field.Name);
            }
        }
        Assert.True(unset.Count == 0, string.Join(", ", unset));
        // InitData joined the tables: the first stage's enemies, a drop's items
        Assert.Single(game._wsCommonStageContainer.GetPrototype(101)._unitList);
        Assert.Equal(2, game._wsDropInfoContainer.GetPrototype(1)._baseItemList.Count);
    }

    [Fact]
    public void LoadStaticResStopsAtTheFirstFileItCannotRead()
    {
        GameWorld.Reset();
        string copy = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "Resources");
        Directory.CreateDirectory(Path.Combine(copy, "package_Data"));
        foreach (string file in Directory.GetFiles(Path.Combine(GameWorld.ResourcesPath, "package_Data")))
        {
            File.Copy(file, Path.Combine(copy, "package_Data", Path.GetFileName(file)));
        }
        // An unclosed item makes p_skill unreadable, so the skill step fails.
        File.WriteAllText(Path.Combine(copy, "package_Data", "p_skill.xml"), "<list><item id=\"1001\"></list>");
        // Loading from the copy leaves the shipped data files unchanged.
        Engine.ResourcesPath = copy;
        Game.getGame().CreatePlayerInfo(1);

        LoadStaticRes.Instance.Init();
        GameWorld.RunFrames(60);

        Assert.Equal(LoadStaticRes.Result.error, LoadStaticRes.Instance.result);
        Assert.Equal(LoadStaticRes.LoadStaticResState.LOADRESOURCE_STATE_WSSKILLINFO, LoadStaticRes.Instance.State);
        Assert.Equal("读取/package_Data/p_skill错误", LoadStaticRes.Instance.ErrorMessage);
        // A table loaded before the failing one stays set, while a later one is never loaded.
        Assert.NotNull(Game.getGame()._wsGeneralInfoContainer);
        Assert.Null(Game.getGame()._wsComboSkillInfoContainer);
    }
}
