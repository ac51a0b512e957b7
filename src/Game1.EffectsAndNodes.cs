/*
 * Advances, once per call, the game's short-lived effects and its node objective: enemy bullets,
 * fading afterglow copies, screen shake, sparks, warp-in bursts, the two portals, energy bolts
 * travelling between nodes, and the nodes themselves. Most list updates follow one pattern. Each
 * item in the live list is moved and faded, finished items go onto a matching delete list, and
 * after the loop they are removed and that delete list is cleared. Several updaters add
 * AfterEffect snapshots to myAfterEffectList when player1's after-effect timer equals its
 * threshold, and updateAfterEffect fades and removes those snapshots. updateNodes spawns the
 * NodeEnergy bolts that updateNodeEnergy moves, and a bolt that arrives at a node sets isLinked,
 * which updateNodes later reads to open the wormhole; bullet hits feed screenShake, which
 * updateShake turns into camera movement.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SydaLin
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region enemyBullet


        /// <summary>
        /// update to enemyBullet array
        /// </summary>
        public void updateEnemyBullets()
        {
            //Loop through each enemyBullet
            foreach (EnemyBullet enemyBullet in myEnemyBulletList)
            {
                //Check to see if an enemy is hit by the bullet
                foreach (EnemyTriangle enemyTriangle in myEnemyTriangleList)
                {
                    // Any enemy triangle within 40 units of the bullet loses 5 health and the
                    // bullet is queued for removal. The bullet is not removed at once, so in this
                    // same frame it still moves, can hit further targets and can be queued again.
                    if (Vector2.Distance(enemyTriangle.position, enemyBullet.position) < 40)
                    {
                        enemyTriangle.health -= 5;
                        myEnemyBulletDeleteList.Add(enemyBullet);
                    }
                }
                //Move Bullet
                enemyBullet.position.X = enemyBullet.position.X + (float)Math.Cos(enemyBullet.rotation) * enemyBullet.speed;
                // Together with the X step above, this moves the bullet speed units along its
                // rotation angle in radians; for rotation 0 and speed 6 it moves 6 units along +X
                // and 0 along Y.
                enemyBullet.position.Y = enemyBullet.position.Y + (float)Math.Sin(enemyBullet.rotation) * enemyBullet.speed;

                //Increment distance
                enemyBullet.distance++;

                //If distance exceeds range, fade bullet
                if (!(enemyBullet.distance < enemyBullet.range))
                {
                    // Once distance, which counts updates, reaches range, the bullet loses one
                    // alpha step per update, so it fades out gradually instead of vanishing at the
                    // end of its range.
                    enemyBullet.color.A -= 1;
                }

                //If bullet is invisible, remove it
                if (!(enemyBullet.color.A > 1))
                {
                    // A bullet at alpha 1 or 0 is queued for deletion; if its alpha starts at 255,
                    // it lives about range updates plus 254 more for the fade.
                    myEnemyBulletDeleteList.Add(enemyBullet);
                }

                //Check for and handle player collisions
                if (player1.isAlive)
                {
                    // A hit on a living player within 40 units sets 12 updates of camera shake at
                    // strength 15, raises the curtain alpha to 150, plays the hit sound, tints the
                    // player red and takes 10 health. The four player blocks differ only in which
                    // player they touch, so a bullet touching two players damages both.
                    if (Vector2.Distance(player1.position, enemyBullet.position) < 40)
                    {
                        //Flash screen
                        screenShake.isActive = true;
                        // updateShake consumes these values, counting duration down once per call
                        // and drawing random offsets bounded by strength.
                        screenShake.duration = 12;
                        screenShake.strength = 15;
                        curtainColor.A = 150;

                        //play sound effect

                        float pan = randomizer.Next(-50, 50) / 100.0f;
                        FXhit.Play(0.5f, pan, 0.0f);

                        //Set sprite color to red
                        player1.healthColor = new Color(255, 0, 0, 255);
                        //Damage the player
                        player1.health -= 10;
                        myEnemyBulletDeleteList.Add(enemyBullet);
                    }
                }

                // Players 2 to 4 follow the same rule; isAlive is tested first, so a dead player
                // neither takes damage nor stops a bullet.
                if (player2.isAlive)
                {
                    if (Vector2.Distance(player2.position, enemyBullet.position) < 40)
                    {
                        //Flash screen
                        screenShake.isActive = true;
                        screenShake.duration = 12;
                        screenShake.strength = 15;
                        curtainColor.A = 150;

                        //play sound effect
                        float pan = randomizer.Next(-50, 50) / 100.0f;

                        FXhit.Play(0.5f, pan, 0.0f);

                        //Set sprite color to red
                        player2.healthColor = new Color(255, 0, 0, 255);
                        //Damage the player
                        player2.health -= 10;
                        myEnemyBulletDeleteList.Add(enemyBullet);
                    }
                }

                if (player3.isAlive)
                {
                    if (Vector2.Distance(player3.position, enemyBullet.position) < 40)
                    {
                        //Flash screen
                        screenShake.isActive = true;
                        screenShake.duration = 12;
                        screenShake.strength = 15;
                        curtainColor.A = 150;

                        //play sound effect

                        float pan = randomizer.Next(-50, 50) / 100.0f;

                        FXhit.Play(0.5f, pan, 0.0f);

                        //Set sprite color to red
                        player3.healthColor = new Color(255, 0, 0, 255);
                        //Damage the player
                        player3.health -= 10;
                        myEnemyBulletDeleteList.Add(enemyBullet);

                        
                    }
                }

                if (player4.isAlive)
                {
                    if (Vector2.Distance(player4.position, enemyBullet.position) < 40)
                    {
                        //Flash screen
                        screenShake.isActive = true;
                        screenShake.duration = 12;
                        screenShake.strength = 15;
                        curtainColor.A = 150;

                        //play sound effect
                        float pan = randomizer.Next(-50, 50) / 100.0f;

                        FXhit.Play(0.5f, pan, 0.0f);

                        //Set sprite color to red
                        player4.healthColor = new Color(255, 0, 0, 255);
                        //Damage the player
                        player4.health -= 10;
                        myEnemyBulletDeleteList.Add(enemyBullet);
                    }
                }

                //AfterEffect
                if (player1.afterEffectTimer == player1.afterEffectThreshold)
                {
                    // When player1's afterEffectTimer equals its threshold, every live bullet
                    // leaves an AfterEffect copy of its position, rotation, scale and origin. This
                    // method only reads the timer and never changes it, so how often trails appear
                    // depends on where that timer is advanced.
                    afterEffect = new AfterEffect();
                    afterEffect.position = enemyBullet.position;
                    afterEffect.rotation = enemyBullet.rotation;
                    afterEffect.scale = enemyBullet.scale;
                    afterEffect.origin = enemyBullet.origin;

                    // Type 100 marks trail copies made from bullets, distinct from the 50 to 56
                    // used by sparks and warp-in particles and the 150 used by portals.
                    afterEffect.type = 100;
                    myAfterEffectList.Add(afterEffect);
                }
            }
            //Handle bullets to be deleted
            foreach (EnemyBullet enemyBullet in myEnemyBulletDeleteList)
            {
                // Removal is deferred until the walk over myEnemyBulletList is finished, so the
                // list is not changed while it is being enumerated; clearing afterwards keeps
                // stale entries out of the next frame.
                myEnemyBulletList.Remove(enemyBullet);
            }
            myEnemyBulletDeleteList.Clear();
        }

        #endregion

        #region AfterEffect

        /// <summary>
        /// Fades every after-effect by player1.afterEffectDuration alpha per call and drops those
        /// at alpha 2 or below. With a duration of 15 and a start of 255, a copy still has 15 after
        /// 16 calls and is removed on the 17th (255 - 17 * 15 = 0).
        /// </summary>
        public void updateAfterEffect()
        {
            foreach (AfterEffect afterEffect in myAfterEffectList)
            {
                afterEffect.color.A -= (byte)player1.afterEffectDuration;
                if (!(afterEffect.color.A > 2))
                {
                    myAfterEffectDeleteList.Add(afterEffect);
                }
            }

            //Handle after effect to be deleted
            foreach (AfterEffect afterEffect in myAfterEffectDeleteList)
            {
                myAfterEffectList.Remove(afterEffect);
            }
            myAfterEffectDeleteList.Clear();
        }

        #endregion

        #region ScreenShake
        
        /// <summary>
        /// Drives the camera for screen shake. The shake centre is player1's position in a
        /// one-player game and the origin otherwise, and each active update adds a random offset to
        /// it before the camera is placed at the negated result.
        /// </summary>
        public void updateShake()
        {
            // The centre is rewritten on every call, so offsets from earlier updates never
            // accumulate.
            if (players == 1)
            {
                screenShake.position.X = player1.position.X;
                screenShake.position.Y = player1.position.Y;
            }
            else
            {
                screenShake.position.X = 0;
                screenShake.position.Y = 0;
            }
            //switch shake off
            if (!(screenShake.duration > 0))
            {
                // This test runs before the shake step, so the update that brings duration to 0
                // still shakes and the next call turns the shake off. A hit that sets duration 12
                // therefore shakes for exactly 12 calls.
                screenShake.isActive = false;
            }

            //update shake
            if (screenShake.duration > 0 && screenShake.isActive)
            {
                screenShake.duration--;
                // directionX and directionY choose, per axis, whether the offset is added (1) or
                // subtracted (2); the offsets come from randomizer with strength as the upper
                // bound, keeping each axis within strength units of the centre.
                int directionX = randomizer.Next(1, 3);
                int directionY = randomizer.Next(1, 3);
                int offsetX = randomizer.Next(1, screenShake.strength);
                int offsetY = randomizer.Next(1, screenShake.strength);

                if (directionX == 1) screenShake.position.X = screenShake.position.X + offsetX;
                if (directionX == 2) screenShake.position.X = screenShake.position.X - offsetX;
                if (directionY == 1) screenShake.position.Y = screenShake.position.Y + offsetY;
                if (directionY == 2) screenShake.position.Y = screenShake.position.Y - offsetY;

                // The camera sits at the negation of the shaken point, matching the no-shake case,
                // where a single player's camera sits at -player1.position.
                camera.Position = -screenShake.position;
            }
            else 
            {
                //No shake, return to default
                if (players == 1) camera.Position = -player1.position;
                else camera.Position = cameraStill;
            }
        }

        #endregion

        #region Sparks

        /// <summary>
        /// Moves, slows and fades every spark, leaves afterglow copies on trail updates, and
        /// removes sparks whose alpha has dropped to 3 or below.
        /// </summary>
        public void updateSparks()
        {
            foreach (Spark spark in mySparkList)
            {
                if (player1.afterEffectTimer == player1.afterEffectThreshold)
                {
                    afterEffect = new AfterEffect();
                    afterEffect.position = spark.position;
                    // Spark types 1 to 7 map to after-effect types 50 to 56 (spark type + 49); for
                    // any other spark type the type is not assigned here.
                    if (spark.type == 1) afterEffect.type = 50;
                    if (spark.type == 2) afterEffect.type = 51;
                    if (spark.type == 3) afterEffect.type = 52;
                    if (spark.type == 4) afterEffect.type = 53;
                    if (spark.type == 5) afterEffect.type = 54;
                    if (spark.type == 6) afterEffect.type = 55;
                    if (spark.type == 7) afterEffect.type = 56;
                    afterEffect.origin = spark.origin;
                    afterEffect.scale = spark.scale;
                    afterEffect.rotation = spark.rotation;
                    myAfterEffectList.Add(afterEffect);
                }

                //Move spark
                spark.position.X = spark.position.X + (float)Math.Cos(spark.rotation) *
                   spark.speed;
                // Each step moves speed units along the rotation angle. Speed then drops by 0.5
                // only while it is above 2, so a spark starting at 5 goes 5, 4.5, 4 and settles at
                // 2, while one starting at 2.2 settles at 1.7.
                spark.position.Y = spark.position.Y + (float)Math.Sin(spark.rotation) *
                    spark.speed;
                //Spark reaches minimum speed
                if (spark.speed > 2)
                    spark.speed -= 0.5f;

                //-----------Handle Spark Influence-------------------
                //Decrement color
                if (spark.color.A > 70)
                    spark.color.A -= 1;
                // The two fade tests run in sequence, so on the crossing update both can apply:
                // alpha 71 becomes 70 and then 68. Below 70 a spark loses 2 per call, twice the
                // rate it fades above 70.
                if (!(spark.color.A > 70))
                    spark.color.A -= 2;
                //Check to see if spark is to be deleted
                if (!(spark.color.A > 3))
                {
                    mySparkDeleteList.Add(spark);
                }
            }


            //Handle sparks to be deleted
            foreach (Spark spark in mySparkDeleteList)
            {
                mySparkList.Remove(spark);
            }
            mySparkDeleteList.Clear();

        }

        #endregion

        #region Warp In

        /// <summary>
        /// Initialize warp in effect array
        /// </summary>
        public void createWarpIn(Vector2 position)
        {
            //Loops through warp in creation for 20 particles
            for (int i = 0; i < 20; i++)
            {
                // Each call adds 20 WarpIn particles scattered around position, with offsets and
                // speed components drawn from randomizer. The list only shrinks when updateWarpIn
                // removes faded particles.
                warpIn = new WarpIn();

                int offsetX = randomizer.Next(0, 60);
                int offsetY = randomizer.Next(0, 60);
                // Per axis, directionX and directionY decide whether the offset goes to the
                // negative (1) or positive (2) side of position, so the particles land in a square
                // around it.
                int directionX = randomizer.Next(1, 3);
                int directionY = randomizer.Next(1, 3);

                if (directionX == 1) warpIn.position.X = position.X - offsetX;
                if (directionX == 2) warpIn.position.X = position.X + offsetX;

                if (directionY == 1) warpIn.position.Y = position.Y - offsetY;
                if (directionY == 2) warpIn.position.Y = position.Y + offsetY;

                // Each axis gets a whole-number speed from randomizer's range, giving every
                // particle its own straight drift, which updateWarpIn then slows.
                warpIn.speed.X = randomizer.Next(-5, 5);
                warpIn.speed.Y = randomizer.Next(-5, 5);

                //add the particle to the array when created
                myWarpInList.Add(warpIn);
            }
        }

        /// <summary>
        /// Drifts, slows, enlarges and fades every warp-in particle, adds a type-50 afterglow copy
        /// on trail updates, and removes particles at alpha 5 or below.
        /// </summary>
        public void updateWarpIn()
        {
            foreach (WarpIn warpIn in myWarpInList)
            {
                if (player1.afterEffectTimer == player1.afterEffectThreshold)
                {
                    afterEffect = new AfterEffect();
                    afterEffect.rotation = warpIn.rotation;
                    afterEffect.position = warpIn.position;
                    afterEffect.scale = warpIn.scale;
                    // Warp-in trails reuse type 50, the same type a spark of type 1 produces, and,
                    // unlike bullet and spark trails, copy no origin.
                    afterEffect.type = 50;
                    myAfterEffectList.Add(afterEffect);
                }

                warpIn.position = warpIn.position + warpIn.speed;

                //Warp "pull"
                if (warpIn.speed.X > 0)
                    warpIn.speed.X -= .02f;
                // Each speed component moves 0.02 toward zero per call, so a component of 4 takes
                // 200 calls to wear down.
                if (warpIn.speed.X < 0)
                    warpIn.speed.X += .02f;
                if (warpIn.speed.Y < 0)
                    warpIn.speed.Y += .02f;
                if (warpIn.speed.Y > 0)
                    warpIn.speed.Y -= .02f;

                //Scale Out
                warpIn.scale += 0.02f;

                //Decrement color
                warpIn.color.A -= 5;

                //Check to see if particle is to be deleted
                if (!(warpIn.color.A > 5))
                {
                    // Alpha falls by 5 per call. From 255 it reaches 5 after 50 calls, at which
                    // point the particle is queued; by then its scale has grown by 50 * 0.02 =
                    // 1.0.
                    myWarpInDeleteList.Add(warpIn);
                }
            }

            //Handle particles to be deleted
            foreach (WarpIn warpIn in myWarpInDeleteList)
            {
                myWarpInList.Remove(warpIn);
            }
            myWarpInDeleteList.Clear();

        }

        #endregion

        #region Portal

        /// <summary>
        /// Update Portal
        /// </summary>
        public void updatePortals()
        {
            //Move portals
            portal1.position = portal1.position + portal1.speed;
            // Both portals move first, so the bounds checks, afterglow copies and teleport tests
            // below all use this update's new positions.
            portal2.position = portal2.position + portal2.speed;

            // A speed component is negated when a portal passes an edge. With one player the area
            // is a 2000 by 2000 square around the origin; with more players it is a wider 2600 by
            // 1400 area. Because the test comes after the move, a portal can sit just past an edge
            // for an update before heading back.
            if (players == 1)
            {
                if (portal1.position.X < -1000) portal1.speed.X = - portal1.speed.X;
                if (portal1.position.X > 1000) portal1.speed.X = - portal1.speed.X;
                if (portal1.position.Y < -1000) portal1.speed.Y = - portal1.speed.Y;
                if (portal1.position.Y > 1000) portal1.speed.Y = - portal1.speed.Y;

                if (portal2.position.X < -1000) portal2.speed.X = - portal2.speed.X;
                if (portal2.position.X > 1000) portal2.speed.X = - portal2.speed.X;
                if (portal2.position.Y < -1000) portal2.speed.Y = - portal2.speed.Y;
                if (portal2.position.Y > 1000) portal2.speed.Y = - portal2.speed.Y;
            }

            if (players > 1)
            {
                if (portal1.position.X < -1300) portal1.speed.X = - portal1.speed.X;
                if (portal1.position.X > 1300) portal1.speed.X = - portal1.speed.X;
                if (portal1.position.Y < -700) portal1.speed.Y = - portal1.speed.Y;
                if (portal1.position.Y > 700) portal1.speed.Y = - portal1.speed.Y;

                if (portal2.position.X < -1300) portal2.speed.X = - portal2.speed.X;
                if (portal2.position.X > 1300) portal2.speed.X = - portal2.speed.X;
                if (portal2.position.Y < -700) portal2.speed.Y = - portal2.speed.Y;
                if (portal2.position.Y > 700) portal2.speed.Y = - portal2.speed.Y;
            }



            //AfterEffect
            if (player1.slowAfterEffectTimer == player1.slowAfterEffectThreshold)
            {
                // Portal trails are driven by player1's slowAfterEffect timer pair instead of the
                // pair bullets and sparks use. On a trail update each portal leaves a type-150
                // copy of its position, rotation, scale and origin.
                afterEffect = new AfterEffect();
                afterEffect.position = portal1.position;
                afterEffect.rotation = portal1.rotation;
                afterEffect.scale = portal1.scale;
                afterEffect.origin = portal1.origin;
                afterEffect.type = 150;
                myAfterEffectList.Add(afterEffect);
            }

            if (player1.slowAfterEffectTimer == player1.slowAfterEffectThreshold)
            {
                afterEffect = new AfterEffect();
                afterEffect.position = portal2.position;
                afterEffect.rotation = portal2.rotation;
                afterEffect.scale = portal2.scale;
                afterEffect.origin = portal2.origin;
                afterEffect.type = 150;
                myAfterEffectList.Add(afterEffect);
            }
            //rotate portal
            portal1.rotation = portal1.rotation + 0.1f;
            // Portal1 turns 0.1 per call, twice portal2's 0.05.
            portal2.rotation = portal2.rotation + 0.05f;

            //iterate portal frame
            portal1.frame++;
            portal2.frame++;

            // Frames count up to 98 and then wrap to 50, so the animation loops over frames 50 to
            // 98; any frames below 50 play only once, before the first wrap.
            if (!(portal1.frame < 99)) portal1.frame = 50;
            if (!(portal2.frame < 99)) portal2.frame = 50;

            //Player collision
            portal1.lockoutTimer++;
            // A portal teleports only after its lockoutTimer has counted up to lockoutThreshold.
            // Each teleport resets the destination portal's timer to 0, so whatever arrives is not
            // sent straight back.
            if (!(portal1.lockoutTimer < portal1.lockoutThreshold))
            {
                if (Vector2.Distance(player1.position, portal1.position) < 55 && player1.isAlive)
                {
                    FXpowerUp.Play();
                    // For example, a player entering portal1 is placed on portal2 and portal2's
                    // timer becomes 0. The increment below raises it to 1, so portal2 stays
                    // inactive until its timer climbs back to lockoutThreshold.
                    portal2.lockoutTimer = 0;
                    player1.position = portal2.position;
                }

                if (Vector2.Distance(player2.position, portal1.position) < 55 && player2.isAlive)
                {
                    FXpowerUp.Play();
                    portal2.lockoutTimer = 0;
                    player2.position = portal2.position;
                }

                if (Vector2.Distance(player3.position, portal1.position) < 55 && player3.isAlive)
                {
                    FXpowerUp.Play();
                    portal2.lockoutTimer = 0;
                    player3.position = portal2.position;
                }

                if (Vector2.Distance(player4.position, portal1.position) < 55 && player4.isAlive)
                {
                    FXpowerUp.Play();
                    portal2.lockoutTimer = 0;
                    player4.position = portal2.position;
                }
            

                // Enemy triangles use a smaller 45-unit radius than the players' 55, play no sound
                // and are not checked for isAlive; they also reset portal2's lockout.
                foreach (EnemyTriangle enemyTriangle in myEnemyTriangleList)
                {
                    if (Vector2.Distance(enemyTriangle.position, portal1.position) < 45)
                    {
                        portal2.lockoutTimer = 0;
                        enemyTriangle.position = portal2.position;
                    }
                }
            }

            // Portal2 is handled after portal1, so a player just sent to portal2 finds its lockout
            // freshly reset and is not returned in the same call. Trips from portal2 to portal1
            // follow the same rule with the roles swapped.
            portal2.lockoutTimer++;
            if (!(portal2.lockoutTimer < portal2.lockoutThreshold))
            {
                if (Vector2.Distance(player1.position, portal2.position) < 55 && player1.isAlive)
                {
                    FXpowerUp.Play();
                    portal1.lockoutTimer = 0;
                    player1.position = portal1.position;
                }

                if (Vector2.Distance(player2.position, portal2.position) < 55 && player2.isAlive)
                {
                    FXpowerUp.Play();
                    portal1.lockoutTimer = 0;
                    player2.position = portal1.position;
                }

                if (Vector2.Distance(player3.position, portal2.position) < 55 && player3.isAlive)
                {
                    FXpowerUp.Play();
                    portal1.lockoutTimer = 0;
                    player3.position = portal1.position;
                }

                if (Vector2.Distance(player4.position, portal2.position) < 55 && player4.isAlive)
                {
                    FXpowerUp.Play();
                    portal1.lockoutTimer = 0;
                    player4.position = portal1.position;
                }

                foreach (EnemyTriangle enemyTriangle in myEnemyTriangleList)
                {
                    if (Vector2.Distance(enemyTriangle.position, portal2.position) < 45)
                    {
                        portal1.lockoutTimer = 0;
                        enemyTriangle.position = portal1.position;
                    }
                }
            }
        }


        #endregion

        #region Node Energy

        /// <summary>
        /// Moves each energy bolt along its rotation angle and tests it against the five nodes and
        /// every blocker. A bolt that reaches a node other than its source marks that node linked
        /// and is removed; a bolt inside any blocker is removed without linking anything.
        /// </summary>
        public void updateNodeEnergy()
        {
            foreach (NodeEnergy nodeEnergy in myNodeEnergyList)
            {
                nodeEnergy.position.X = nodeEnergy.position.X + (float)Math.Cos(nodeEnergy.rotation) * nodeEnergy.speed;
                nodeEnergy.position.Y = nodeEnergy.position.Y + (float)Math.Sin(nodeEnergy.rotation) * nodeEnergy.speed;

                //Collision Detection
                if (!(nodeEnergy.source == 1))
                {
                    // The source test matters because a bolt is spawned exactly on its source
                    // node. Without it, the bolt would be within 50 units of that node on its
                    // first updates and would link the node it came from.
                    if (Vector2.Distance(nodeEnergy.position, node1.position) < 50)
                    {
                        node1.isLinked = true;
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }
                
                if (!(nodeEnergy.source == 2))
                {
                    if (Vector2.Distance(nodeEnergy.position, node2.position) < 50)
                    {
                        node2.isLinked = true;
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }

                if (!(nodeEnergy.source == 3))
                {
                    if (Vector2.Distance(nodeEnergy.position, node3.position) < 50)
                    {
                        node3.isLinked = true;
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }

                if (!(nodeEnergy.source == 4))
                {
                    if (Vector2.Distance(nodeEnergy.position, node4.position) < 50)
                    {
                        node4.isLinked = true;
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }

                if (!(nodeEnergy.source == 5))
                {
                    if (Vector2.Distance(nodeEnergy.position, node5.position) < 50)
                    {
                        node5.isLinked = true;
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }

                // Blockers are tested even after a node hit, so one bolt may be queued more than
                // once in the same call.
                foreach (Blocker blocker in myBlockerList)
                {
                    if (Vector2.Distance(blocker.position, nodeEnergy.position) < 45)
                    {
                        myNodeEnergyDeleteList.Add(nodeEnergy);
                    }
                }
            }

            foreach (NodeEnergy nodeEnergy in myNodeEnergyDeleteList)
            {
                myNodeEnergyList.Remove(nodeEnergy);
            }
            myNodeEnergyDeleteList.Clear();
        }
        #endregion

        #region Nodes

        /// <summary>
        /// On each call, spins and tints the five nodes according to their progress, activates each
        /// node once its progress reaches 100, and opens the wormhole once all five nodes are
        /// linked. It also makes every active node whose next node in the ring 1, 2, 3, 4, 5, 1 is
        /// active send one energy bolt toward it.
        /// </summary>
        public void updateNodes()
        {
            #region Node Rotation
            //Rotate Nodes
            node1.rotation += 0.001f * node1.progress;
            // Spin speed grows with progress: at progress 50 a node turns 0.05 per call, at 100 it
            // turns 0.1.
            node2.rotation += 0.001f * node2.progress;
            node3.rotation += 0.001f * node3.progress;
            node4.rotation += 0.001f * node4.progress;
            node5.rotation += 0.001f * node5.progress;
            #endregion

            #region node color
            //Node color start
            if (!node1.isActive)
                node1.colorConversion = (int)node1.progress * 2.5f;
            // progress is truncated to an int before scaling, so 40.7 gives 40 * 2.5 = 100 and 100
            // gives 250. This value is written into the alpha below, so an inactive node grows
            // more opaque as its progress rises.
            if (!node2.isActive)
                node2.colorConversion = (int)node2.progress * 2.5f;
            if (!node3.isActive)
                node3.colorConversion = (int)node3.progress * 2.5f;
            if (!node4.isActive)
                node4.colorConversion = (int)node4.progress * 2.5f;
            if (!node5.isActive)
                node5.colorConversion = (int)node5.progress * 2.5f;

            //Node color change slow
            if (!node1.isActive)
                node1.color.A = (byte)node1.colorConversion;
            // Once a node turns active these writes stop, and its alpha keeps whatever value it
            // last had.
            if (!node2.isActive)
                node2.color.A = (byte)node2.colorConversion;
            if (!node3.isActive)
                node3.color.A = (byte)node3.colorConversion;
            if (!node4.isActive)
                node4.color.A = (byte)node4.colorConversion;
            if (!node5.isActive)
                node5.color.A = (byte)node5.colorConversion;
            
            #endregion

            #region Wormhole Status
            // The wormhole opens only while it is not yet active and only when all five nodes have
            // been linked by arriving energy; opening it adds 1000 to player1's score and sets
            // player1.targetNumber to 6.
            if (!wormhole.isActive)
            {
                if (node1.isLinked == true && node3.isLinked == true && node5.isLinked == true && node2.isLinked == true && node4.isLinked == true)
                {
                    player1.score += 1000;
                    wormhole.isActive = true;
                    player1.targetNumber = 6;

                    SXwormhole.Play();
                }
            }
            #endregion

            #region Node Change Handler

            // The alert flag makes each node's activation happen once. The first call with
            // progress at or above 100 gives player1 500 points, marks the node active, plays two
            // sounds and sets alert, so later calls skip the block.
            if (!node1.alert)
            {
                if (node1.progress >= 100)
                {
                    player1.score += 500;
                    node1.isActive = true;
                    FXpowerUp.Play();
                    SXnode1.Play();
                    node1.alert = true;
                }
            }

            if (!node2.alert)
            {
                if (node2.progress >= 100)
                {
                    player1.score += 500;
                    node2.isActive = true;
                    FXpowerUp.Play();
                    SXnode2.Play();
                    node2.alert = true;
                }
            }

            if (!node3.alert)
            {
                if (node3.progress >= 100)
                {
                    player1.score += 500;
                    node3.isActive = true;
                    FXpowerUp.Play();
                    SXnode3.Play();
                    node3.alert = true;
                }
            }

            if (!node4.alert)
            {
                if (node4.progress >= 100)
                {
                    player1.score += 500;
                    node4.isActive = true;
                    FXpowerUp.Play();
                    SXnode4.Play();
                    node4.alert = true;
                }
            }

            if (!node5.alert)
            {
                if (node5.progress >= 100)
                {
                    player1.score += 500;
                    node5.isActive = true;
                    FXpowerUp.Play();
                    SXnode5.Play();
                    node5.alert = true;
                }
            }

            #endregion

            #region Energy Handler

            /////////////////////Nodes/////////////////////
            //Node1 to Node2
            if (node1.isActive == true)
                if (node2.isActive == true)
                {
                    // Atan2 turns the vector toward the next node into the angle that
                    // updateNodeEnergy feeds to Cos and Sin; for a next node straight along +X the
                    // angle is 0, and for one straight along +Y it is pi/2.
                    Vector2 vector = node2.position - node1.position;
                    node1.energyRotation = (float)Math.Atan2(vector.Y, vector.X);

                    // A new bolt is added on every call while both nodes stay active, so energy
                    // flows as a steady stream; source 1 keeps node1 from catching its own bolt.
                    nodeEnergy = new NodeEnergy();
                    nodeEnergy.source = 1;
                    nodeEnergy.position = node1.position;
                    nodeEnergy.rotation = node1.energyRotation;
                    myNodeEnergyList.Add(nodeEnergy);
                }

            //Node2 to Node3
            if (node2.isActive == true)
                if (node3.isActive == true)
                {
                    Vector2 vector = node3.position - node2.position;
                    node2.energyRotation = (float)Math.Atan2(vector.Y, vector.X);

                    nodeEnergy = new NodeEnergy();
                    nodeEnergy.source = 2;
                    nodeEnergy.position = node2.position;
                    nodeEnergy.rotation = node2.energyRotation;
                    myNodeEnergyList.Add(nodeEnergy);
                }

            //Node3 to Node4
            if (node3.isActive == true)
                if (node4.isActive == true)
                {
                    Vector2 vector = node4.position - node3.position;
                    node3.energyRotation = (float)Math.Atan2(vector.Y, vector.X);

                    nodeEnergy = new NodeEnergy();
                    nodeEnergy.source = 3;
                    nodeEnergy.position = node3.position;
                    nodeEnergy.rotation = node3.energyRotation;
                    myNodeEnergyList.Add(nodeEnergy);
                }

            //Node4 to Node5
            if (node4.isActive == true)
                if (node5.isActive == true)
                {
                    Vector2 vector = node5.position - node4.position;
                    node4.energyRotation = (float)Math.Atan2(vector.Y, vector.X);

                    nodeEnergy = new NodeEnergy();
                    nodeEnergy.source = 4;
                    nodeEnergy.position = node4.position;
                    nodeEnergy.rotation = node4.energyRotation;
                    myNodeEnergyList.Add(nodeEnergy);
                }

            //Node 5 to Node1
            if (node5.isActive == true)
                if (node1.isActive == true)
                {
                    // This pair closes the ring back to node1, so with all five nodes active every
                    // node both sends and receives a stream, and each node can become linked.
                    Vector2 vector = node1.position - node5.position;
                    node5.energyRotation = (float)Math.Atan2(vector.Y, vector.X);

                    nodeEnergy = new NodeEnergy();
                    nodeEnergy.source = 5;
                    nodeEnergy.position = node5.position;
                    nodeEnergy.rotation = node5.energyRotation;
                    myNodeEnergyList.Add(nodeEnergy);
                }
            #endregion
        }
        #endregion



    }
}
