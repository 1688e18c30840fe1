using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace Blow.Tests
{
    // Runs Game1 as Program does, one frame at a time, with a virtual pad on pad 1
    public sealed class GameDriver : IDisposable
    {
        public readonly Game1 Game;
        public readonly string SaveFolder;
        /// <summary>
        /// Frame calls this private SDL event loop before each RunOneFrame, so SDL events such as
        /// the virtual pad's reach the game.
        /// </summary>
        static readonly MethodInfo PumpEvents = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.SdlGamePlatform")
            .GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly FieldInfo PlatformField = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic);

        public GameDriver()
        {
            // Each game keeps its saves in a folder of its own
            SaveFolder = Path.Combine(Path.GetTempPath(), "blow-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveFolder);
            // Set before Game1 is created, so the game's saves land in SaveFolder; SaveTests reads
            // them under BlowSave there.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            // Trial mode and the signed-in gamer are static and tests change them, so every driver
            // resets them.
            Guide.SimulateTrialMode = true;
            Gamer.SignedInGamers.SignedIn = true;
            Gamer.SignedInGamers.Local.Gamertag = Environment.UserName;
            // Game.Dispose shuts OpenAL down but leaves SoundEffect marked initialized, and pooled
            // instances holding the old sources: let this game start it again with none
            typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Enum.ToObject(typeof(SoundEffect).GetNestedType("SoundSystemState", BindingFlags.NonPublic), 0));
            Type pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            foreach (string list in new string[] { "_playingInstances", "_pooledInstances" })
                ((IList)pool.GetField(list, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            // Finalizing the old instances frees their source numbers: do it now, while no sound context
            // exists, not later in this game's, where those numbers name its own sources
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Game = new Game1();
            // Keeps each RunOneFrame from holding to a fixed step, so a frame runs as soon as it
            // is asked for.
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
            // The pad can only attach once the game has started SDL, so it must follow the first
            // frame.
            VirtualPad.Attach();
        }

        public void Frame()
        {
            PumpEvents.Invoke(PlatformField.GetValue(Game), null);
            Game.RunOneFrame();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // Runs frames until the condition holds; fails after the limit
        public void Until(Func<bool> condition, int limit = 3000)
        {
            for (int i = 0; i < limit && !condition(); i++) Frame();
            // Checked once more after the loop, so a condition met on the last frame still passes.
            if (!condition()) throw new TimeoutException("the game never reached the expected state");
        }

        // Presses and releases a button, a few frames each
        public void Press(int button)
        {
            VirtualPad.Button(button, true);
            // Three frames down, then three up, give the game both a press and a release to see.
            Frames(3);
            VirtualPad.Button(button, false);
            Frames(3);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Game1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Game, args);
        }

        static FieldInfo Field(string name)
        {
            // An unknown name gives null here, so Get and Set throw on it.
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public GameState State
        {
            get { return Get<GameState>("CurrentState"); }
        }

        public ClassMenu Menu
        {
            get { return Get<ClassMenu>("Menu"); }
        }

        // From the start to the title menu
        public void ToTitle()
        {
            // Waiting on TargetState too makes sure any fade toward the title has ended.
            Until(() => State == GameState.TitleScreen && Get<GameState>("TargetState") == GameState.TitleScreen);
        }

        public void Dispose()
        {
            Game.Dispose();
            // A folder that cannot be deleted is left behind rather than failing the test.
            try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
        }
    }
}
