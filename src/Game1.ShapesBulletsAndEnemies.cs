/*
 * Spawns and updates, once per call, the background shapes, the player bullets and several enemy
 * kinds for Game1, including their collisions, scoring, sounds and visual effects. Every update
 * method walks its list, queues finished objects in a matching delete list, and removes them only
 * after the loop. The methods share game fields: the player objects, screenShake, the randomizer,
 * reused scratch fields such as afterEffect and spark, and player1's after-effect timers, which
 * decide when any object leaves a trail. updateEnemyRadioactive queues circles in
 * myEnemyCircleDeleteList without removing them, and updateEnemyCircle later flushes that list.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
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
        #region SHAPE METHODS

        /// <summary>
        /// Counts calls and spawns one shape each time the counter reaches shapeThreshold, then
        /// resets the counter to zero, so with a threshold of 60 a new shape appears every 60
        /// calls.
        /// </summary>
        public void createShape()
        {
            shapeTimer++;

            if (shapeTimer >= shapeThreshold)
            {
                shapeTimer = 0;

                shape = new Shape();

                // Random.Next excludes its upper bound, so with screenWidth 1280 a shape lands at
                // X 0 to 539 when selectPlayers is true and at X 940 to 1279 when it is false.
                if (selectPlayers) shape.position.X = randomizer.Next(0, screenWidth / 2 - 100);
                if (!selectPlayers) shape.position.X = randomizer.Next(screenWidth / 2 + 300, screenWidth);

                shape.position.Y = randomizer.Next(0, screenHeight);
                // Next(1, 10) returns 1 to 9, so the spin is 0.001 to 0.009 radians per update;
                // type is 1 to 4.
                shape.rotationSpeed = randomizer.Next(1, 10) / 1000f;
                shape.type = randomizer.Next(1, 5);

                myShapeList.Add(shape);

            }
        }

        /// <summary>
        /// Spins and grows each shape, fades it while it sits outside the band that matches the
        /// current selectPlayers value or once it is larger than 0.9, and removes it when it is
        /// fully transparent.
        /// </summary>
        public void updateShape()
        {
            foreach (Shape s in myShapeList)
            {
                s.rotation += s.rotationSpeed;
                // Growth is 0.005 per call, so a shape at scale 0.5 passes 0.9 after 81 calls and
                // starts fading.
                s.scale += 0.005f;

                if (selectPlayers)
                {
                    if (s.position.X > screenWidth / 2 - 100)
                    {
                        s.color.A--;

                        // A is a byte, so the <= 0 test matches only at exactly 0; a single fade
                        // step per call takes 255 calls from full opacity, and a shape that meets
                        // both fade conditions loses two steps per call.
                        if (s.color.A <= 0) myShapeDeleteList.Add(s);
                    }
                }

                if (!selectPlayers)
                {
                    if (s.position.X < screenWidth / 2 + 300)
                    {
                        s.color.A--;

                        if (s.color.A <= 0) myShapeDeleteList.Add(s);
                    }
                }

                if (s.scale > 0.9f)
                {
                    s.color.A--;

                    if (s.color.A <= 0) myShapeDeleteList.Add(s);
                }


            } // shape update

            // Removal happens after the loop because changing a List inside its own foreach throws
            // InvalidOperationException; clearing the delete list lets the next call start empty.
            foreach (Shape s in myShapeDeleteList)
            {
                myShapeList.Remove(s);
            }

            myShapeDeleteList.Clear();

        }

        #endregion

        #region PLAYER BULLET METHODS

        /// <summary>
        /// For each bullet: moves it, may drop a trail, fades it by type, then tests it against
        /// circles, hexagons, blockers and squares, applying damage, hit credit and screen shake;
        /// hits and expired bullets are removed after the loop.
        /// </summary>
        public void updatePlayerBullet()
        {
            foreach (PlayerBullet pb in myPlayerBulletList)
            {
                // motion
                pb.position.X += (float)Math.Cos(pb.rotation) * pb.speed;
                // rotation is the heading in radians, and cos/sin give a unit vector scaled by
                // speed, so rotation 0 with speed 10 moves the bullet 10 units along +X.
                pb.position.Y += (float)Math.Sin(pb.rotation) * pb.speed;

                // Trails are dropped only in calls where player1's afterEffectTimer equals its
                // threshold, so all bullets and enemies using this check leave trail marks in the
                // same frames; bullet types 1 to 4 map to trail types 10 to 13, with tinted colors
                // for types 2 and 4.
                if (player1.afterEffectTimer == player1.afterEffectThreshold)
                {
                    afterEffect = new AfterEffect();
                    afterEffect.position = pb.position;
                    afterEffect.rotation = pb.rotation;
                    afterEffect.scale = pb.scale;
                    afterEffect.origin = pb.origin;
                    if (pb.type == 1) afterEffect.type = 10;

                    if (pb.type == 2)
                    {
                        afterEffect.type = 11;
                        afterEffect.color = new Color(255, 0, 0, 75);
                    }

                    if (pb.type == 3) afterEffect.type = 12;
                    if (pb.type == 4)
                    {
                        afterEffect.type = 13;
                        afterEffect.color = new Color(150, 150, 0, 65);
                    }
                    myAfterEffectList.Add(afterEffect);
                }

                // deletion
                if (pb.type == 1)
                {
                    // Types 1 and 2 lose one alpha step per call, so from 255 they last 255 calls.
                    pb.color.A--;
                    if (pb.color.A <= 0) myPlayerBulletDeleteList.Add(pb);

                }
                if (pb.type == 2)
                {
                    pb.color.A--;
                    if (pb.color.A <= 0) myPlayerBulletDeleteList.Add(pb);
                }
                if (pb.type == 3)
                {
                    // Type 3 loses two steps per call; from 255 it reaches 1 after 127 calls and
                    // never lands on 0, which is why the test is <= 1.
                    pb.color.A--;
                    pb.color.A--;
                    if (pb.color.A <= 1) myPlayerBulletDeleteList.Add(pb);
                }
                if (pb.type == 4)
                {
                    // Type 4 slows by 1 per call until its speed is 2 or less and fades 5 per
                    // call; from 255 it reaches 0 after 51 calls, which the <= 4 test catches.
                    if (pb.speed > 2) pb.speed--;
                    pb.color.A -= 5;
                    if (pb.color.A <= 4) myPlayerBulletDeleteList.Add(pb);
                }

                foreach (EnemyCircle ec in myEnemyCircleList)
                {
                    // Only enemies that have fully faded in (alpha exactly 255) can be hit, using
                    // a 30-unit radius; damage is 10, 100, 5 or 1 for bullet types 1 to 4.
                    if (ec.color.A == 255)
                    {
                        if (Vector2.Distance(pb.position, ec.position) < 30)
                        {
                            myPlayerBulletDeleteList.Add(pb);
                            if (pb.type == 1) ec.health -= 10;
                            if (pb.type == 2) ec.health -= 100;
                            if (pb.type == 3) ec.health -= 5;
                            if (pb.type == 4) ec.health--;

                            // source names the firing player and credits that player's enemiesHit;
                            // a source outside 1 to 4 credits no one.
                            if (pb.source == 1) player1.enemiesHit++;
                            if (pb.source == 2) player2.enemiesHit++;
                            if (pb.source == 3) player3.enemiesHit++;
                            if (pb.source == 4) player4.enemiesHit++;

                            // A hit starts a shake only when none is running, so it never cuts
                            // short a stronger shake such as an explosion's.
                            if (!screenShake.isActive)
                            {
                                screenShake.duration = 10;
                                screenShake.strength = 2;
                                screenShake.isActive = true;
                            }
                        }
                    }
                }

                foreach (EnemyHexagon eh in myEnemyHexagonList)
                {
                    if (eh.color.A == 255)
                    {
                        if (Vector2.Distance(pb.position, eh.position) < 30)
                        {
                            myPlayerBulletDeleteList.Add(pb);
                            if (pb.type == 1) eh.health -= 10;
                            if (pb.type == 2) eh.health -= 100;
                            if (pb.type == 3) eh.health -= 5;
                            if (pb.type == 4) eh.health--;

                            if (pb.source == 1) player1.enemiesHit++;
                            if (pb.source == 2) player2.enemiesHit++;
                            if (pb.source == 3) player3.enemiesHit++;
                            if (pb.source == 4) player4.enemiesHit++;

                            if (!screenShake.isActive)
                            {
                                screenShake.duration = 10;
                                screenShake.strength = 2;
                                screenShake.isActive = true;
                            }

                        }
                    }
                }

                foreach (Blocker b in myBlockerList)
                {
                    // Blocker tint follows health: G and B are health / 4 with R fixed at 255, so
                    // health 1020 gives white and health 400 gives 100, a red tint. It runs inside
                    // the bullet loop, so the tint is refreshed once per bullet per call.
                    b.colorConvert = b.health / 4;
                    b.color.R = 255;
                    b.color.G = (byte)b.colorConvert;
                    b.color.B = (byte)b.colorConvert;

                    // Blockers use a larger 45-unit radius and no opacity check; type 2 deals 50
                    // here instead of 100, and the shake is stronger (duration 12, strength 5).
                    if (Vector2.Distance(pb.position, b.position) < 45)
                    {
                        if (pb.type == 1)
                        {
                            b.health -= 10;
                        }

                        if (pb.type == 2)
                        {
                            b.health -= 50;
                        }

                        if (pb.type == 3)
                        {
                            b.health -= 5;
                        }

                        if (pb.type == 4) {
                            b.health--;
                        }

                        if (pb.source == 1) player1.enemiesHit++;
                        if (pb.source == 2) player2.enemiesHit++;
                        if (pb.source == 3) player3.enemiesHit++;
                        if (pb.source == 4) player4.enemiesHit++;

                        if (!screenShake.isActive)
                        {
                            screenShake.duration = 12;
                            screenShake.strength = 5;
                            screenShake.isActive = true;
                        }

                        myPlayerBulletDeleteList.Add(pb);
                    }
                }

                // Squares follow the same rules as circles and hexagons: opaque only, 30-unit
                // radius, the same damage table.
                foreach (EnemySquare es in myEnemySquareList)
                {
                    if (es.color.A == 255)
                    {
                        if (Vector2.Distance(pb.position, es.position) < 30)
                        {
                            myPlayerBulletDeleteList.Add(pb);
                            if (pb.type == 1) es.health -= 10;
                            if (pb.type == 2) es.health -= 100;
                            if (pb.type == 3) es.health -= 5;
                            if (pb.type == 4) es.health--;

                            if (pb.source == 1) player1.enemiesHit++;
                            if (pb.source == 2) player2.enemiesHit++;
                            if (pb.source == 3) player3.enemiesHit++;
                            if (pb.source == 4) player4.enemiesHit++;

                            if (!screenShake.isActive)
                            {
                                screenShake.duration = 10;
                                screenShake.strength = 2;
                                screenShake.isActive = true;
                            }
                        }
                    }
                }
            }

            // Deferred removal as in updateShape; a bullet queued more than once just has its
            // later Remove calls find nothing.
            foreach (PlayerBullet pb in myPlayerBulletDeleteList)
            {
                myPlayerBulletList.Remove(pb);
            }

            myPlayerBulletDeleteList.Clear();
        }

        #endregion

        #region ENEMY CIRCLE METHODS

        /// <summary>
        /// Creates quantity circles (none if quantity is 0 or less). One player uses a square spawn
        /// area of -1000 to 999 on both axes; more players use a wider, flatter area of -1300 to
        /// 1299 by -700 to 699.
        /// </summary>
        public void createEnemyCircle(int quantity)
        {
            for (int x = 1; x <= quantity; x++)
            {
                enemyCircle = new EnemyCircle();

                if (players == 1)
                {
                    enemyCircle.position.X = randomizer.Next(-1000, 1000);
                    enemyCircle.position.Y = randomizer.Next(-1000, 1000);
                }

                if (players > 1)
                {
                    enemyCircle.position.X = randomizer.Next(-1300, 1300);
                    enemyCircle.position.Y = randomizer.Next(-700, 700);
                }

                // Heading is a whole number of radians from 1 to 9. Alpha 0 makes the circle fade
                // in. target is a player number from 1 to players, because Next excludes players +
                // 1.
                enemyCircle.rotation = randomizer.Next(1, 10);
                enemyCircle.color = new Color(255, 255, 255, 0);
                enemyCircle.target = randomizer.Next(1, players + 1);

                createWarpIn(enemyCircle.position);

                myEnemyCircleList.Add(enemyCircle);
            }
        }

        /// <summary>
        /// Per circle: triangle contact, fade-in, then, once opaque, player contact, movement,
        /// trail, homing and acceleration; dead circles score, explode and are removed after the
        /// loop.
        /// </summary>
        public void updateEnemyCircle()
        {
            foreach (EnemyCircle ec in myEnemyCircleList)
            {
                // Triangle contact within 40 units costs the triangle 25 health and kills the
                // circle, even while the circle is still fading in.
                foreach (EnemyTriangle et in myEnemyTriangleList)
                {
                    if (Vector2.Distance(et.position, ec.position) < 40)
                    {
                        et.health -= 25;
                        ec.health = 0;
                    }
                }
                // Fading in by 3 from 0 reaches 255 after exactly 85 calls, because 3 divides 255;
                // the == 255 checks used for bullet hits are then met.
                if (ec.color.A < 255) ec.color.A += 3;
                if (ec.color.A >= 255)
                {
                    // Player contact within 40 units flashes the curtain (alpha 150), turns the
                    // health color red, costs 10 health and kills the circle; each player in range
                    // in the same call takes the damage.
                    if (player1.isAlive)
                    {
                        if (Vector2.Distance(player1.position, ec.position) < 40)
                        {
                            curtainColor.A = 150;
                            player1.healthColor = new Color(255, 0, 0, 255);
                            player1.health -= 10;
                            ec.health = 0;
                        }
                    }

                    if (player2.isAlive)
                    {
                        if (Vector2.Distance(player2.position, ec.position) < 40)
                        {
                            curtainColor.A = 150;
                            player2.healthColor = new Color(255, 0, 0, 255);
                            player2.health -= 10;
                            ec.health = 0;
                        }
                    }

                    if (player3.isAlive)
                    {
                        if (Vector2.Distance(player3.position, ec.position) < 40)
                        {
                            curtainColor.A = 150;
                            player3.healthColor = new Color(255, 0, 0, 255);
                            player3.health -= 10;
                            ec.health = 0;
                        }
                    }

                    if (player4.isAlive)
                    {
                        if (Vector2.Distance(player4.position, ec.position) < 40)
                        {
                            curtainColor.A = 150;
                            player4.healthColor = new Color(255, 0, 0, 255);
                            player4.health -= 10;
                            ec.health = 0;
                        }
                    }

                    // motion
                    ec.position.X += (float)Math.Cos(ec.rotation) * ec.speed;
                    // Moves along the current heading at the current speed, as bullets do.
                    ec.position.Y += (float)Math.Sin(ec.rotation) * ec.speed;

                    // Trail type 2 uses the same shared player1 timer as bullet trails.
                    if (player1.afterEffectTimer == player1.afterEffectThreshold)
                    {
                        afterEffect = new AfterEffect();
                        afterEffect.position = ec.position;
                        afterEffect.rotation = ec.rotation;
                        afterEffect.scale = ec.scale;
                        afterEffect.type = 2;
                        myAfterEffectList.Add(afterEffect);
                    }

                    // AI
                    if (ec.target == 1 && player1.isAlive)
                    {
                        // Atan2 gives the angle to the target, and WrapAngle maps the difference
                        // into -π to π so the circle turns the shorter way; it turns 1.5% of that
                        // gap per call, for example 0.015 × π/2 ≈ 0.024 radians when the target is
                        // 90° to the left.
                        Vector2 toTarget = player1.position - ec.position;
                        float targetAngle = (float)Math.Atan2(toTarget.Y, toTarget.X);
                        float angleDelta = MathHelper.WrapAngle(targetAngle - ec.rotation) * 0.015f;
                        ec.rotation += angleDelta;
                    }

                    // Each target block steers only while that player is alive; with a dead target
                    // the circle keeps its heading.
                    if (ec.target == 2 && player2.isAlive)
                    {
                        Vector2 toTarget = player2.position - ec.position;
                        float targetAngle = (float)Math.Atan2(toTarget.Y, toTarget.X);
                        float angleDelta = MathHelper.WrapAngle(targetAngle - ec.rotation) * 0.015f;
                        ec.rotation += angleDelta;
                    }

                    if (ec.target == 3 && player3.isAlive)
                    {
                        Vector2 toTarget = player3.position - ec.position;
                        float targetAngle = (float)Math.Atan2(toTarget.Y, toTarget.X);
                        float angleDelta = MathHelper.WrapAngle(targetAngle - ec.rotation) * 0.015f;
                        ec.rotation += angleDelta;
                    }

                    if (ec.target == 4 && player4.isAlive)
                    {
                        Vector2 toTarget = player4.position - ec.position;
                        float targetAngle = (float)Math.Atan2(toTarget.Y, toTarget.X);
                        float angleDelta = MathHelper.WrapAngle(targetAngle - ec.rotation) * 0.015f;
                        ec.rotation += angleDelta;
                    }

                    // Speed grows by 0.002 per call while below 8, so one extra unit of speed
                    // takes 500 calls.
                    if (ec.speed < 8) ec.speed += 0.002f;
                }

                // deletion
                if (ec.health <= 0)
                {
                    // The kill reward always goes to player1's score, whoever caused the death;
                    // Play takes volume 0.7, pitch 0 and pan 0.
                    player1.score += 50;
                    myEnemyCircleDeleteList.Add(ec);
                    FXexplosion.Play(0.7f, 0, 0);

                    // Unlike bullet hits, an explosion overwrites any running shake with a longer,
                    // stronger one.
                    screenShake.duration = 30;
                    screenShake.strength = 15;
                    screenShake.isActive = true;

                    // The loop starts at 1 and stops below sparkDensity, so it makes sparkDensity
                    // - 1 sparks, for example 19 for a density of 20. Each spark gets scale
                    // 0.02–0.18, type 4–6, alpha 255, speed 10–19.8 and rotation 0.1–9.99.
                    for (int i = 1; i < player1.sparkDensity; i++)
                    {
                        spark = new Spark();
                        spark.position = ec.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(4, 7);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(50, 100) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                }
            }

            // This flush also removes circles that updateEnemyRadioactive queued in the same
            // delete list.
            foreach (EnemyCircle ec in myEnemyCircleDeleteList)
            {
                myEnemyCircleList.Remove(ec);
            }

            myEnemyCircleDeleteList.Clear();

        }

        #endregion

        #region ENEMY SQUARE METHODS

        /// <summary>
        /// Same spawn areas, headings, fade-in start, target choice and warp-in as
        /// createEnemyCircle.
        /// </summary>
        public void createEnemySquare(int quantity)
        {
            for (int x = 1; x <= quantity; x++)
            {
                enemySquare = new EnemySquare();

                if (players == 1)
                {
                    enemySquare.position.X = randomizer.Next(-1000, 1000);
                    enemySquare.position.Y = randomizer.Next(-1000, 1000);
                }

                if (players > 1)
                {
                    enemySquare.position.X = randomizer.Next(-1300, 1300);
                    enemySquare.position.Y = randomizer.Next(-700, 700);
                }

                enemySquare.rotation = randomizer.Next(1, 10);
                enemySquare.color = new Color(255, 255, 255, 0);
                enemySquare.target = randomizer.Next(1, players + 1);

                createWarpIn(enemySquare.position);

                myEnemySquareList.Add(enemySquare);
            }
        }

        /// <summary>
        /// Per square: may spawn a mini square, handles triangle contact, fades in, drops slow
        /// trails, spins once opaque, scores and explodes when dead, and starts a BigBang when it
        /// meets a circle.
        /// </summary>
        public void updateEnemySquare()
        {
            foreach (EnemySquare es in myEnemySquareList)
            {

                // Next(1, rate) returns 1 to rate - 1, so a mini square spawns with chance 1 /
                // (rate - 1) per call: rate 101 gives 1%, and rate 2 spawns one every call. The
                // new mini square copies the square's position and heading.
                int spawnRoll = randomizer.Next(1, es.miniSquareSpawnRate);

                if (spawnRoll == 1)
                {
                    miniSquare = new MiniSquare();
                    miniSquare.position = es.position;
                    miniSquare.rotation = es.rotation;
                    myMiniSquareList.Add(miniSquare);
                }

                foreach (EnemyTriangle et in myEnemyTriangleList)
                {
                    // Same triangle contact rule as circles: triangle -25, square killed.
                    if (Vector2.Distance(et.position, es.position) < 40)
                    {
                        et.health -= 25;
                        es.health = 0;
                    }
                }

                if (es.color.A < 255) es.color.A += 3;

                // Square trails use player1's slow timer instead of the normal one, and they are
                // dropped even while the square is still fading in.
                if (player1.slowAfterEffectTimer == player1.slowAfterEffectThreshold)
                {
                    afterEffect = new AfterEffect();
                    afterEffect.position = es.position;
                    afterEffect.rotation = es.rotation;
                    afterEffect.scale = es.scale;
                    afterEffect.type = 5;
                    myAfterEffectList.Add(afterEffect);
                }

                if (es.color.A >= 255)
                {
                    // Squares only spin, and only once fully opaque; nothing here moves them.
                    es.rotation += 0.05f;
                }

                // deletion
                if (es.health <= 0)
                {
                    // Reward 25 to player1, a 20-frame shake of strength 15, and sparks of types
                    // 1–3.
                    player1.score += 25;
                    myEnemySquareDeleteList.Add(es);
                    FXexplosion.Play(0.7f, 0, 0);

                    screenShake.duration = 20;
                    screenShake.strength = 15;
                    screenShake.isActive = true;

                    for (int i = 1; i < player1.sparkDensity; i++)
                    {
                        spark = new Spark();
                        spark.position = es.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(50, 100) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                }

                foreach (EnemyCircle ec in myEnemyCircleList)
                {
                    // A circle within 50 units creates a BigBang at the square and zeroes both
                    // healths. This runs after the deletion check, so the square is removed on the
                    // following call, and the circle when updateEnemyCircle next checks its
                    // health.
                    if (Vector2.Distance(ec.position, es.position) < 50)
                    {
                        bigBang = new BigBang();
                        bigBang.position = es.position;
                        myBigBangList.Add(bigBang);
                        es.health = 0;
                        ec.health = 0;
                    }
                }

            }

            // Deferred removal, as for the other lists.
            foreach (EnemySquare es in myEnemySquareDeleteList)
            {
                myEnemySquareList.Remove(es);
            }

            myEnemySquareDeleteList.Clear();

        }
        #endregion

        #region ENEMY TRIANGLE METHODS

        /// <summary>
        /// Places a new triangle on the given player's position; a playerSource outside 1 to 4
        /// leaves its position unset. AItarget always comes from player2.targetNumber, and target
        /// is the source player. Unlike the other create methods, it adds no warp-in effect.
        /// </summary>
        public void createTriangle(int playerSource)
        {
            enemyTriangle = new EnemyTriangle();

            if (playerSource == 1)
            {
                enemyTriangle.position.X = player1.position.X;
                enemyTriangle.position.Y = player1.position.Y;
            }

            if (playerSource == 2)
            {
                enemyTriangle.position.X = player2.position.X;
                enemyTriangle.position.Y = player2.position.Y;
            }

            if (playerSource == 3)
            {
                enemyTriangle.position.X = player3.position.X;
                enemyTriangle.position.Y = player3.position.Y;
            }

            if (playerSource == 4)
            {
                enemyTriangle.position.X = player4.position.X;
                enemyTriangle.position.Y = player4.position.Y;
            }

            enemyTriangle.rotation = randomizer.Next(1, 10);
            enemyTriangle.AItarget = player2.targetNumber;
            enemyTriangle.target = playerSource;
            enemyTriangle.color = new Color(255, 255, 255, 0);

            myEnemyTriangleList.Add(enemyTriangle);
        }

        #endregion

        #region ENEMY HEXAGON METHODS

        /// <summary>
        /// Same spawn areas, headings, fade-in start, target choice and warp-in as
        /// createEnemyCircle.
        /// </summary>
        public void createEnemyHexagon(int quantity)
        {
            for (int x = 1; x <= quantity; x++)
            {
                enemyHexagon = new EnemyHexagon();

                if (players == 1)
                {
                    enemyHexagon.position.X = randomizer.Next(-1000, 1000);
                    enemyHexagon.position.Y = randomizer.Next(-1000, 1000);
                }

                if (players > 1)
                {
                    enemyHexagon.position.X = randomizer.Next(-1300, 1300);
                    enemyHexagon.position.Y = randomizer.Next(-700, 700);
                }

                enemyHexagon.rotation = randomizer.Next(1, 10);
                enemyHexagon.color = new Color(255, 255, 255, 0);
                enemyHexagon.target = randomizer.Next(1, players + 1);

                createWarpIn(enemyHexagon.position);

                myEnemyHexagonList.Add(enemyHexagon);
            }
        }

        #endregion

        #region ENEMY RADIOACTIVE METHODS

        /// <summary>
        /// Turns touching hexagon–circle pairs into radioactive enemies, then, for each
        /// radioactive: player contact, death handling, triangle contact, bouncing movement and
        /// trails.
        /// </summary>
        public void updateEnemyRadioactive()
        {
            // a hexagon touching a circle turns into a radioactive enemy
            foreach (EnemyHexagon eh in myEnemyHexagonList)
            {
                foreach (EnemyCircle ec in myEnemyCircleList)
                {
                    // Merging needs only a 25-unit distance, with no opacity check on either
                    // enemy.
                    if (Vector2.Distance(ec.position, eh.position) < 25)
                    {
                        createWarpIn(eh.position);

                        enemyRadioactive = new EnemyRadioactive();
                        enemyRadioactive.rotation = eh.rotation;
                        enemyRadioactive.position = eh.position;

                        // Each speed component is 4 to 7 with a random sign: directionX 2 with
                        // speedX 5 gives speed.X -5.
                        int speedX = randomizer.Next(4, 8);
                        int speedY = randomizer.Next(4, 8);
                        int directionX = randomizer.Next(1, 3);
                        int directionY = randomizer.Next(1, 3);

                        if (directionX == 1) enemyRadioactive.speed.X = speedX;
                        if (directionX == 2) enemyRadioactive.speed.X = -speedX;
                        if (directionY == 1) enemyRadioactive.speed.Y = speedY;
                        if (directionY == 2) enemyRadioactive.speed.Y = -speedY;

                        myEnemyRadioactiveList.Add(enemyRadioactive);
                        // Both parents are only queued here; this method removes neither, and
                        // circles leave their list in updateEnemyCircle's flush.
                        myEnemyHexagonDeleteList.Add(eh);
                        myEnemyCircleDeleteList.Add(ec);
                    }
                }
            }

            foreach (EnemyRadioactive er in myEnemyRadioactiveList)
            {
                // Contact within 45 units costs the player 75 health and destroys the radioactive.
                // There is no opacity check and no curtain flash, unlike circles.
                if (player1.isAlive)
                {
                    if (Vector2.Distance(er.position, player1.position) < 45)
                    {
                        player1.health -= 75;
                        er.health = 0;
                    }
                }

                if (player2.isAlive)
                {
                    if (Vector2.Distance(er.position, player2.position) < 45)
                    {
                        player2.health -= 75;
                        er.health = 0;
                    }
                }

                if (player3.isAlive)
                {
                    if (Vector2.Distance(er.position, player3.position) < 45)
                    {
                        player3.health -= 75;
                        er.health = 0;
                    }
                }

                if (player4.isAlive)
                {
                    if (Vector2.Distance(er.position, player4.position) < 45)
                    {
                        player4.health -= 75;
                        er.health = 0;
                    }
                }

                // deletion
                if (er.health <= 0)
                {
                    // Reward 200 to player1, the same shake and sparks as squares.
                    player1.score += 200;
                    myEnemyRadioactiveDeleteList.Add(er);
                    FXexplosion.Play(0.7f, 0, 0);

                    screenShake.duration = 20;
                    screenShake.strength = 15;
                    screenShake.isActive = true;

                    for (int i = 1; i < player1.sparkDensity; i++)
                    {
                        spark = new Spark();
                        spark.position = er.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(50, 100) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                }

                // A triangle within 40 units loses 25 and deals 50 to the radioactive. This
                // follows the death check, so a kill made here is handled on the next call.
                foreach (EnemyTriangle et in myEnemyTriangleList)
                {
                    if (Vector2.Distance(et.position, er.position) < 40)
                    {
                        et.health -= 25;
                        er.health -= 50;
                    }
                }

                // motion
                er.rotation += 0.1f;
                // Moves by the fixed speed vector each call, while spinning 0.1 radians per call.
                er.position.X += er.speed.X;
                er.position.Y += er.speed.Y;

                // A component is reversed once the position passes the spawn-area bound. The
                // position is not clamped, but the speed keeps its size, so the next move goes
                // back to the previous in-bounds spot: X 997 with speed 6 goes to 1003, flips,
                // then returns to 997.
                if (players == 1)
                {
                    if (er.position.X < -1000) er.speed.X = -er.speed.X;
                    if (er.position.X > 1000) er.speed.X = -er.speed.X;
                    if (er.position.Y < -1000) er.speed.Y = -er.speed.Y;
                    if (er.position.Y > 1000) er.speed.Y = -er.speed.Y;
                }

                if (players > 1)
                {
                    if (er.position.X < -1300) er.speed.X = -er.speed.X;
                    if (er.position.X > 1300) er.speed.X = -er.speed.X;
                    if (er.position.Y < -700) er.speed.Y = -er.speed.Y;
                    if (er.position.Y > 700) er.speed.Y = -er.speed.Y;
                }

                // Trail type 6 also copies origin, and uses the shared player1 timer.
                if (player1.afterEffectTimer == player1.afterEffectThreshold)
                {
                    afterEffect = new AfterEffect();
                    afterEffect.position = er.position;
                    afterEffect.rotation = er.rotation;
                    afterEffect.scale = er.scale;
                    afterEffect.origin = er.origin;
                    afterEffect.type = 6;
                    myAfterEffectList.Add(afterEffect);
                }
            }

            // Deferred removal of radioactives queued above.
            foreach (EnemyRadioactive er in myEnemyRadioactiveDeleteList)
            {
                myEnemyRadioactiveList.Remove(er);
            }

            myEnemyRadioactiveDeleteList.Clear();
        }

        #endregion
    }
}
