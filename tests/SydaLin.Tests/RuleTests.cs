/*
 * Checks gameplay rules by running scripts in the real game through TestGame.Play. Each fact
 * passes a "Class.Method" string that the child process resolves by reflection, so it must match
 * the static iterator's name exactly. Each script reaches gameplay with Begin or Join, then sets
 * positions, health or progress directly. It yields frames so the game's Update can act, then
 * asserts on the resulting public state. Trial mode is on unless fullGame is passed, so Begin
 * lands in the tutorial level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace SydaLin.Tests
{
    // The rules that play rests on
    public class RuleTests
    {
        [Fact]
        public void ArenaBoundsHoldOneAndSeveralPlayers()
        {
            // The two-player arena needs fullGame, since in trial mode pad 2 cannot join, as
            // TrialLimits checks.
            Assert.True(TestGame.Play("RuleTests.OnePlayerArena").finished);
            Assert.True(TestGame.Play("RuleTests.TwoPlayerArena", fullGame: true).finished);
        }

        static IEnumerable<int> OnePlayerArena(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            // The position is pushed far past the edge so that one frame of Update clamps it: a
            // single player is held to 1000 on each axis, and the camera sits at the negated
            // position.
            g.player1.position = new Vector2(5000, -5000);
            yield return 1;
            Assert.Equal(new Vector2(1000, -1000), g.player1.position);
            Assert.Equal(-g.player1.position, g.camera.Position);
        }

        static IEnumerable<int> TwoPlayerArena(TestGame g)
        {
            foreach (int f in g.Join()) yield return f;
            foreach (int f in g.Press(2, "Start")) yield return f;
            yield return 30;
            foreach (int f in g.Press(2, "A")) yield return f;
            yield return 30;
            foreach (int f in g.Press(1, "A")) yield return f;
            // Pad 2 joins with Start and A before pad 1's A begins the level, so both players are
            // in play.
            Assert.Equal(("Gameplay", 2), (g.GameState, g.players));
            Assert.True(g.player2.isAlive);
            g.player1.position = new Vector2(5000, 5000);
            g.player2.position = new Vector2(-5000, -5000);
            yield return 1;
            // With two players the asserted bounds widen to 1300 by 700, and the camera scale
            // drops to 0.45.
            Assert.Equal(new Vector2(1300, 700), g.player1.position);
            Assert.Equal(new Vector2(-1300, -700), g.player2.position);
            Assert.Equal(0.45f, g.camera.Scale);
        }

        [Fact]
        public void EachEnemyKindTakesDamageAndIsRemoved()
        {
            Assert.True(TestGame.Play("RuleTests.Damage").finished);
        }

        // A bullet of the type, held still where it strikes
        static void Shoot(TestGame g, Vector2 at, int type)
        {
            // Speed 0 keeps the bullet where it is placed, so it strikes on the next frame; source
            // 1 ties it to player 1, whose score is checked after a kill.
            g.myPlayerBulletList.Add(new PlayerBullet { position = at, type = type, source = 1, speed = 0 });
        }

        static IEnumerable<int> Damage(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            // The threshold is raised so that no wave adds enemies, which would break the Last()
            // and Single() picks below.
            g.waveThreshold = int.MaxValue;
            Vector2 far = new Vector2(700, 700);

            g.createEnemyCircle(1);
            EnemyCircle circle = g.myEnemyCircleList.Last();
            circle.position = far;
            circle.color.A = 255;
            circle.speed = 0;
            Shoot(g, far, 1);
            yield return 1;
            // A type 1 bullet leaves the circle at 10 health; a type 2 bullet then removes it and
            // adds 50 to the score.
            Assert.Equal(10, circle.health);
            int score = g.player1.score;
            Shoot(g, circle.position, 2);
            yield return 1;
            Assert.DoesNotContain(circle, g.myEnemyCircleList);
            Assert.Equal(score + 50, g.player1.score);

            g.createEnemySquare(1);
            EnemySquare square = g.myEnemySquareList.Last();
            square.position = far;
            square.color.A = 255;
            Shoot(g, far, 3);
            yield return 1;
            Assert.Equal(20, square.health);

            g.createEnemyHexagon(1);
            EnemyHexagon hexagon = g.myEnemyHexagonList.Last();
            hexagon.position = -far;
            hexagon.color.A = 255;
            hexagon.speed = 0;
            Shoot(g, hexagon.position, 4);
            yield return 1;
            Assert.Equal(19, hexagon.health);

            // A type 2 bullet takes the blocker from 1000 to 950; the blocker leaves the list only
            // on the frame after its health reaches 0.
            Blocker blocker = g.myBlockerList[0];
            Shoot(g, blocker.position, 2);
            yield return 1;
            Assert.Equal(950, blocker.health);
            blocker.health = 0;
            yield return 1;
            Assert.DoesNotContain(blocker, g.myBlockerList);

            // a hexagon that touches a circle turns into a radioactive enemy, which costs a player 75 health
            g.createEnemyCircle(1);
            circle = g.myEnemyCircleList.Last();
            circle.position = hexagon.position;
            // The wait is 2 frames rather than 1, because the collision is detected on one frame
            // and both removals happen on the next.
            yield return 2; // both leave their lists on the frame after
            Assert.Empty(g.myEnemyHexagonList);
            EnemyRadioactive radioactive = Assert.Single(g.myEnemyRadioactiveList);
            radioactive.position = g.player1.position;
            radioactive.speed = Vector2.Zero;
            int health = g.player1.health;
            yield return 1;
            Assert.Equal(health - 75, g.player1.health);
            Assert.Empty(g.myEnemyRadioactiveList);

            // a scout that meets an enemy takes 25 and the enemy is destroyed
            g.player1.score = 500;
            foreach (int f in g.Press(1, "A")) yield return f;
            EnemyTriangle scout = Assert.Single(g.myEnemyTriangleList);
            square.position = scout.position;
            yield return 1;
            Assert.Equal(25, scout.health);
            Assert.DoesNotContain(square, g.myEnemySquareList);
        }

        [Fact]
        public void BuiltNodesLinkByEnergyThatBlockersStopAndOpenTheWormhole()
        {
            Assert.True(TestGame.Play("RuleTests.NodeChain").finished);
        }

        static IEnumerable<int> NodeChain(TestGame g)
        {
            foreach (int f in g.Begin()) yield return f;
            g.waveThreshold = int.MaxValue;
            int score = g.player1.score;
            g.node1.progress = g.node2.progress = 100;
            yield return 120;
            Assert.True(g.node1.isActive && g.node2.isActive);
            // Activating both nodes adds 1000 to the score within the 120 frames.
            Assert.Equal(score + 1000, g.player1.score);
            Assert.False(g.node2.isLinked); // the blocker between node 1 and node 2 stops the energy

            // Two blockers are present; the one with negative X lies between node 1 and node 2.
            // Once it is gone, Single() at 149 finds the remaining one.
            g.myBlockerList.Single(b => b.position.X < 0).health = 0;
            yield return 120;
            Assert.True(g.node2.isLinked);
            Assert.False(g.wormhole.isActive);

            g.myBlockerList.Single().health = 0;
            g.node3.progress = g.node4.progress = g.node5.progress = 100;
            // Until fails the test if the wormhole is still closed after 300 frames.
            foreach (int f in g.Until(() => g.wormhole.isActive, 300, "the wormhole opens")) yield return f;
            Assert.True(new[] { g.node1, g.node2, g.node3, g.node4, g.node5 }.All(n => n.isLinked));
            Assert.Equal(6, g.player1.targetNumber);
        }

        [Fact]
        public void TrialModeKeepsOnePlayerThreeWeaponsAndNoLevelSelect()
        {
            Assert.True(TestGame.Play("RuleTests.TrialLimits").finished);
        }

        static IEnumerable<int> TrialLimits(TestGame g)
        {
            foreach (int f in g.Join()) yield return f;
            foreach (int f in g.Press(2, "Start")) yield return f;
            yield return 30;
            foreach (int f in g.Press(2, "A")) yield return f;
            // In trial mode, pad 2's Start and A leave the menu with one player selected.
            Assert.Equal(("Menu", 1), (g.GameState, g.playersSelected)); // pad 2 did not join, and cannot begin
            foreach (int f in g.Press(1, "A")) yield return f;
            Assert.Equal(("Gameplay", 0, 1), (g.GameState, g.level, g.players));
            Assert.False(g.player2.isAlive);
            // One LeftTrigger press is expected to leave weaponType at 3.
            foreach (int f in g.Press(1, "LeftTrigger")) yield return f;
            Assert.Equal(3, g.player1.weaponType);
        }
    }
}
