using System.Collections.Generic;
using Xunit;

namespace SydaLin.Tests
{
    public class JobTests
    {
        [Fact]
        public void StartShowsTheLogoThenTheTitleMenu()
        {
            TestGame game = TestGame.Play(g => Start(g));
            Assert.True(game.finished);
        }

        static IEnumerable<int> Start(TestGame g)
        {
            Assert.Equal("Logo", g.GameState);
            yield return 100;
            Assert.Equal("Logo", g.GameState);
            foreach (int f in g.Until(() => g.GameState == "Menu", 400, "title menu")) yield return f;
            yield return 60;
            Assert.Equal(0, g.playersSelected);
        }
    }
}
