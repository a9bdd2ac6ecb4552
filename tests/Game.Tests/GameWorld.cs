using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's singletons are static: tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Test helper: a fresh engine and game for each test, on the repo's Resources folder
public static class GameWorld
{
    public static readonly string RepoRoot = FindRepoRoot();
    public static readonly string ResourcesPath = Path.Combine(RepoRoot, "Resources");

    public static void Reset()
    {
        Engine.Reset();
        // Each Reset gets its own temp folder, so files saved by one test are never read by the
        // next.
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Engine.ResourcesPath = ResourcesPath;
        Engine.PersistentDataPath = Path.Combine(data, "persistent");
        Engine.TemporaryCachePath = Path.Combine(data, "cache");
        Engine.DataPath = RepoRoot;
        // The prelude file sits in that fresh persistent folder.
        Global.FILE_USER_PRELUDE = Path.Combine(Engine.PersistentDataPath, "prelude.dat");    // as the login sets it
        Engine.Scenes.Clear();
        Engine.Exceptions.Clear();
        // singletons: every static field of a game class that holds an instance of that class
        foreach (Type type in typeof(Game).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Readonly and const fields cannot be reset, so only writable statics typed as
                // their own class are cleared. The next access then builds a new instance.
                if (!field.IsInitOnly && !field.IsLiteral && field.FieldType == type && !type.IsValueType)
                {
                    field.SetValue(null, null);
                }
            }
        }
        // managers that refuse to come back once destroyed (Engine.Reset destroyed them)
        typeof(PGResouceManage).GetField("m_IsDestroying", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        // The sound switches would otherwise stay loaded from an earlier test.
        ForgetSoundSwitches();
    }

    // SoundManage reads its music and sound switches from PlayerPrefs once a run
    public static void ForgetSoundSwitches()
    {
        foreach (string loaded in new[] { "_musicLoaded", "_soundLoaded" })
        {
            typeof(SoundManage).GetField(loaded, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }
    }

    // runs frames until the condition holds; fails after maxFrames
    public static void RunUntil(Func<bool> done, int maxFrames = 600, float dt = 1 / 30f)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done())
            {
                return;
            }
            Engine.RunFrame(dt);
        }
        // Check once more after the last frame, so a condition met on that frame still passes.
        Assert.True(done(), "condition not reached after " + maxFrames + " frames");
    }

    public static void RunFrames(int count, float dt = 1 / 30f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(dt);
        }
    }

    // from the build output, or (when BUILD_ROOT puts the output elsewhere) from this source file
    private static string FindRepoRoot([System.Runtime.CompilerServices.CallerFilePath] string sourceFile = "")
    {
        // Try the build output first, then the folder of this source file.
        foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(sourceFile) })
        {
            string dir = start;
            // Walk up to the folder holding Game.sln. Past a root, GetDirectoryName returns null
            // and the loop ends.
            while (!string.IsNullOrEmpty(dir) && !File.Exists(Path.Combine(dir, "Game.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            if (!string.IsNullOrEmpty(dir))
            {
                return dir;
            }
        }
        // Neither start reached Game.sln, so fall back to the working directory.
        return Directory.GetCurrentDirectory();
    }
}
