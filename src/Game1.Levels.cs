/*
 * Resets the game world at the start of each level and spawns enemy waves on a timer during play.
 * initializeLevel first applies a common reset: it revives and places the chosen number of
 * players, zeroes scores and statistics, restarts tutorial and speech timers, repositions the
 * portals, empties every entity list and returns the five nodes to an unlinked state. It then
 * applies a layout for the current level, which sets blockers, node positions and player one's
 * starting score. updateWaves counts calls up to waveThreshold, then advances a 24-slot wave index
 * and spawns the enemy type and count stored for that slot in the current level's tables.
 * initializeLevel does not assign waveTimer or currentWave, so the wave sequence carries on from
 * where it stood.
 */
#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace SydaLin
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Clears the common state, sets up players for the selected count, and then applies the
        /// layout for the current level. A level number outside 0 to 10 gets only the common reset,
        /// with no blockers added. Nodes then keep their previous positions and active flags, and
        /// player one's score stays 0.
        /// </summary>
        public void initializeLevel()
        {
            // All four mission flags are cleared whether or not the player is in the game, so no
            // flag from the previous level survives.
            player1.missionComplete = false;
            player2.missionComplete = false;
            player3.missionComplete = false;
            player4.missionComplete = false;

            // textHeight goes back to its fixed starting value on every level start.
            textHeight = 750f;

            //set up single player
            if (playersSelected == 1)
            {
                // Each branch revives only the players in use and gives them full health. If
                // playersSelected is outside 1 to 4, no branch runs. Then no player is revived or
                // moved, and players keeps its old value.
                player1.health = 100;
                player1.isAlive = true;
                // Start spots form a cross 50 units from the origin. Player one is at (-50,0),
                // player two at (50,0), player three at (0,-50) and player four at (0,50), so each
                // extra player takes the next spot.
                player1.position = new Vector2(-50f, 0f);
                // players is set to the same count as the selection, so the rest of the game sees
                // how many ships are in play.
                players = 1;
                // Players who were not selected are marked dead, so ships left over from a larger
                // earlier game are out of play.
                player2.isAlive = false;
                player3.isAlive = false;
                player4.isAlive = false;
            }

            //set up 2 player
            if (playersSelected == 2)
            {
                player1.health = 100;
                player1.isAlive = true;
                player1.position = new Vector2(-50f, 0f);
                player2.health = 100;
                player2.isAlive = true;
                player2.position = new Vector2(50f, 0f);
                // Players three and four are turned off here. Otherwise a two-player game started
                // after a four-player game would leave them alive.
                players = 2;
                player3.isAlive = false;
                player4.isAlive = false;
            }

            //set up 3 player
            if (playersSelected == 3)
            {
                player1.health = 100;
                player1.isAlive = true;
                player1.position = new Vector2(-50f, 0f);
                player2.health = 100;
                player2.isAlive = true;
                player2.position = new Vector2(50f, 0f);
                player3.health = 100;
                player3.isAlive = true;
                player3.position = new Vector2(0f, -50f);
                players = 3;
                player4.isAlive = false;
            }

            //set up 4 player
            if (playersSelected == 4)
            {
                player1.health = 100;
                player1.isAlive = true;
                player1.position = new Vector2(-50f, 0f);
                player2.health = 100;
                player2.isAlive = true;
                player2.position = new Vector2(50f, 0f);
                player3.health = 100;
                player3.isAlive = true;
                player3.position = new Vector2(0f, -50f);
                player4.health = 100;
                player4.isAlive = true;
                player4.position = new Vector2(0f, 50f);
                // Every player is revived in the four-player branch, so no player is marked dead.
                players = 4;
            }

            // All four scores are zeroed here. The level branches below then overwrite only player
            // one's score, for example 2000 on level 0 and 500 on level 1, so players two to four
            // always start at 0.
            player1.score = 0;

            player2.score = 0;
            player3.score = 0;
            player4.score = 0;

            // Every player starts each level with weapon type 1, whatever they held before.
            player1.weaponType = 1;
            player2.weaponType = 1;
            player3.weaponType = 1;
            player4.weaponType = 1;

            // Speed is zeroed so that no ship carries movement over from the previous level.
            player1.playerSpeed = 0f;
            player2.playerSpeed = 0f;
            player3.playerSpeed = 0f;
            player4.playerSpeed = 0f;

            // The wormhole is turned off and its alpha byte is set to 0, which makes its colour
            // fully transparent until something raises it again.
            wormhole.isActive = false;
            wormhole.color.A = 0;

            // Per-level statistics are reset for all four players: shots, hits, hit ratio, node
            // build ratio, nodes built and scouts deployed. This keeps the counts of one level
            // separate from the next.
            player1.bulletsFired = 0;
            player1.enemiesHit = 0;
            player1.hitRatio = 0f;
            player1.nodeBuildRatio = 0;
            player1.nodesBuilt = 0;
            player1.scoutsDeployed = 0;
            player2.bulletsFired = 0;
            player2.enemiesHit = 0;
            player2.hitRatio = 0f;
            player2.nodeBuildRatio = 0;
            player2.nodesBuilt = 0;
            player2.scoutsDeployed = 0;
            player3.bulletsFired = 0;
            player3.enemiesHit = 0;
            player3.hitRatio = 0f;
            player3.nodeBuildRatio = 0;
            player3.nodesBuilt = 0;
            player3.scoutsDeployed = 0;
            player4.bulletsFired = 0;
            player4.enemiesHit = 0;
            player4.hitRatio = 0f;
            player4.nodeBuildRatio = 0;
            player4.nodesBuilt = 0;
            player4.scoutsDeployed = 0;

            // The tutorial restarts at step 1. Every speech timer goes back to 0 with its
            // threshold restored, so each timer runs its full span again before it reaches its
            // threshold.
            tutorialStep = 1;
            tutTimer = 0;
            tutThreshold = 200;
            speechTimer0 = 0;
            speechThreshold0 = 900;
            speechTimer = 0;
            speechThreshold = 1000;
            speechTimer1 = 0;
            speechThreshold1 = 1100;
            speechTimer2 = 0;
            speechThreshold2 = 1900;

            // The portals start at opposite corners, (-500,-500) and (500,500). Their speed
            // vectors swap the x and y parts, (2,-5) against (-5,2), with the signs flipped.
            portal1.position = new Vector2(-500f, -500f);
            portal1.speed = new Vector2(2f, -5f);

            portal2.position = new Vector2(500f, 500f);
            portal2.speed = new Vector2(-5f, 2f);

            //dump all particles from previous level
            myAfterEffectDeleteList.Clear();
            // Each entity kind has a live list and a delete list, and both are emptied. The new
            // level therefore starts with none of the previous level's objects and with no
            // removals still queued against them.
            myAfterEffectList.Clear();
            myBigBangDeleteList.Clear();
            myBigBangList.Clear();
            myBlackHoleDeleteList.Clear();
            myBlackHoleList.Clear();
            myBlockerDeleteList.Clear();
            myBlockerList.Clear();
            myEnemyBulletDeleteList.Clear();
            myEnemyBulletList.Clear();
            myEnemyCircleDeleteList.Clear();
            myEnemyCircleList.Clear();
            myEnemyHexagonDeleteList.Clear();
            myEnemyHexagonList.Clear();
            myEnemyRadioactiveDeleteList.Clear();
            myEnemyRadioactiveList.Clear();
            myEnemySquareDeleteList.Clear();
            myEnemySquareList.Clear();
            myMiniSquareDeleteList.Clear();
            myMiniSquareList.Clear();
            myEnemyTriangleDeleteList.Clear();
            myEnemyTriangleList.Clear();
            myNodeEnergyDeleteList.Clear();
            myNodeEnergyList.Clear();
            myPlayerBulletDeleteList.Clear();
            myPlayerBulletList.Clear();
            mySparkDeleteList.Clear();
            mySparkList.Clear();
            myWarpInDeleteList.Clear();
            myWarpInList.Clear();

            player1.missionComplete = false;

            // All five nodes go back to unlinked with progress 25 and allActive off. Each level
            // branch then sets their position, isActive and alert flags.
            node1.isLinked = false;
            node1.progress = 25;
            node1.allActive = false;
            node2.isLinked = false;
            node2.progress = 25;
            node2.allActive = false;
            node3.isLinked = false;
            node3.progress = 25;
            node3.allActive = false;
            node4.isLinked = false;
            node4.progress = 25;
            node4.allActive = false;
            node5.isLinked = false;
            node5.progress = 25;
            node5.allActive = false;

            //level specific code goes here

            //tutorial level
            if (level == 0)
            {
                // The tutorial level gives player one a 2000 head start. A new Blocker object is
                // created for each placement, and the shared blocker field is only a temporary
                // handle, so after this block it points at the last blocker added.
                player1.score = 2000;
                blocker = new Blocker();
                // The two blockers sit at the same distance either side of the origin on the x
                // axis, at -375 and 375.
                blocker.position = new Vector2(-375f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(375f, 0f);
                myBlockerList.Add(blocker);
                
                // The node layout is mirrored about x = 0: (-500,-100) matches (500,-100),
                // (-250,100) matches (250,100), and node three sits alone above the centre at
                // (0,-300).
                node1.position = new Vector2(-500f, -100f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-250f, 100f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(0f, -300f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(250f, 100f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(500f, -100f);
                node5.isActive = false;
                node5.alert = false;

            }

            //transition to real world
            if (level == 1)
            {
                // Level 1 uses the same blockers and node positions as the tutorial but gives
                // player one a lower head start of 500. The progress values of 25 match the common
                // reset above.
                player1.score = 500;
                blocker = new Blocker();
                blocker.position = new Vector2(-375f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(375f, 0f);
                myBlockerList.Add(blocker);
                
                node1.position = new Vector2(-500f, -100f);
                node1.isActive = false;
                node1.progress = 25f;
                node1.alert = false;
                node2.position = new Vector2(-250f, 100f);
                node2.isActive = false;
                node2.alert = false;
                node2.progress = 25f;
                node3.position = new Vector2(0f, -300f);
                node3.isActive = false;
                node3.progress = 25f;
                node3.alert = false;
                node4.position = new Vector2(250f, 100f);
                node4.isActive = false;
                node4.progress = 25f;
                node4.alert = false;
                node5.position = new Vector2(500f, -100f);
                node5.isActive = false;
                node5.progress = 25f;
                node5.alert = false;
            }

            //big asteroid in sning
            if (level == 2)
            {
                // Level 2 has one blocker at (300,500). Four nodes sit at the corners of a square
                // 500 units out from the origin, and node five is out on the right at (700,0).
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(300f, 500f);
                myBlockerList.Add(blocker);
                
                node1.position = new Vector2(-500f, -500f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(500f, -500f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(-500f, 500f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(500f, 500f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(700f, 0f);
                node5.isActive = false;
                node5.alert = false;            
            }

            //final harvest
            if (level == 3)
            {
                // Level 3 has one blocker at (375,400). Node three is at the origin and the other
                // nodes lie 700 units out to the sides and top or bottom.
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(375f, 400f);
                myBlockerList.Add(blocker);
                
                node1.position = new Vector2(-700f, -300f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-250f, -700f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(0f, 0f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(250f, 700f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(700f, -300f);
                node5.isActive = false;
                node5.alert = false;                
            }

            //enemy fleet retaliation
            if (level == 4)
            {
                // Level 4 places four blockers on the axes, 800 units from the origin.
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(800f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-800f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(0f, -800f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(0f, 800f);
                myBlockerList.Add(blocker);                
                
                // The nodes take the four corners at 800 units, with node three at the centre.
                // Each blocker therefore sits on an edge between two corner nodes.
                node1.position = new Vector2(-800f, -800f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-800f, 800f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(0f, 0f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(800f, 800f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(800f, -800f);
                node5.isActive = false;
                node5.alert = false;            
            }


            if (level == 5)
            {
                // Level 5 places four blockers, one of them at the origin.
                player1.score = 1000;
                blocker = new Blocker();

                blocker.position = new Vector2(0f, -125f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-125f, -375f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-625f, 125f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(0f, 0f);
                myBlockerList.Add(blocker);
                
                // Nodes one to four run in a diagonal line, each 250 units further left and 250
                // units further down the screen than the one before: (0,-500), (-250,-250),
                // (-500,0), (-750,250). Node five stands apart at (0,250).
                node1.position = new Vector2(0f, -500f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-250f, -250f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(-500f, 0f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(-750f, 250f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(0f, 250f);
                node5.isActive = false;
                node5.alert = false;                
            }

            //the winds of the enemy fleet
            if (level == 6)
            {
                // Level 6 adds no blockers.
                player1.score = 1000;
                
                // The five nodes sit around the origin about 300 units out: two above, one on each
                // side and one below.
                node1.position = new Vector2(-150f, -300f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(150f, -300f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(300f, 0f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(0f, 300f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(-300f, 0f);
                node5.isActive = false;
                node5.alert = false;           
            }

            //cougar cliffs
            if (level == 7)
            {
                // Level 7 puts three blockers along the line y = -500, at x = -400, 0 and 400.
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(-400f, -500f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(0f, -500f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(400f, -500f);
                myBlockerList.Add(blocker);
                
                // Four nodes share the blockers' line at x = -600, -200, 200 and 600, so a blocker
                // sits between each neighbouring pair. Node five stands alone below at (0,400).
                node1.position = new Vector2(-600f, -500f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-200f, -500f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(200f, -500f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(600f, -500f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(0f, 400f);
                node5.isActive = false;
                node5.alert = false; 
            }

            //comet deep
            if (level == 8)
            {
                // Level 8 adds no blockers, and its node layout is mirrored about x = 0.
                player1.score = 1000;
                
                node1.position = new Vector2(-300f, -300f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-150f, 300f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(0f, -200f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(150f, 300f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(300f, -300f);
                node5.isActive = false;
                node5.alert = false;            
            }

            if (level == 9)
            {
                // Level 9 adds eight blockers in two groups of four. The second group repeats the
                // first with y negated, for example (-500,-650) and (-500,650), which mirrors the
                // layout across the x axis.
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(-500f, -650f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-250f, -510f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(250f, -250f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(500f, -150f);
                myBlockerList.Add(blocker);

                blocker = new Blocker();
                blocker.position = new Vector2(-500f, 650f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-250f, 510f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(250f, 250f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(500f, 150f);
                myBlockerList.Add(blocker);
                
                // Four nodes line the left edge at x = -800, spaced from y = -800 to 800, while
                // node five is alone on the right at (800,0).
                node1.position = new Vector2(-800f, -800f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-800f, -400f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(-800f, 400f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(-800f, 800f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(800f, 0f);
                node5.isActive = false;
                node5.alert = false;             
            }

            if (level == 10)
            {
                // Level 10 adds eight blockers in pairs mirrored about x = 0. The pairs sit at
                // ±500 and ±300 on the axis, at ±300 lower down and at ±200 higher up.
                player1.score = 1000;
                blocker = new Blocker();
                blocker.position = new Vector2(-500f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(500f, 0f);
                myBlockerList.Add(blocker);

                blocker = new Blocker();
                blocker.position = new Vector2(-300f, 0f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(300f, 0f);
                myBlockerList.Add(blocker);

                blocker = new Blocker();
                blocker.position = new Vector2(-300f, 300f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(300f, 300f);
                myBlockerList.Add(blocker);

                blocker = new Blocker();
                blocker.position = new Vector2(200f, -200f);
                myBlockerList.Add(blocker);
                blocker = new Blocker();
                blocker.position = new Vector2(-200f, -200f);
                myBlockerList.Add(blocker);
                
                // The nodes sit 800 units out at the top, left and right, with two more at the
                // lower corners, (-600,800) and (600,800).
                node1.position = new Vector2(0f, -800f);
                node1.isActive = false;
                node1.alert = false;
                node2.position = new Vector2(-600f, 800f);
                node2.isActive = false;
                node2.alert = false;
                node3.position = new Vector2(800f, 0f);
                node3.isActive = false;
                node3.alert = false;
                node4.position = new Vector2(-800f, 0f);
                node4.isActive = false;
                node4.alert = false;
                node5.position = new Vector2(600f, 800f);
                node5.isActive = false;
                node5.alert = false;            
            }
        }



        /// <summary>
        /// Spawns one enemy wave every waveThreshold calls. The wave index steps through the 24
        /// entries of the current level's type and quantity tables and wraps around, so the
        /// sequence repeats for as long as the level runs.
        /// </summary>
        public void updateWaves()
        {
            // The timer counts calls, not elapsed time, so the wave rate depends on how often this
            // method is called.
            waveTimer++;
            // The check uses >= rather than ==, so a lowered waveThreshold still fires on the next
            // call even if the timer has already passed it. For example, with a threshold of 300,
            // the 300th call spawns a wave and resets the count. A threshold of 1 or less spawns
            // on every call.
            if (waveTimer >= waveThreshold)
            {
                waveTimer = 0;
                // The index is advanced before it is read. Starting from 0, the first wave reads
                // slot 1, and slot 0 is used only on the 24th wave, when 23 rises to 24 and wraps
                // back to 0.
                currentWave++;
                // The wrap at 24 means every wave table must have at least 24 entries. It also
                // keeps the index within 0 to 23.
                if (currentWave >= 24)
                    currentWave = 0;

                // Only the tables of the current level are read. For a level outside 0 to 10,
                // waveType and waveQuantity keep their last values, so the previous wave repeats.
                if (level == 0)
                {
                    waveType = wave0Type[currentWave];
                    waveQuantity = wave0Quantity[currentWave];
                }

                if (level == 1)
                {
                    waveType = wave1Type[currentWave];
                    waveQuantity = wave1Quantity[currentWave];
                }

                if (level == 2)
                {
                    waveType = wave2Type[currentWave];
                    waveQuantity = wave2Quantity[currentWave];
                }

                if (level == 3)
                {
                    waveType = wave3Type[currentWave];
                    waveQuantity = wave3Quantity[currentWave];
                }

                if (level == 4)
                {
                    waveType = wave4Type[currentWave];
                    waveQuantity = wave4Quantity[currentWave];
                }

                if (level == 5)
                {
                    waveType = wave5Type[currentWave];
                    waveQuantity = wave5Quantity[currentWave];
                }

                if (level == 6)
                {
                    waveType = wave6Type[currentWave];
                    waveQuantity = wave6Quantity[currentWave];
                }

                if (level == 7)
                {
                    waveType = wave7Type[currentWave];
                    waveQuantity = wave7Quantity[currentWave];
                }

                if (level == 8)
                {
                    waveType = wave8Type[currentWave];
                    waveQuantity = wave8Quantity[currentWave];
                }

                if (level == 9)
                {
                    waveType = wave9Type[currentWave];
                    waveQuantity = wave9Quantity[currentWave];
                }

                if (level == 10)
                {
                    waveType = wave10Type[currentWave];
                    waveQuantity = wave10Quantity[currentWave];
                }

                // Type codes 1, 2 and 3 spawn squares, circles and hexagons, and the quantity is
                // passed straight to the spawn method. Any other code spawns nothing, and the tick
                // still counts as a wave.
                if (waveType == 1)
                    createEnemySquare(waveQuantity);
                if (waveType == 2)
                    createEnemyCircle(waveQuantity);
                if (waveType == 3)
                    createEnemyHexagon(waveQuantity);
            }
        }
    }

    
}
