// Runs the real Game1, as Program joins it (constructor, Initialize, LoadContent with the built content, then
// Update and Draw in MonoGame's own loop), with input from the controller stand-in, one game a process. A test is a script: an
// iterator that presses controls, yields how many frames to let pass, and checks the game's public state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydaLin.Tests
{
    public class TestGame : Game1
    {
        IEnumerator<int> script;
        int wait, frame;
        public bool finished;
        public string note;

        public TestGame(Func<TestGame, IEnumerable<int>> play)
        {
            script = play(this).GetEnumerator();
            IsFixedTimeStep = false;
            graphics.SynchronizeWithVerticalRetrace = false;
        }

        // The same enemies, waves and sparks on every run
        protected override void Initialize()
        {
            base.Initialize();
            randomizer = new Random(1);
        }

        protected override void Update(GameTime gameTime)
        {
            if (--wait <= 0)
            {
                if (script.MoveNext())
                    wait = script.Current;
                else
                {
                    finished = true;
                    Exit();
                }
            }
            base.Update(gameTime);
            if (++frame % 10 != 0)
                SuppressDraw(); // draw one frame in ten, for speed
        }

        // Plays a script of a test class on a new game in a process of its own (MonoGame's window and OpenGL do not
        // start twice in one process); fullGame switches trial mode off for that game only
        public static (bool finished, string note) Play(string script, bool fullGame = false)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(typeof(TestGame).Assembly.Location);
            start.ArgumentList.Add(script);
            start.ArgumentList.Add(fullGame ? "full" : "trial");
            start.RedirectStandardOutput = true;
            using (Process child = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> reading = child.StandardOutput.ReadToEndAsync();
                if (!child.WaitForExit(180000))
                    child.Kill(true);
                string output = reading.Result;
                Assert.True(child.ExitCode == 0, script + ":\n" + output);
                return (output.Contains("finished: True"), Regex.Match(output, "note: (.*)").Groups[1].Value.Trim());
            }
        }

        // The child process: runs one script, e.g. "PlayTests.Start full"
        public static int Main(string[] args)
        {
            Console.SetError(Console.Out);
            MethodInfo script = typeof(TestGame).Assembly.GetType("SydaLin.Tests." + args[0].Split('.')[0])
                .GetMethod(args[0].Split('.')[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            Guide.SimulateTrialMode = args[1] != "full";
            TestGame game = new TestGame(g => (IEnumerable<int>)script.Invoke(null, new object[] { g }));
            try
            {
                VirtualGamePads.Attach();
                game.Run();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
            Console.WriteLine("finished: " + game.finished);
            Console.WriteLine("note: " + game.note);
            return 0;
        }

        // Presses a button of pad 1-4 for a few frames, then releases it
        public IEnumerable<int> Press(int pad, string button, int frames = 3)
        {
            VirtualGamePads.Set(pad, button, 1);
            yield return frames;
            VirtualGamePads.Set(pad, button, 0);
            yield return 3;
        }

        // Lets frames pass until the condition holds, failing after the limit
        public IEnumerable<int> Until(Func<bool> condition, int limit, string what)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < limit, what);
                yield return 1;
            }
        }

        // From the start to the title menu, with player 1 ready on pad 1
        public IEnumerable<int> Join()
        {
            foreach (int f in Until(() => GameState == "Menu", 400, "title menu")) yield return f;
            yield return 30;
            foreach (int f in Press(1, "Start")) yield return f;
            yield return 30;
        }

        // From the start to the first frames of a level: the tutorial in trial mode, else the level chosen
        public IEnumerable<int> Begin(int chosen = 0)
        {
            foreach (int f in Join()) yield return f;
            foreach (int f in Press(1, "A")) yield return f;
            if (GameState == "LevelSelect")
            {
                for (int i = 0; i < chosen; i++)
                    foreach (int f in Press(1, "DPadDown")) yield return f;
                yield return 30;
                foreach (int f in Press(1, "A")) yield return f;
            }
            foreach (int f in Until(() => GameState == "Gameplay", 100, "gameplay")) yield return f;
        }

        // Steers player 1 with the left stick until it is within the distance of the place
        public IEnumerable<int> FlyTo(Func<Vector2> place, float distance, int limit)
        {
            for (int i = 0; Vector2.Distance(player1.position, place()) >= distance; i++)
            {
                Assert.True(i < limit, "flying to " + place());
                Vector2 way = Vector2.Normalize(place() - player1.position);
                VirtualGamePads.Set(1, "LeftX", way.X);
                VirtualGamePads.Set(1, "LeftY", -way.Y);
                yield return 1;
            }
            VirtualGamePads.Set(1, "LeftX", 0);
            VirtualGamePads.Set(1, "LeftY", 0);
        }
    }
}
