/*
 * Steers each of four players' target markers toward their current objective, runs the wormhole's
 * fade-in, animation loop and exit check, and pushes enemies and players away from each active big
 * bang. All three methods change shared Game1 fields in place (player1 to player4, node1 to node5,
 * wormhole, and the enemy and big-bang lists) and return nothing, so they are meant to be called
 * once per update tick. updateWormhole only queues enemies on myEnemyTriangleDeleteList and leaves
 * the removal to whatever drains that list. updateBigBang drains its own delete list before
 * returning. A living player reaching an active wormhole switches GameState to "Statistics".
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace SydaLin
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// For each player, picks the objective by targetNumber: 1 to 5 select node1 to node5, and
        /// 6 selects the wormhole. It then sets the marker color and eases targetRotation halfway
        /// toward the angle of the line from that objective to the player. A targetNumber outside 1
        /// to 6 leaves that player's color and rotation untouched. The four player sections differ
        /// only in which player field they use, so a change to one must be repeated in the other
        /// three.
        /// </summary>
        public void updateTarget()
        {
            // The wormhole objective gets a fixed orange color instead of a progress-based tint.
            if (player1.targetNumber == 6)
            {
                player1.targetColor = new Color(255, 150, 0, 255);

                // The vector runs from the wormhole to the player, so the angle below points from
                // the objective toward the player, not the other way round.
                Vector2 targetLine = player1.position - wormhole.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                // WrapAngle folds the difference into the range minus pi to pi, so the marker
                // turns the short way. With targetRotation 3.0 and a desired -3.0, the raw
                // difference -6.0 wraps to about 0.28 rather than causing a near-full turn back
                // through zero. Halving the difference each call closes half the remaining gap per
                // update: from 0 toward 1.0 rad the value reads 0.5, 0.75, 0.875 on successive
                // calls.
                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                // targetRotation itself is never wrapped, so it can move past plus or minus pi
                // over many turns. The wrapped difference above still eases correctly from any
                // starting value.
                player1.targetRotation = player1.targetRotation + rotationToTake;
            }

            if (player1.targetNumber == 1)
            {
                // Node objectives tint the marker from white toward red as the node's progress
                // grows. With an integer progress of 100, the color is (255, 155, 155).
                player1.targetColor = new Color(255, 255 - node1.progress, 255 - node1.progress, 255);

                Vector2 targetLine = player1.position - node1.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                player1.targetRotation = player1.targetRotation + rotationToTake;
            }
            if (player1.targetNumber == 2)
            {
                player1.targetColor = new Color(255, 255 - node2.progress, 255 - node2.progress, 255);

                Vector2 targetLine = player1.position - node2.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                player1.targetRotation = player1.targetRotation + rotationToTake;
            }
            if (player1.targetNumber == 3)
            {
                player1.targetColor = new Color(255, 255 - node3.progress, 255 - node3.progress, 255);

                Vector2 targetLine = player1.position - node3.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                player1.targetRotation = player1.targetRotation + rotationToTake;
            }
            if (player1.targetNumber == 4)
            {
                player1.targetColor = new Color(255, 255 - node4.progress, 255 - node4.progress, 255);

                Vector2 targetLine = player1.position - node4.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                player1.targetRotation = player1.targetRotation + rotationToTake;
            }
            if (player1.targetNumber == 5)
            {
                player1.targetColor = new Color(255, 255 - node5.progress, 255 - node5.progress, 255);

                Vector2 targetLine = player1.position - node5.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player1.targetRotation) * .5f;

                player1.targetRotation = player1.targetRotation + rotationToTake;
            }
           
            //--------------------------------------------------//

            if (player2.targetNumber == 6)
            {
                // Same steps as player1's wormhole section, applied to player2's own marker
                // fields.
                player2.targetColor = new Color(255, 150, 0, 255);

                Vector2 targetLine = player2.position - wormhole.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }

            if (player2.targetNumber == 1)
            {
                player2.targetColor = new Color(255, 255 - node1.progress, 255 - node1.progress, 255);

                Vector2 targetLine = player2.position - node1.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }
            if (player2.targetNumber == 2)
            {
                player2.targetColor = new Color(255, 255 - node2.progress, 255 - node2.progress, 255);

                Vector2 targetLine = player2.position - node2.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }
            if (player2.targetNumber == 3)
            {
                player2.targetColor = new Color(255, 255 - node3.progress, 255 - node3.progress, 255);

                Vector2 targetLine = player2.position - node3.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }
            if (player2.targetNumber == 4)
            {
                player2.targetColor = new Color(255, 255 - node4.progress, 255 - node4.progress, 255);

                Vector2 targetLine = player2.position - node4.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }
            if (player2.targetNumber == 5)
            {
                player2.targetColor = new Color(255, 255 - node5.progress, 255 - node5.progress, 255);

                Vector2 targetLine = player2.position - node5.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player2.targetRotation) * .5f;

                player2.targetRotation = player2.targetRotation + rotationToTake;
            }

            //--------------------------------------------------//

            if (player3.targetNumber == 6)
            {
                player3.targetColor = new Color(255, 150, 0, 255);

                Vector2 targetLine = player3.position - wormhole.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }

            if (player3.targetNumber == 1)
            {
                player3.targetColor = new Color(255, 255 - node1.progress, 255 - node1.progress, 255);

                Vector2 targetLine = player3.position - node1.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }
            if (player3.targetNumber == 2)
            {
                player3.targetColor = new Color(255, 255 - node2.progress, 255 - node2.progress, 255);

                Vector2 targetLine = player3.position - node2.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }
            if (player3.targetNumber == 3)
            {
                player3.targetColor = new Color(255, 255 - node3.progress, 255 - node3.progress, 255);

                Vector2 targetLine = player3.position - node3.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }
            if (player3.targetNumber == 4)
            {
                player3.targetColor = new Color(255, 255 - node4.progress, 255 - node4.progress, 255);

                Vector2 targetLine = player3.position - node4.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }
            if (player3.targetNumber == 5)
            {
                player3.targetColor = new Color(255, 255 - node5.progress, 255 - node5.progress, 255);

                Vector2 targetLine = player3.position - node5.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player3.targetRotation) * .5f;

                player3.targetRotation = player3.targetRotation + rotationToTake;
            }

            //--------------------------------------------------//

            if (player4.targetNumber == 6)
            {
                player4.targetColor = new Color(255, 150, 0, 255);

                Vector2 targetLine = player4.position - wormhole.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }

            if (player4.targetNumber == 1)
            {
                player4.targetColor = new Color(255, 255 - node1.progress, 255 - node1.progress, 255);

                Vector2 targetLine = player4.position - node1.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }
            if (player4.targetNumber == 2)
            {
                player4.targetColor = new Color(255, 255 - node2.progress, 255 - node2.progress, 255);

                Vector2 targetLine = player4.position - node2.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }
            if (player4.targetNumber == 3)
            {
                player4.targetColor = new Color(255, 255 - node3.progress, 255 - node3.progress, 255);

                Vector2 targetLine = player4.position - node3.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }
            if (player4.targetNumber == 4)
            {
                player4.targetColor = new Color(255, 255 - node4.progress, 255 - node4.progress, 255);

                Vector2 targetLine = player4.position - node4.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }
            if (player4.targetNumber == 5)
            {
                player4.targetColor = new Color(255, 255 - node5.progress, 255 - node5.progress, 255);

                Vector2 targetLine = player4.position - node5.position;

                float DesiredRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);

                float rotationToTake = MathHelper.WrapAngle(DesiredRotation - player4.targetRotation) * .5f;

                player4.targetRotation = player4.targetRotation + rotationToTake;
            }
        }

        /// <summary>
        /// Does nothing unless wormhole.isActive is true. While active, it fades the wormhole in,
        /// advances its animation, queues nearby enemy triangles for deletion and ends the mission
        /// when a living player comes within 100 units.
        /// </summary>
        public void updateWormhole()
        {
            if (wormhole.isActive == true)
            {
                // Alpha rises by one per update and stops at 255, so a wormhole that starts fully
                // transparent needs 255 updates to become opaque. The guard keeps the byte channel
                // from wrapping back to 0.
                if (wormhole.color.A < 255)
                    wormhole.color.A += 1;

                // The frame climbs by one each update and jumps back to 100 once it reaches 149.
                // After the first pass the animation therefore cycles through frames 100 to 148, a
                // loop of 49 frames, and any frames below 100 play only once.
                wormhole.frame = wormhole.frame + 1;
                if (wormhole.frame >= 149)
                    wormhole.frame = 100;

                // Triangles inside the 100-unit radius go onto myEnemyTriangleDeleteList instead
                // of being removed here, because removing from myEnemyTriangleList while
                // enumerating it with foreach would throw InvalidOperationException. A triangle
                // that stays in range is added again on every call until it leaves the main list.
                foreach (EnemyTriangle eT in myEnemyTriangleList)
                {

                    if (Vector2.Distance(eT.position, wormhole.position) < 100)
                    {
                        myEnemyTriangleDeleteList.Add(eT);
                    }

                }

                if (wormhole.isActive == true)
                {
                    // Each player is tested separately, both for being under 100 units away and
                    // for being alive, so a dead player inside the radius does not end the
                    // mission. If several living players are in range during the same update, the
                    // song, the sound and the state change run once for each of them.
                    if (Vector2.Distance(player1.position, wormhole.position) < 100)
                    {
                        if (player1.isAlive == true)
                        {
                            // The statistics music starts before GameState changes. Completion is
                            // recorded on player1's missionComplete flag whichever player
                            // triggered it.
                            MediaPlayer.Play(SONGstatistics);
                            player1.missionComplete = true;
                            FXpowerUp.Play();
                            // Changing GameState does not stop this method, so the remaining
                            // players are still checked in the same call.
                            GameState = "Statistics";
                        }
                    }
                    if (Vector2.Distance(player2.position, wormhole.position) < 100)
                    {
                        if (player2.isAlive == true)
                        {
                            MediaPlayer.Play(SONGstatistics);
                            player1.missionComplete = true;
                            FXpowerUp.Play();
                            GameState = "Statistics";
                        }
                    }

                    if (Vector2.Distance(player3.position, wormhole.position) < 100)
                    {
                        if (player3.isAlive == true)
                        {
                            MediaPlayer.Play(SONGstatistics);
                            player1.missionComplete = true;
                            FXpowerUp.Play();
                            GameState = "Statistics";
                        }
                    }
                    if (Vector2.Distance(player4.position, wormhole.position) < 100)
                    {
                        if (player4.isAlive == true)
                        {
                            MediaPlayer.Play(SONGstatistics);
                            player1.missionComplete = true;
                            FXpowerUp.Play();
                            GameState = "Statistics";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances every big bang by one tick. For each bang, it pushes enemy triangles within
        /// 1000 units and living players within 800 units straight away from the bang's position.
        /// The push per call is a constant divided by the distance, so it is strongest close in.
        /// Bangs that have expired are removed after the loop through a separate delete list.
        /// </summary>
        public void updateBigBang()
        {

            foreach (BigBang bB in myBigBangList)
            {
                bB.duration++;
                // A bang is queued once duration exceeds 100, which is its 101st call if it starts
                // at 0. The rest of the loop body still runs for it on that call, so it pushes
                // everything one final time before removal.
                if (bB.duration > 100)
                    myBigBangDeleteList.Add(bB);


                foreach (EnemyTriangle eT in myEnemyTriangleList)
                {
                    float bangDistance = Vector2.Distance(eT.position, bB.position);
                    // Enemies 1000 units away or more are not moved at all, so the push drops from
                    // about 3.5 units to nothing at the edge.
                    if (bangDistance < 1000)
                    {
                        Vector2 targetLine = eT.position - bB.position;

                        eT.bangRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);


                        // Cos and Sin of the Atan2 angle form a unit vector from the bang to the
                        // enemy, so each enemy moves 3500 divided by its distance along that line:
                        // 7 units at distance 500 and 35 at distance 100. When several bangs are
                        // alive, an enemy in range of each receives each push in the same call.
                        eT.position.X = eT.position.X + (float)Math.Cos(eT.bangRotation) * 3500 / bangDistance;
                        eT.position.Y = eT.position.Y + (float)Math.Sin(eT.bangRotation) * 3500 / bangDistance;
                    }

                }

                // Dead players are skipped entirely, so their bangDistance and bangRotation keep
                // whatever values they last held.
                if (player1.isAlive == true)
                {
                    // The distance is stored on the player before the range test. After the loop,
                    // a living player's bangDistance therefore holds the distance to the last bang
                    // in myBigBangList, even if that bang was out of range.
                    player1.bangDistance = Vector2.Distance(player1.position, bB.position);
                    if (player1.bangDistance < 800)
                    {
                        Vector2 targetLine = player1.position - bB.position;

                        player1.bangRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);


                        // Players get a weaker push than enemies, 2500 divided by distance. That
                        // is 10 units at distance 250 and about 3.1 units just inside the 800
                        // edge.
                        player1.position.X = player1.position.X + (float)Math.Cos(player1.bangRotation) * 2500 / player1.bangDistance;
                        player1.position.Y = player1.position.Y + (float)Math.Sin(player1.bangRotation) * 2500 / player1.bangDistance;
                    }
                }

                // Players 2 to 4 follow the same rule as player1, so any change to the radius or
                // strength must be made in all four sections.
                if (player2.isAlive == true)
                {
                    player2.bangDistance = Vector2.Distance(player2.position, bB.position);
                    if (player2.bangDistance < 800)
                    {
                        Vector2 targetLine = player2.position - bB.position;

                        player2.bangRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);


                        player2.position.X = player2.position.X + (float)Math.Cos(player2.bangRotation) * 2500 / player2.bangDistance;
                        player2.position.Y = player2.position.Y + (float)Math.Sin(player2.bangRotation) * 2500 / player2.bangDistance;
                    }
                }

                if (player3.isAlive == true)
                {
                    player3.bangDistance = Vector2.Distance(player3.position, bB.position);
                    if (player3.bangDistance < 800)
                    {
                        Vector2 targetLine = player3.position - bB.position;

                        player3.bangRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);


                        player3.position.X = player3.position.X + (float)Math.Cos(player3.bangRotation) * 2500 / player3.bangDistance;
                        player3.position.Y = player3.position.Y + (float)Math.Sin(player3.bangRotation) * 2500 / player3.bangDistance;
                    }
                }

                if (player4.isAlive == true)
                {
                    player4.bangDistance = Vector2.Distance(player4.position, bB.position);
                    if (player4.bangDistance < 800)
                    {
                        Vector2 targetLine = player4.position - bB.position;

                        player4.bangRotation = (float)Math.Atan2(targetLine.Y, targetLine.X);


                        player4.position.X = player4.position.X + (float)Math.Cos(player4.bangRotation) * 2500 / player4.bangDistance;
                        player4.position.Y = player4.position.Y + (float)Math.Sin(player4.bangRotation) * 2500 / player4.bangDistance;
                    }
                }
            }
            // Removal waits until the foreach over myBigBangList has finished, because removing
            // inside it would invalidate the enumerator.
            foreach (BigBang bB in myBigBangDeleteList)
            {
                myBigBangList.Remove(bB);
            }

            // Clearing the delete list keeps this call's removed bangs from being processed again
            // next call and stops the list from growing every update.
            myBigBangDeleteList.Clear();
        }
    }
}
