/*
 * Plays the game frame by frame to check each feature a player uses. Each Fact gives TestGame.Play
 * the name of a script method, adds fullGame: true for the full game, and checks the result's
 * finished flag and sometimes its note. A script is an iterator over the running TestGame: each
 * yield return n lets n frames run before the script resumes. Helpers such as Until, Press, Join,
 * Begin and FlyTo yield their own frame counts, which foreach loops pass on. Controllers are
 * driven through VirtualGamePads.Set by XNA control names, and Game1's public fields are read or
 * set between frames.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace SydaLin.Tests
{
    // One test for each part of the game a player uses, played through Game1 with the controller stand-in
    public class PlayTests
    {
        [Fact]
        public void StartShowsTheLogoThenTheTitleMenu()
        {
            Assert.True(TestGame.Play("PlayTests.Start").finished);
        }

        static IEnumerable<int> Start(TestGame g)
        {
            Assert.Equal("Logo", g.GameState);
            yield return 100;
            Assert.Equal("Logo", g.GameState);
            Assert.Equal(MediaState.Playing, g.videoPlayer.State);
            // Until lets frames run while the condition is false, with 400 as its limit and the
            // text naming the wait.
            foreach (int f in g.Until(() => g.GameState == "Menu", 400, "title menu")) yield return f;
            yield return 60;
            Assert.Equal(0, g.playersSelected);
            // With no one joined yet, the title already has shapes in myShapeList after 60 frames.
            Assert.NotEmpty(g.myShapeList);
        }

        [Fact]
        public void JoinTakesPlayerOneOnAnyPadAndMoreOnlyInTheFullGame()
        {
            var trial = TestGame.Play("PlayTests.JoinInTrial");
            Assert.Equal("pressed B on the title", trial.note);
            Assert.False(trial.finished); // B on the title ended the game before the script did

            Assert.True(TestGame.Play("PlayTests.JoinInFullGame", fullGame: true).finished);
        }

        static IEnumerable<int> JoinInTrial(TestGame g)
        {
            foreach (int f in g.Until(() => g.GameState == "Menu", 400, "title menu")) yield return f;
            yield return 30;
            // The first pad to press Start becomes player one whatever its number, and
            // selectPlayers turns on.
            foreach (int f in g.Press(3, "Start")) yield return f;
            Assert.Equal(1, g.playersSelected);
            Assert.Equal(PlayerIndex.Three, g.ControllingPlayer1);
            Assert.True(g.selectPlayers);
            yield return 30;
            // In trial mode a second pad's Start joins no one, so the count stays at 1.
            foreach (int f in g.Press(2, "Start")) yield return f;
            Assert.Equal(1, g.playersSelected);
            yield return 30;
            // B while players are being chosen drops the joined player and leaves selection. A
            // second B on the title then ends the game, so the note is set first and the closing
            // wait never runs.
            foreach (int f in g.Press(1, "B")) yield return f;
            Assert.Equal(0, g.playersSelected);
            Assert.False(g.selectPlayers);
            yield return 30;
            g.note = "pressed B on the title";
            foreach (int f in g.Press(1, "B")) yield return f;
            yield return 100;
        }

        static IEnumerable<int> JoinInFullGame(TestGame g)
        {
            foreach (int f in g.Until(() => g.GameState == "Menu", 400, "title menu")) yield return f;
            yield return 30;
            // Six presses from four pads: the repeats on pads 2 and 4 add no one. The order of
            // first presses makes ControllingPlayer1 to 4 Two, Four, One and Three.
            foreach (int pad in new[] { 2, 2, 4, 1, 4, 3 })
            {
                foreach (int f in g.Press(pad, "Start")) yield return f;
                yield return 30;
            }
            Assert.Equal(4, g.playersSelected);
            Assert.Equal(new[] { PlayerIndex.Two, PlayerIndex.Four, PlayerIndex.One, PlayerIndex.Three },
                new[] { g.ControllingPlayer1, g.ControllingPlayer2, g.ControllingPlayer3, g.ControllingPlayer4 });

            // all four play, each sending scouts of its own
            foreach (int f in g.Press(2, "A")) yield return f;
            yield return 30;
            // Pad 2 controls player one: its first A opened level select, and this second A starts
            // play with all four joined.
            foreach (int f in g.Press(2, "A")) yield return f;
            Assert.Equal(("Gameplay", 4), (g.GameState, g.players));
            // A on pad 1 (player 3) and on pad 3 (player 4) each sends one scout. Each scout is an
            // EnemyTriangle whose target is that player's number and which appears at that
            // player's position.
            foreach (int f in g.Press(1, "A")) yield return f;
            foreach (int f in g.Press(3, "A")) yield return f;
            Assert.Equal(new[] { 3, 4 }, g.myEnemyTriangleList.Select(t => t.target));
            Assert.Equal(g.player3.position, g.myEnemyTriangleList[0].position);
            Assert.Equal(g.player4.position, g.myEnemyTriangleList[1].position);
        }

        [Fact]
        public void BeginStartsTheTutorialInTrialAndLevelSelectInTheFullGame()
        {
            Assert.True(TestGame.Play("PlayTests.BeginInTrial").finished);
            Assert.True(TestGame.Play("PlayTests.BeginInFullGame", fullGame: true).finished);
        }

        static IEnumerable<int> BeginInTrial(TestGame g)
        {
            // Join takes player one. In trial mode A then goes straight to level 0 with one
            // player, and player 2 stays dead.
            foreach (int f in g.Join()) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("Gameplay", g.GameState);
            Assert.Equal(0, g.level);
            Assert.Equal(1, g.players);
            Assert.True(g.player1.isAlive);
            Assert.False(g.player2.isAlive);
            yield return 10;
        }

        static IEnumerable<int> BeginInFullGame(TestGame g)
        {
            foreach (int f in g.Join()) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("LevelSelect", g.GameState);
            yield return 10;
        }

        [Fact]
        public void LevelSelectMovesWrapsStartsTheLevelAndGoesBack()
        {
            Assert.True(TestGame.Play("PlayTests.LevelSelect", fullGame: true).finished);
        }

        static IEnumerable<int> LevelSelect(TestGame g)
        {
            foreach (int f in g.Join()) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("LevelSelect", g.GameState);
            // Level select wraps: up from level 0 gives 10, and down from 10 gives 0 again.
            foreach (int f in g.Press(1, "DPadUp")) yield return f;
            Assert.Equal(10, g.level);
            foreach (int f in g.Press(1, "DPadDown")) yield return f;
            Assert.Equal(0, g.level);
            // The stick must return to rest between moves. Two pushes down (LeftY -1, since up is
            // positive), each released, step the level from 0 to 2.
            VirtualGamePads.Set(1, "LeftY", -1);
            yield return 3;
            VirtualGamePads.Set(1, "LeftY", 0);
            yield return 3;
            VirtualGamePads.Set(1, "LeftY", -1);
            yield return 3;
            VirtualGamePads.Set(1, "LeftY", 0);
            yield return 3;
            Assert.Equal(2, g.level);
            // B returns to the menu but keeps the chosen level, which the next two A presses
            // start.
            foreach (int f in g.Press(1, "B")) yield return f;
            Assert.Equal("Menu", g.GameState);
            yield return 30;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("LevelSelect", g.GameState);
            yield return 30;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("Gameplay", g.GameState);
            Assert.Equal(2, g.level);
            // Level 2 has its own layout: node 1 at (-500, -500) and one blocker at (300, 500).
            Assert.Equal(new Vector2(-500, -500), g.node1.position);
            Assert.Equal(new Vector2(300, 500), Assert.Single(g.myBlockerList).position);
        }

        [Fact]
        public void FlyAndShootWithEachWeapon()
        {
            Assert.True(TestGame.Play("PlayTests.FlyAndShootInTrial").finished);
            Assert.True(TestGame.Play("PlayTests.FlyAndShootInFullGame", fullGame: true).finished);
        }

        static IEnumerable<int> FlyAndShootInTrial(TestGame g) => FlyAndShoot(g, 3);
        static IEnumerable<int> FlyAndShootInFullGame(TestGame g) => FlyAndShoot(g, 4);

        static IEnumerable<int> FlyAndShoot(TestGame g, int weapons)
        {
            foreach (int f in g.Begin()) yield return f;
            Vector2 start = g.player1.position;
            // LeftY 1 is up, so after 60 frames Y must be more than 100 pixels lower.
            VirtualGamePads.Set(1, "LeftY", 1); // up
            yield return 60;
            VirtualGamePads.Set(1, "LeftY", 0);
            Assert.True(g.player1.position.Y < start.Y - 100);
            Assert.True(g.player1.playerSpeed > 0);

            // aim down and fire each weapon in turn
            VirtualGamePads.Set(1, "RightY", -1);
            // Each pass clears the bullets, fires for 40 frames and expects only bullets of the
            // current type. RightTrigger then moves to the next weapon, and after the last one the
            // choice wraps back to 1.
            for (int weapon = 1; weapon <= weapons; weapon++)
            {
                Assert.Equal(weapon, g.player1.weaponType);
                g.myPlayerBulletList.Clear();
                yield return 40;
                Assert.Contains(g.myPlayerBulletList, b => b.type == weapon);
                Assert.All(g.myPlayerBulletList, b => Assert.Equal(weapon, b.type));
                foreach (int f in g.Press(1, "RightTrigger")) yield return f;
            }
            Assert.Equal(1, g.player1.weaponType);
            // Aiming down leaves the ship's rotation within 0.1 of pi/2, which points down on a
            // screen whose Y grows downward.
            Assert.InRange(g.player1.rotation, MathHelper.PiOver2 - 0.1f, MathHelper.PiOver2 + 0.1f);

            // a bullet that hits an enemy costs it health and counts as a hit
            int hits = g.player1.enemiesHit;
            // The new circle is last in its list. It is moved 120 pixels below the ship into the
            // stream of bullets, made opaque and stopped.
            g.createEnemyCircle(2);
            EnemyCircle circle = g.myEnemyCircleList.Last();
            circle.position = g.player1.position + new Vector2(0, 120);
            circle.color.A = 255;
            circle.speed = 0;
            yield return 30;
            // After 30 frames it has either dropped below 20 health or been removed, and the
            // player's hit count has risen.
            Assert.True(circle.health < 20 || !g.myEnemyCircleList.Contains(circle));
            Assert.True(g.player1.enemiesHit > hits);
        }

        [Fact]
        public void WavesSpawnEnemiesThatChaseAndKillThePlayer()
        {
            Assert.True(TestGame.Play("PlayTests.Waves", fullGame: true).finished);
        }

        static IEnumerable<int> Waves(TestGame g)
        {
            foreach (int f in g.Begin(2)) yield return f;
            // Begin(2) starts level 2. With the threshold at 20, three waves come within 100
            // frames, bringing every enemy kind and their warp-in particles.
            g.waveThreshold = 20;
            foreach (int f in g.Until(() => g.currentWave == 3, 100, "three waves")) yield return f;
            Assert.NotEmpty(g.myEnemyCircleList);
            Assert.NotEmpty(g.myEnemyHexagonList);
            Assert.NotEmpty(g.myEnemySquareList);
            Assert.NotEmpty(g.myWarpInList);
            g.waveThreshold = int.MaxValue;

            // a circle turns to chase the player, and hurts the player when it reaches it
            EnemyCircle circle = g.myEnemyCircleList[0];
            // Placed 400 pixels to the right and facing away (rotation 0), the circle must within
            // 30 frames turn to less than 0.7 pi off the heading toward the player.
            circle.position = g.player1.position + new Vector2(400, 0);
            circle.rotation = 0;
            circle.color.A = 255;
            yield return 30;
            float heading = (float)System.Math.Atan2(g.player1.position.Y - circle.position.Y, g.player1.position.X - circle.position.X);
            Assert.True(System.Math.Abs(MathHelper.WrapAngle(heading - circle.rotation)) < MathHelper.Pi * 0.7f);
            // Now 100 pixels away and facing the player, it must reach the player and leave its
            // list within 60 frames, leaving the player at health 90.
            circle.position = g.player1.position + new Vector2(100, 0);
            circle.rotation = MathHelper.Pi;
            foreach (int f in g.Until(() => !g.myEnemyCircleList.Contains(circle), 60, "the circle reaches the player")) yield return f;
            Assert.Equal(90, g.player1.health);

            // the shake moves the view across and up by amounts of their own
            bool diagonal = true;
            // These are ten single-frame shakes at strength 12. The camera's offset from the
            // player, with the camera position negated, must differ in size between X and Y at
            // least once.
            g.screenShake.strength = 12;
            for (int i = 0; i < 10; i++)
            {
                g.screenShake.duration = 1;
                g.screenShake.isActive = true;
                g.updateShake();
                Vector2 offset = -g.camera.Position - g.player1.position;
                diagonal &= System.Math.Abs(offset.X) == System.Math.Abs(offset.Y);
            }
            Assert.False(diagonal);

            // warp-in particles slow down on both axes
            WarpIn warpIn = g.myWarpInList.Last();
            // Equal speeds of (3, 3) must still be equal after one update, so both axes slow by
            // the same rule.
            warpIn.speed = new Vector2(3, 3);
            g.updateWarpIn();
            Assert.Equal(warpIn.speed.X, warpIn.speed.Y);

            // At zero health the player dies on the next frame and throws sparks, and the level
            // ends unwon.
            g.player1.health = 0;
            yield return 1;
            Assert.False(g.player1.isAlive);
            Assert.NotEmpty(g.mySparkList);
            foreach (int f in g.Until(() => g.GameState == "Statistics", 10, "statistics")) yield return f;
            Assert.False(g.player1.missionComplete);
        }

        [Fact]
        public void ScoutsBuildTheNodesThatOpenTheWormhole()
        {
            Assert.True(TestGame.Play("PlayTests.Scouts", fullGame: true).finished);
        }

        static IEnumerable<int> Scouts(TestGame g)
        {
            foreach (int f in g.Begin(6)) yield return f;
            g.waveThreshold = int.MaxValue;
            // Five A presses spend the whole 2500, which is 500 a scout if each scout costs the
            // same, and deploy five scouts.
            g.player1.score = 2500;
            for (int i = 0; i < 5; i++)
                foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal(0, g.player1.score);
            Assert.Equal(5, g.myEnemyTriangleList.Count);
            Assert.Equal(5, g.player1.scoutsDeployed);

            // a scout's turret follows the nearest enemy bullet
            EnemyTriangle scout = g.myEnemyTriangleList[0];
            // Of one bullet 100 pixels below and one 900 to the right, the nearer one below wins,
            // so the turret's aimRotation is pi/2 to three decimals.
            g.myEnemyBulletList.Add(new EnemyBullet { position = scout.position + new Vector2(0, 100) });
            g.myEnemyBulletList.Add(new EnemyBullet { position = scout.position + new Vector2(900, 0) });
            g.updateTriangle();
            Assert.Equal(MathHelper.PiOver2, scout.aimRotation, 3);
            g.myEnemyBulletList.Clear();

            // A sixth A, with the score at 0, adds no scout.
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal(5, g.myEnemyTriangleList.Count);

            // Y sends the scouts to the chosen node, X calls them back; scouts at a node build it
            foreach (int f in g.Press(1, "Y")) yield return f;
            // With targetNumber still 1, Y puts every scout in AI mode 2 aimed at node 1, and X
            // returns them all to mode 1.
            Assert.All(g.myEnemyTriangleList, t => Assert.Equal((2, 1), (t.AI, t.AItarget)));
            foreach (int f in g.Press(1, "X")) yield return f;
            Assert.All(g.myEnemyTriangleList, t => Assert.Equal(1, t.AI));
            foreach (int f in g.Press(1, "Y")) yield return f;
            // node1's progress passes 30 within 1500 frames of the second Y, and the player's
            // nodesBuilt count rises.
            foreach (int f in g.Until(() => g.node1.progress > 30, 1500, "scouts build node 1")) yield return f;
            Assert.True(g.player1.nodesBuilt > 0);

            // the shoulders choose another node
            foreach (int f in g.Press(1, "RightShoulder")) yield return f;
            Assert.Equal(2, g.player1.targetNumber);
            foreach (int f in g.Press(1, "Y")) yield return f;
            Assert.All(g.myEnemyTriangleList, t => Assert.Equal((2, 2), (t.AI, t.AItarget)));
            float building = g.node2.progress;
            foreach (int f in g.Until(() => g.node2.progress > building, 1500, "scouts build node 2")) yield return f;
            // Two LeftShoulder presses go from 2 to 1, then wrap from 1 to 5.
            foreach (int f in g.Press(1, "LeftShoulder")) yield return f;
            foreach (int f in g.Press(1, "LeftShoulder")) yield return f;
            Assert.Equal(5, g.player1.targetNumber);

            // the rest of the building done at once: built nodes link by their energy and open the wormhole
            foreach (int f in g.FlyTo(() => new Vector2(0, -700), 100, 600)) yield return f;
            Node[] nodes = { g.node1, g.node2, g.node3, g.node4, g.node5 };
            // Setting progress to 100 finishes every node. The nodes then link, the wormhole opens
            // within 300 frames, and the chosen target moves on to 6.
            foreach (Node node in nodes)
                node.progress = 100;
            foreach (int f in g.Until(() => g.wormhole.isActive, 300, "the wormhole opens")) yield return f;
            Assert.All(nodes, node => Assert.True(node.isLinked));
            Assert.Equal(6, g.player1.targetNumber);
            Assert.Equal("Gameplay", g.GameState);
            // Flying into the open wormhole wins the level on the next frame.
            foreach (int f in g.FlyTo(() => g.wormhole.position, 100, 600)) yield return f;
            yield return 1;
            Assert.Equal("Statistics", g.GameState);
            Assert.True(g.player1.missionComplete);
        }

        [Fact]
        public void TutorialVoiceAdvancesWithEachControlInTurn()
        {
            Assert.True(TestGame.Play("PlayTests.TutorialVoice").finished);
        }

        static IEnumerable<int> TutorialVoice(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            // The shortened thresholds let each spoken prompt pass in 10 frames.
            g.tutThreshold = g.speechThreshold0 = g.speechThreshold1 = g.speechThreshold2 = 10;
            foreach (int f in g.Until(() => g.tutorialStep == 2, 30, "first prompt")) yield return f;
            // A at step 2 is out of turn and leaves the step unchanged.
            foreach (int f in g.Press(1, "A")) yield return f;
            yield return 20;
            Assert.Equal(2, g.tutorialStep);

            // Each control in this order moves the tutorial on by exactly one step, from 2 to 6.
            foreach (string control in new[] { "LeftX", "RightX", "A", "Y" })
            {
                int before = g.tutorialStep;
                foreach (int f in g.Press(1, control)) yield return f;
                Assert.Equal(before + 1, g.tutorialStep);
                yield return 20;
            }
            foreach (int f in g.Press(1, "X")) yield return f;
            Assert.Equal(8, g.tutorialStep); // the last prompt follows X at once
        }

        [Fact]
        public void PauseStopsTheGameUntilStartAndBackResigns()
        {
            Assert.True(TestGame.Play("PlayTests.Pause").finished);
        }

        static IEnumerable<int> Pause(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            yield return 30;
            // Start pauses the game: the stick held for 30 frames leaves the ship where it was,
            // and the curtain darkens to alpha 150.
            foreach (int f in g.Press(1, "Start")) yield return f;
            Assert.True(g.gamePaused);
            Vector2 held = g.player1.position;
            VirtualGamePads.Set(1, "LeftX", 1);
            yield return 30;
            Assert.Equal(held, g.player1.position);
            Assert.Equal(150, g.curtainColor.A);
            VirtualGamePads.Set(1, "LeftX", 0);
            foreach (int f in g.Press(1, "Start")) yield return f;
            Assert.False(g.gamePaused);
            yield return 30;
            foreach (int f in g.Press(1, "Start")) yield return f;
            yield return 30;
            // Back while paused resigns: the game returns to the menu unpaused, with nobody
            // joined.
            foreach (int f in g.Press(1, "Back")) yield return f;
            Assert.Equal("Menu", g.GameState);
            Assert.False(g.gamePaused);
            Assert.Equal(0, g.playersSelected);
        }

        [Fact]
        public void StatisticsReplayOrContinueUntilTheClosingScreens()
        {
            Assert.True(TestGame.Play("PlayTests.TrialProgress").finished);
            Assert.True(TestGame.Play("PlayTests.FullGameEnd", fullGame: true).finished);
        }

        // Links the five nodes: the wormhole opens beside player 1, who starts next to it, and the level is won
        static IEnumerable<int> Win(TestGame g)
        {
            // Setting isLinked directly skips building the nodes. The game then reaches Statistics
            // within 10 frames.
            foreach (Node node in new[] { g.node1, g.node2, g.node3, g.node4, g.node5 })
                node.isLinked = true;
            foreach (int f in g.Until(() => g.GameState == "Statistics", 10, "statistics")) yield return f;
            Assert.True(g.player1.missionComplete);
            yield return 10;
        }

        static IEnumerable<int> TrialProgress(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            // A held as the last player dies does not pass over the statistics
            VirtualGamePads.Set(1, "A", 1);
            yield return 3;
            g.player1.health = 0;
            foreach (int f in g.Until(() => g.GameState == "Statistics", 10, "statistics")) yield return f;
            yield return 10;
            VirtualGamePads.Set(1, "A", 0);
            yield return 3;
            Assert.Equal("Statistics", g.GameState);
            // After a loss, a fresh A replays level 0 with player 1 alive again.
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal(("Gameplay", 0), (g.GameState, g.level));
            Assert.True(g.player1.isAlive);

            foreach (int f in Win(g)) yield return f;
            foreach (int f in g.Press(1, "A", 1)) yield return f; // one frame of A is enough
            Assert.Equal(("Gameplay", 3), (g.GameState, g.level));

            // resigned from level 3, the next game begins the tutorial as set up for the tutorial
            yield return 30;
            foreach (int f in g.Press(1, "Start")) yield return f;
            yield return 30;
            foreach (int f in g.Press(1, "Back")) yield return f;
            foreach (int f in g.Begin()) yield return f;
            // After resigning, the new game starts at level 0 with 2000 points, node 1 at (-500,
            // -100) and two blockers.
            Assert.Equal((0, 2000), (g.level, g.player1.score));
            Assert.Equal(new Vector2(-500, -100), g.node1.position);
            Assert.Equal(2, g.myBlockerList.Count);
            foreach (int f in Win(g)) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;

            // In trial mode, two wins in a row from level 0 end on the Trial screen.
            foreach (int f in Win(g)) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("Trial", g.GameState);
            // Once textHeight is moved to -280, the Trial screen gives way to the menu within 60
            // frames, with nobody joined.
            g.textHeight = -280;
            yield return 60;
            Assert.Equal("Menu", g.GameState);
            Assert.Equal(0, g.playersSelected);
        }

        static IEnumerable<int> FullGameEnd(TestGame g)
        {
            // Begin(10) starts the last level. Winning it and pressing A shows GameFinished, which
            // also gives way to the menu once textHeight is moved.
            foreach (int f in g.Begin(10)) yield return f;
            Assert.Equal(10, g.level);
            foreach (int f in Win(g)) yield return f;
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal("GameFinished", g.GameState);
            g.textHeight = -280;
            yield return 60;
            Assert.Equal("Menu", g.GameState);
        }
    }
}
