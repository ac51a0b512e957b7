// Runs the real Game1, as Program joins it (constructor, Initialize, LoadContent with the built content, then
// Update and Draw in MonoGame's own loop), with input from the controller stand-in. A test is a script: an
// iterator that presses controls, yields how many frames to let pass, and checks the game's public state.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydaLin.Tests
{
    public class TestGame : Game1
    {
        IEnumerator<int> script;
        int wait;
        public bool finished;

        public TestGame(Func<TestGame, IEnumerable<int>> play)
        {
            script = play(this).GetEnumerator();
            IsFixedTimeStep = false;
            graphics.SynchronizeWithVerticalRetrace = false;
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
        }

        // Plays a script on a new game; fullGame switches trial mode off for this game only
        public static TestGame Play(Func<TestGame, IEnumerable<int>> play, bool fullGame = false)
        {
            Guide.SimulateTrialMode = !fullGame;
            TestGame game = new TestGame(play);
            try
            {
                VirtualGamePads.Attach();
                game.Run();
            }
            finally
            {
                game.Dispose();
                Guide.SimulateTrialMode = true;
            }
            return game;
        }

        // Presses a button of pad 1-4 for a few frames, then releases it
        public IEnumerable<int> Press(int pad, string button)
        {
            VirtualGamePads.Set(pad, button, 1);
            yield return 3;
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
        }
    }
}
