/*
 * Advances four kinds of enemy objects by one game update: triangles, hexagons, mini squares and
 * blockers, each method walking its own list once. Moving objects step forward along their heading
 * and steer with one shared pattern: each update they turn by a fixed fraction of the wrapped
 * angle toward or away from a target. On death an object spawns sparks and is queued on a matching
 * delete list, and the queue is emptied only after the walk ends, because removing from a List<T>
 * inside its own foreach throws. The methods share Game1 state: the four players, screen shake,
 * the random generator, the spark and after-effect lists, and player1's score, spark density and
 * after-effect timers.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin {
    public partial class Game1 : Microsoft.Xna.Framework.Game {
		#region Update() methods

        /// <summary>
        /// Updates every triangle: turret aim, fade-in, movement by AI mode, after-effect trails
        /// and death; the death check sits outside the fade-in gate, so a triangle can be removed
        /// before it finishes fading in.
        /// </summary>
        public void updateTriangle() {

			foreach( EnemyTriangle enemyTriangle in myEnemyTriangleList ) {

				#region Rotate turret

				// Starts at float.MaxValue so the first bullet always wins; with no enemy bullets
				// the loop never runs and aimRotation keeps its previous value.
				float nearestShot = float.MaxValue; // aim at the nearest bullet
				foreach( EnemyBullet bullet in myEnemyBulletList ) {
					Vector2 shotDirection = bullet.position - enemyTriangle.position;
					if( shotDirection.Length( ) < nearestShot ) {
						nearestShot = shotDirection.Length( );
						// Atan2(Y, X) gives the angle of the vector from the triangle to the
						// bullet, in radians in the range -π to π.
						enemyTriangle.aimRotation = (float)System.Math.Atan2( shotDirection.Y, shotDirection.X );
					}
				}

            	#endregion
				#region Fade In

            	// Alpha rises by 1 per update, so a triangle starting fully transparent needs 255
            	// updates before its AI runs.
            	if( enemyTriangle.color.A < 255 ) // Fade-in
                	enemyTriangle.color.A += 1;
				// Alpha is a byte, so this is true only at exactly 255; until then the triangle
				// neither moves nor acts.
				if( enemyTriangle.color.A >= 255 ) { // Right after Fade-in

				#endregion
				#region AI 3

					// Rotate to face Wormhole and Forward movement
					if( enemyTriangle.AI == 3 ) {
						// Moves speed units along the heading: cos gives the X share and sin the Y
						// share, so with rotation 0 the triangle moves only along +X.
						enemyTriangle.position.X += (float)System.Math.Cos( enemyTriangle.rotation ) * enemyTriangle.speed;
						enemyTriangle.position.Y += (float)System.Math.Sin( enemyTriangle.rotation ) * enemyTriangle.speed;

						#region Rotate to face Wormhole
						{
							Vector2 direction = wormhole.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							// WrapAngle brings the error into -π..π so the turn takes the short
							// way round; multiplying by .04 turns 4% of the remaining error each
							// update, e.g. rotation 0 and target π/2 (about 1.571) gives a turn of
							// about 0.063.
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;
						}

						#endregion
					}

				#endregion
				#region AI 2
            		
					// Mode 2 circles the node chosen by AItarget (1 to 5) and builds it up; any
					// other AItarget leaves the heading unchanged, but the triangle still moves
					// forward.
					if( enemyTriangle.AI == 2 ) {
						#region Move forward

     					enemyTriangle.position.X += (float)System.Math.Cos( enemyTriangle.rotation ) * enemyTriangle.speed;
						enemyTriangle.position.Y += (float)System.Math.Sin( enemyTriangle.rotation ) * enemyTriangle.speed;

            			#endregion

						#region Act on node (either One or Two)

						// Outside 100 units the triangle turns toward the node and inside it turns
						// away, so it orbits near that radius; at exactly 100 neither branch runs
						// and the heading holds.
						if( enemyTriangle.AItarget == 1 ) {

							// Keeps enemy away from node

							if( Vector2.Distance( node1.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = node1.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( node1.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - node1.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Add progress to node

           					if( Vector2.Distance( node1.position, enemyTriangle.position ) < 100 ) {
								// Progress grows by .1 per update while within 100 units and below
								// 100, about 1000 updates from 0 to full.
								if( node1.progress < 100 ) {
									node1.progress += .1f;
									// Every update that adds progress also adds 1 to nodesBuilt of
									// the player numbered by target (1 to 4); a target outside
									// that range adds progress but credits no player.
									if( enemyTriangle.target == 1 )
										player1.nodesBuilt++;
									if( enemyTriangle.target == 2 )
										player2.nodesBuilt++;
									if( enemyTriangle.target == 3 )
										player3.nodesBuilt++;
									if( enemyTriangle.target == 4 )
										player4.nodesBuilt++;
								}
							}
						}
						
						// Same orbit-and-build steps as node 1, applied to node 2.
						if( enemyTriangle.AItarget == 2 ) {

							// Keeps enemy away from node

							if( Vector2.Distance( node2.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = node2.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( node2.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - node2.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Add progress to node

           					if( Vector2.Distance( node2.position, enemyTriangle.position ) < 100 ) {
								if( node2.progress < 100 ) {
									node2.progress += .1f;
									if( enemyTriangle.target == 1 )
										player1.nodesBuilt++;
									if( enemyTriangle.target == 2 )
										player2.nodesBuilt++;
									if( enemyTriangle.target == 3 )
										player3.nodesBuilt++;
									if( enemyTriangle.target == 4 )
										player4.nodesBuilt++;
								}
							}
						}
						
						// Same orbit-and-build steps as node 1, applied to node 3.
						if( enemyTriangle.AItarget == 3 ) {

							// Keeps enemy away from node

							if( Vector2.Distance( node3.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = node3.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( node3.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - node3.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Add progress to node

           					if( Vector2.Distance( node3.position, enemyTriangle.position ) < 100 ) {
								if( node3.progress < 100 ) {
									node3.progress += .1f;
									if( enemyTriangle.target == 1 )
										player1.nodesBuilt++;
									if( enemyTriangle.target == 2 )
										player2.nodesBuilt++;
									if( enemyTriangle.target == 3 )
										player3.nodesBuilt++;
									if( enemyTriangle.target == 4 )
										player4.nodesBuilt++;

								}
							}
						}
						
						// Same orbit-and-build steps as node 1, applied to node 4.
						if( enemyTriangle.AItarget == 4 ) {

							// Keeps enemy away from node

							if( Vector2.Distance( node4.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = node4.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( node4.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - node4.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Add progress to node

           					if( Vector2.Distance( node4.position, enemyTriangle.position ) < 100 ) {
								if( node4.progress < 100 ) {
									node4.progress += .1f;
									if( enemyTriangle.target == 1 )
										player1.nodesBuilt++;
									if( enemyTriangle.target == 2 )
										player2.nodesBuilt++;
									if( enemyTriangle.target == 3 )
										player3.nodesBuilt++;
									if( enemyTriangle.target == 4 )
										player4.nodesBuilt++;

								}
							}
						}
						
						// Same orbit-and-build steps as node 1, applied to node 5.
						if( enemyTriangle.AItarget == 5 ) {

							// Keeps enemy away from node

							if( Vector2.Distance( node5.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = node5.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;	enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( node5.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - node5.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Add progress to node

           					if( Vector2.Distance( node5.position, enemyTriangle.position ) < 100 ) {
								if( node5.progress < 100 ) {
									node5.progress += .1f;
									if( enemyTriangle.target == 1 )
										player1.nodesBuilt++;
									if( enemyTriangle.target == 2 )
										player2.nodesBuilt++;
									if( enemyTriangle.target == 3 )
										player3.nodesBuilt++;
									if( enemyTriangle.target == 4 )
										player4.nodesBuilt++;
								}
							}
						}

						#endregion
					}

            	#endregion
				#region AI 1
           		
					// Mode 1 follows the player numbered by target and repairs that player's
					// health.
					if( enemyTriangle.AI == 1 ) {

						#region Move forward (faster)

           					enemyTriangle.position.X += (float)System.Math.Cos( enemyTriangle.rotation ) * enemyTriangle.speed;
							enemyTriangle.position.Y += (float)System.Math.Sin( enemyTriangle.rotation ) * enemyTriangle.speed;
							// Speed grows by .0005 on every mode-1 update with no cap, e.g. after
							// 2000 updates it has risen by 1.
							enemyTriangle.speed += .0005f;

            			#endregion

						#region Act on intended target (Player)
							#region Player Target 1

						// Turns toward player 1 when farther than 100 and away when nearer, using
						// the same 4% turn rate as the other modes.
						if( enemyTriangle.target == 1 ) {

							// Keep at 100 distance

							if( Vector2.Distance( player1.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = player1.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( player1.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - player1.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Give repair to target according to a Timer

							if( Vector2.Distance( player1.position, enemyTriangle.position ) < 110 ) {
								if( enemyTriangle.AI == 1 ) {
									if( player1.health < 100 ) {
										// repairTimer counts only updates spent in range with the
										// player below 100 health, so it pauses rather than resets
										// when the player leaves range.
										enemyTriangle.repairTimer++;
										if( enemyTriangle.repairTimer >= enemyTriangle.repairTime ) {
											// On reaching repairTime the timer restarts and health
											// rises by 1, giving one point every repairTime
											// qualifying updates, e.g. repairTime 60 gives 1 point
											// per 60 such updates.
											enemyTriangle.repairTimer = 0;
											player1.health++;

										}
									}
								}
							}
						}
						#endregion
						#region Target 2
           				
						// Same follow-and-repair steps as player 1, applied to player 2.
						if( enemyTriangle.target == 2 ) {

							// Keep at 100 distance

							if( Vector2.Distance( player2.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = player2.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( player2.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - player2.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Give repair to target according to a Timer

							if( Vector2.Distance( player2.position, enemyTriangle.position ) < 110 ) {
								if( enemyTriangle.AI == 1 ) {
									if( player2.health < 100 ) {
										enemyTriangle.repairTimer++;
										if( enemyTriangle.repairTimer >= enemyTriangle.repairTime ) {
											enemyTriangle.repairTimer = 0;
											player2.health++;

										}
									}
								}
							}
						}
						#endregion
						#region Target 3

						// Same follow-and-repair steps as player 1, applied to player 3.
						if( enemyTriangle.target == 3 ) {

							// Keep at 100 distance

							if( Vector2.Distance( player3.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = player3.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( player3.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - player3.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Give repair to target according to a Timer

							if( Vector2.Distance( player3.position, enemyTriangle.position ) < 110 ) {
								if( enemyTriangle.AI == 1 ) {
									if( player3.health < 100 ) {
										enemyTriangle.repairTimer++;
										if( enemyTriangle.repairTimer >= enemyTriangle.repairTime ) {
											enemyTriangle.repairTimer = 0;
											player3.health++;

										}

									}
								}
							}
						}
						#endregion
						#region Target 4

						// Same follow-and-repair steps as player 1, applied to player 4.
						if( enemyTriangle.target == 4 ) {

							// Keep at 100 distance

							if( Vector2.Distance( player4.position, enemyTriangle.position ) > 100 ) {
							Vector2 direction = player4.position - enemyTriangle.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}
							else if( Vector2.Distance( player4.position, enemyTriangle.position ) < 100 ) {
							Vector2 direction = enemyTriangle.position - player4.position;
							float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
							float difference = MathHelper.WrapAngle( targetAngle - enemyTriangle.rotation ) * .04f;
							enemyTriangle.rotation += difference;

							}

							// Give repair to target according to a Timer

							if( Vector2.Distance( player4.position, enemyTriangle.position ) < 110 ) {
								if( enemyTriangle.AI == 1 ) {
									if( player4.health < 100 ) {
										enemyTriangle.repairTimer++;
										if( enemyTriangle.repairTimer >= enemyTriangle.repairTime ) {
											enemyTriangle.repairTimer = 0;
											player4.health++;

										}
									}
								}
							}
						}
						#endregion
						#endregion
					}
				}

            	#endregion
				#region AfterEffect

           		// All trail spawns key off player1's afterEffectTimer, so every triangle leaves a
           		// copy of its pose on the same update; type 4 marks the trail as a triangle's.
           		if( player1.afterEffectTimer == player1.afterEffectThreshold ) {
						afterEffect = new AfterEffect( );
						afterEffect.position = enemyTriangle.position;
						afterEffect.rotation = enemyTriangle.rotation;
						afterEffect.scale = enemyTriangle.scale;
						afterEffect.type = 4;
						myAfterEffectList.Add( afterEffect );

					}

            	#endregion
				#region Spark
				
				if( enemyTriangle.health <= 0 ) {
					// Starting at 1 with < produces sparkDensity - 1 sparks, e.g. a density of 20
					// gives 19.
					for( int i = 1; i < player1.sparkDensity; i++ ) {
						spark = new Spark( );
						spark.position = enemyTriangle.position;
						// Next's upper bound is exclusive, so scale runs from 1/50 = 0.02 to 9/50
						// = 0.18.
						spark.scale = randomizer.Next( 1, 10 ) / 50.0f;
						spark.type = randomizer.Next( 4, 7 );
						// Next(255, 256) can only return 255, so every spark starts fully opaque.
						spark.color.A = (byte)randomizer.Next( 255, 256 );
						// Speed is 25..49 divided by 5, that is 5 to 9.8.
						spark.speed = randomizer.Next( 25, 50 ) / 5.0f;
						// Rotation is 10..999 divided by 100, 0.1 to 9.99 radians, so sparks fly
						// off in scattered directions.
						spark.rotation = randomizer.Next( 10, 1000 ) / 100.0f;
						mySparkList.Add( spark );
					}
					// Queued rather than removed here because myEnemyTriangleList is being
					// enumerated by the enclosing foreach.
					myEnemyTriangleDeleteList.Add( enemyTriangle );
				}

			}	// loop end
           	#endregion
			#region Delete EnemyTriangle

			// Runs after the enumeration ends, so Remove cannot break the loop above.
			foreach( EnemyTriangle enemyTriangle in myEnemyTriangleDeleteList ) {
					myEnemyTriangleList.Remove( enemyTriangle );
				  }

			// Clearing keeps already-removed triangles from being removed again on the next
			// update.
			myEnemyTriangleDeleteList.Clear( );

			#endregion
		}
        /// <summary>
        /// Updates every hexagon: triangle contact, fade-in, player contact, movement, trails,
        /// random firing and steering run in that order, and the death check runs last outside the
        /// fade-in gate.
        /// </summary>
        public void updateEnemyHexagon() {

			foreach( EnemyHexagon enemyHexagon in myEnemyHexagonList ) {
				// Runs before the fade-in check, so even a hexagon that is still fading destroys
				// itself and deals 25 damage to each triangle within 40 units.
				foreach( EnemyTriangle et in myEnemyTriangleList ) { 
					if( Vector2.Distance( et.position, enemyHexagon.position ) < 40 ) {
						et.health -= 25;
						enemyHexagon.health = 0;
					}
				}

            	// Alpha rises by 3 per update, so from 0 it reaches 255 after 85 updates.
            	if( enemyHexagon.color.A < 255 ) // Fade-in
                	enemyHexagon.color.A += 3;
				if( enemyHexagon.color.A >= 255 ) { // right after Fade-in

					#region Player Collision

				// Each player is checked separately, so one hexagon can hit several players in one
				// update; each hit costs 10 health, sets the shared screen curtain to alpha 150
				// and turns that player's health color red.
				if( player1.isAlive ) {
					if( Vector2.Distance( player1.position, enemyHexagon.position ) < 40 ) {
						curtainColor.A = 150;
						player1.healthColor = new Color( 255, 0, 0 );
						player1.health -= 10;
						enemyHexagon.health = 0;
						}
					}

				#endregion
				#region Player Collision2

				if( player2.isAlive ) {
					if( Vector2.Distance( player2.position, enemyHexagon.position ) < 40 ) {
						curtainColor.A = 150;
						player2.healthColor = new Color( 255, 0, 0 );
						player2.health -= 10;
						enemyHexagon.health = 0;
					}
				}
				
					#endregion
				#region Player Collision3

				if( player3.isAlive ) {
					if( Vector2.Distance( player3.position, enemyHexagon.position ) < 40 ) {
						curtainColor.A = 150;
						player3.healthColor = new Color( 255, 0, 0 );
						player3.health -= 10;
						enemyHexagon.health = 0;
					}
				}
				
					#endregion
				#region Player Collision4

				if( player4.isAlive ) {
					if( Vector2.Distance( player4.position, enemyHexagon.position ) < 40 ) {
						curtainColor.A = 150;
						player4.healthColor = new Color( 255, 0, 0 );
						player4.health -= 10;
						enemyHexagon.health = 0;
					}
				}

					#endregion
				#region Movement

				// Static forward movement

					enemyHexagon.position.X += (float)System.Math.Cos( enemyHexagon.rotation ) * enemyHexagon.speed;
					enemyHexagon.position.Y += (float)System.Math.Sin( enemyHexagon.rotation ) * enemyHexagon.speed;

					// Speed grows by .0005 each update after fade-in, with no cap.
					enemyHexagon.speed += .0005f;

				#endregion
				#region AfterEffect

           		// Same trail rule as the triangles, marked type 3.
           		if( player1.afterEffectTimer == player1.afterEffectThreshold ) {
						afterEffect = new AfterEffect( );
						afterEffect.position = enemyHexagon.position;
						afterEffect.rotation = enemyHexagon.rotation;
						afterEffect.scale = enemyHexagon.scale;
						afterEffect.type = 3;
						myAfterEffectList.Add( afterEffect );

					}

				#endregion
				#region Firing

					// Next(1, 250) returns 1 to 249, so a faded-in hexagon fires on average once
					// every 249 updates.
					int randomInt = randomizer.Next( 1, 250 );
					if( randomInt == 1 ) {
						FXenemyGun.Play( );
						enemyBullet = new EnemyBullet( );
						enemyBullet.position = enemyHexagon.position;
						// fireDirection is only set for targets 1 to 4; any other target reuses
						// the direction left from an earlier shot.
						if( enemyHexagon.target == 1 )
							enemyHexagon.fireDirection = player1.position - enemyHexagon.position;
						if( enemyHexagon.target == 2 )
							enemyHexagon.fireDirection = player2.position - enemyHexagon.position;
						if( enemyHexagon.target == 3 )
							enemyHexagon.fireDirection = player3.position - enemyHexagon.position;
						if( enemyHexagon.target == 4 )
							enemyHexagon.fireDirection = player4.position - enemyHexagon.position;
						// The bullet gets only a position and heading here, pointed from the
						// hexagon at the player's current position.
						enemyBullet.rotation = (float)System.Math.Atan2( enemyHexagon.fireDirection.Y, enemyHexagon.fireDirection.X );
						myEnemyBulletList.Add( enemyBullet );
					}

				#endregion
				#region Act on intended target (Player)
					// Turns 1.5% of the wrapped error per update toward the player beyond 200
					// units and away within 200; if the player is dead neither branch runs, so the
					// hexagon keeps its heading.
					if( enemyHexagon.target == 1 ) { // Follow to Player 1

						if( Vector2.Distance( player1.position, enemyHexagon.position ) > 200 && player1.isAlive ) {
						Vector2 direction = player1.position - enemyHexagon.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
						else if( Vector2.Distance( player1.position, enemyHexagon.position ) < 200 && player1.isAlive ) {
						Vector2 direction = enemyHexagon.position - player1.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
					}

					if( enemyHexagon.target == 2 ) { // Follow  to Player 2

						if( Vector2.Distance( player2.position, enemyHexagon.position ) > 200 && player2.isAlive ) {
						Vector2 direction = player2.position - enemyHexagon.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
						else if( Vector2.Distance( player2.position, enemyHexagon.position ) < 200 && player2.isAlive ) {
						Vector2 direction = enemyHexagon.position - player2.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
					}

					if( enemyHexagon.target == 3 ) { // Follow  to Player 3

						if( Vector2.Distance( player3.position, enemyHexagon.position ) > 200 && player3.isAlive ) {
						Vector2 direction = player3.position - enemyHexagon.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
						else if( Vector2.Distance( player3.position, enemyHexagon.position ) < 200 && player3.isAlive ) {
						Vector2 direction = enemyHexagon.position - player3.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
					}

					if( enemyHexagon.target == 4 ) { // Follow  to Player 4

						if( Vector2.Distance( player4.position, enemyHexagon.position ) > 200 && player4.isAlive ) {
						Vector2 direction = player4.position - enemyHexagon.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
						else if( Vector2.Distance( player4.position, enemyHexagon.position ) < 200 && player4.isAlive ) {
						Vector2 direction = enemyHexagon.position - player4.position;
						float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
						float difference = MathHelper.WrapAngle( targetAngle - enemyHexagon.rotation ) * ( 1.5f / 100.0f );
						enemyHexagon.rotation += difference;

						}
					}

				#endregion
				#region Sphere Explosion

           		}
				// Health reaches 0 from triangle contact, player contact or outside damage, and
				// the explosion runs whether or not fade-in has finished.
				if( enemyHexagon.health <= 0 ) {
 					// Every hexagon kill adds 100 to player1's score, whichever player or object
 					// caused it.
 					player1.score += 100;
					myEnemyHexagonDeleteList.Add( enemyHexagon );
					// SoundEffect.Play takes volume, pitch and pan, so this plays at 70% volume
					// with no pitch shift, centered.
					FXexplosion.Play( .7f, 0, 0 );
					// Sets the shake unconditionally, replacing any shake already running.
					screenShake.duration = 20;
					screenShake.strength = 15;
					screenShake.isActive = true;
					for( int i = 1; i < player1.sparkDensity; ++i ) {
						spark = new Spark( );
						spark.position = enemyHexagon.position;
						spark.scale = randomizer.Next( 1, 10 ) / 50.0f;
						// Type is 6 or 7, and speed 50..99 / 5 gives 10 to 19.8, faster than
						// triangle sparks.
						spark.type = randomizer.Next( 6, 8 );
						spark.color.A = (byte)randomizer.Next( 255, 256 );
						spark.speed = randomizer.Next( 50, 100 ) / 5.0f;
						spark.rotation = randomizer.Next( 10, 1000 ) / 100.0f;
						mySparkList.Add( spark );
					}	// loop end
				}

			}	// loop end

				#endregion

			#region Delete EnemyHexagon
			
			// Deferred removal, as for triangles, so the hexagon foreach above is never changed
			// mid-enumeration.
			foreach( EnemyHexagon eh in myEnemyHexagonDeleteList ) {
				myEnemyHexagonList.Remove( eh );
			}

			myEnemyHexagonDeleteList.Clear( );

			#endregion
		}
        /// <summary>
        /// Updates every mini square: spin, movement, trails, hits from player bullets and players,
        /// explosion, then steering around enemy squares.
        /// </summary>
        public void updateMiniSquare() {

           	#region Rotate sprites

			foreach( MiniSquare ms in myMiniSquareList ) {
				// spriteRotation is separate from rotation: it spins only the drawn sprite, while
				// rotation sets the direction of travel.
				ms.spriteRotation += .1f;

				// Forward movement
				ms.position.X += (float)System.Math.Cos( ms.rotation ) * ms.circleSpeed;
            	ms.position.Y += (float)System.Math.Sin( ms.rotation ) * ms.circleSpeed;

			#endregion
				#region AfterEffect
           		// Uses the slow after-effect timer rather than the one used by triangles and
           		// hexagons, so mini squares leave type-5 trails on their own schedule.
           		if( player1.slowAfterEffectTimer == player1.slowAfterEffectThreshold ) {
						afterEffect = new AfterEffect( );
						afterEffect.position = ms.position;
						afterEffect.rotation = ms.rotation;
						afterEffect.scale = ms.scale;
						afterEffect.type = 5;
						myAfterEffectList.Add( afterEffect );

					}

            	#endregion
				#region Collision detection with Player Bullets

				foreach( PlayerBullet pb in myPlayerBulletList ) {
						if( Vector2.Distance( pb.position, ms.position ) < 20 ) {
						// The bullet is only queued on myPlayerBulletDeleteList here, because
						// myPlayerBulletList is being enumerated.
						myPlayerBulletDeleteList.Add( pb );
						ms.health = 0;

						// This small shake starts only when no shake is active, so a stronger
						// shake already running is not replaced by it.
						if( screenShake.isActive == false ) {
							screenShake.duration = 10;
							screenShake.strength = 2;
							screenShake.isActive = true;

						}
					}

				}

				#endregion
				#region Collision detection with Players

				#region Health

				// Touching a player within 20 units costs that player 5 health and destroys the
				// mini square; several players can be hit in one update.
				if( player1.isAlive ) {
					if( Vector2.Distance( player1.position, ms.position ) < 20 ) {
					curtainColor.A = 150;
					player1.healthColor = new Color( 255, 0, 0 );
					player1.health -= 5;
					ms.health = 0;

					}
				}

				#endregion
				#region Collision detection with Player 2

				if( player2.isAlive ) {
					if( Vector2.Distance( player2.position, ms.position ) < 20 ) {
						curtainColor.A = 150;
						player2.healthColor = new Color( 255, 0, 0 );
						player2.health -= 5;
						ms.health = 0;

					}
				}

				#endregion
				#region Collision detection with Player 3

				if( player3.isAlive ) {
					if( Vector2.Distance( player3.position, ms.position ) < 20 ) {
						curtainColor.A = 150;
						player3.healthColor = new Color( 255, 0, 0 );
						player3.health -= 5;
						ms.health = 0;

					}
				}

				#endregion
				#region Collision detection with Player 4

				if( player4.isAlive ) {
					if( Vector2.Distance( player4.position, ms.position ) < 20 ) {
						curtainColor.A = 150;
						player4.healthColor = new Color( 255, 0, 0 );
						player4.health -= 5;
						ms.health = 0;

					}
				}

				#endregion
				#endregion
				#region Explosion

				if( ms.health <= 0 ) {

						// Add score
						player1.score += 5;

					FXexplosion.Play( .7f, 0, 0 );
					// The explosion shake replaces any shake already running, including the small
					// bullet-hit shake set just above in the same update.
					screenShake.duration = 20;
					screenShake.strength = 8;
					screenShake.isActive = true;
					for( int i = 1; i < player1.sparkDensity; ++i ) {
						spark = new Spark( );
						spark.position = ms.position;
						spark.scale = randomizer.Next( 1, 10 ) / 50.0f;
						// Spark types 1 to 3 and speeds 10..49 / 5, that is 2 to 9.8.
						spark.type = randomizer.Next( 1, 4 );
						spark.color.A = (byte)randomizer.Next( 255, 256 );
						spark.speed = randomizer.Next( 10, 50 ) / 5.0f;
						spark.rotation = randomizer.Next( 10, 1000 ) / 100.0f;
						mySparkList.Add( spark );
					}	// loop end

					// The square is queued but not removed yet, so the steering below still runs
					// for it on this update.
					myMiniSquareDeleteList.Add( ms );
				}

				#endregion
				#region Rotate towards EnemySquare
    			
				// Every enemy square adjusts the heading in list order, so with several squares
				// the turns add up and later squares have the last say; with none the heading is
				// unchanged.
				foreach( EnemySquare es in myEnemySquareList ) {
					// Beyond 100 units the mini square turns toward the enemy square and within
					// 100 turns away, keeping it circling near that radius; at exactly 100 neither
					// branch runs.
					if( Vector2.Distance( es.position, ms.position ) > 100 ) {
					Vector2 direction = es.position - ms.position;
					float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
					float difference = MathHelper.WrapAngle( targetAngle - ms.rotation ) * .04f;
					ms.rotation += difference;

					}
					else if( Vector2.Distance( es.position, ms.position ) < 100 ) {
					Vector2 direction = ms.position - es.position;
					float targetAngle = (float)System.Math.Atan2( direction.Y, direction.X );
					float difference = MathHelper.WrapAngle( targetAngle - ms.rotation ) * .04f;
					ms.rotation += difference;

					}
				}

				#endregion
			}

			#region Delete MiniSquare
			
			// Deferred removal, as for the other enemies, so the mini square foreach above is
			// never changed mid-enumeration.
			foreach( MiniSquare ms in myMiniSquareDeleteList ) {
				myMiniSquareList.Remove( ms );
			}

			myMiniSquareDeleteList.Clear( );

			#endregion
		}
        /// <summary>
        /// Spins every blocker and explodes those whose health is 0 or below; this method moves
        /// nothing and never lowers health.
        /// </summary>
        public void updateBlocker() {

			foreach( Blocker b in myBlockerList ) {
				// Rotation falls by .1 per update, turning opposite to the mini squares' sprite
				// spin.
				b.rotation -= .1f;
				#region Explode

				if( b.health <= 0 ) {

						// Add score
						player1.score += 250;

					// Plays at 90% volume, louder than the 70% used for hexagons and mini squares.
					FXexplosion.Play( .9f, 0, 0 );
					screenShake.duration = 20;
					screenShake.strength = 15;
					screenShake.isActive = true;
					for( int i = 1; i < player1.sparkDensity; ++i ) {
						spark = new Spark( );
						spark.position = b.position;
						spark.scale = randomizer.Next( 1, 10 ) / 50.0f;
						// Next(1, 8) draws from all seven spark types used in this file, 1 to 7.
						spark.type = randomizer.Next( 1, 8 );
						spark.color.A = (byte)randomizer.Next( 255, 256 );
						spark.speed = randomizer.Next( 50, 100 ) / 5.0f;
						spark.rotation = randomizer.Next( 10, 1000 ) / 100.0f;
						mySparkList.Add( spark );
					}	// loop end
					myBlockerDeleteList.Add( b );
				}

				#endregion
			}

			#region Delete Blocker
			
			// Deferred removal, as for the other enemies, so the blocker foreach above is never
			// changed mid-enumeration.
			foreach( Blocker b in myBlockerDeleteList ) {
				myBlockerList.Remove( b );
			}

			myBlockerDeleteList.Clear( );

			#endregion
		}

		#endregion
	}
}
