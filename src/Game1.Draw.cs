/*
 * Renders one frame by branching on the GameState string: the logo video, the menu with its
 * player-ready list, gameplay, the statistics table, the closing and trial screens, and level
 * select. World-space content is drawn through camera.Transform. HUD text, health bars and the
 * fade curtain use batches with no transform, so they stay fixed on screen. When bloom is on,
 * every state draws into rTarg first. The post-process pass then shrinks that image through the
 * bloomatic effect into bloomTarg, copies rTarg to the back buffer and adds bloomTarg on top. Draw
 * reads state kept in the partial class's shared fields (object lists, players, nodes, colors,
 * level), and in some states it also writes it: shapes past X 1190 are flagged not alive and level
 * is forced.
 */
#region Using Statements
using System;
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
        /// Called once per frame by the framework. Each GameState block is a separate if, and
        /// nothing in Draw changes GameState, so only the blocks for the current name run (Menu has
        /// two). Any other name leaves just the cleared screen, plus the post-process pass over an
        /// empty rTarg when bloom is on. Every block opens and closes its own SpriteBatch Begin/End
        /// pairs, and a new block has to do the same, because calling Begin twice without End
        /// throws.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Clear our back buffer prior
            GraphicsDevice.Clear(Color.Black);

            // The bloom flag is read here and again in the post-process section. The first check
            // binds rTarg and the last one unbinds it, so both checks must see the same value or
            // rTarg would stay bound into the next frame.
            if (bloom == true)
            {
                GraphicsDevice.SetRenderTarget(rTarg); // Scene will be renderder onto this render target instead of the back buffer.
                // The clear above went to the back buffer, so the render target needs its own
                // clear. Without it, rTarg would start the frame with leftover contents around
                // whatever the state draws.
                GraphicsDevice.Clear(Color.Black);
            }

            ///////////////
            //SPLASH LOGO// 
            ///////////////
            if (GameState == "Logo") 
            { 
            // Default Begin has no camera transform, so the video is placed in screen pixels.
            spriteBatch.Begin(); 
            // The texture is only requested while the player is Playing. In any other media state
            // nothing is drawn, and the screen stays black from the clear.
            if (videoPlayer.State == MediaState.Playing)
                {
                    // The destination rectangle stretches the current video frame to screenWidth
                    // by screenHeight, whatever the video's own size or aspect ratio.
                    spriteBatch.Draw(videoPlayer.GetTexture(), new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                }
                // End sits outside the if, so the Begin above is always matched.
                spriteBatch.End();
            }

            /////////////////
            ///GAME  MENU////
            /////////////////

            if (GameState == "Menu")
            {
                //Configure and Draw Menu Shapes
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, camera.Transform);
                   
                // Background shapes use one pattern in every state that shows them. A black copy
                // at alpha 200, shifted by (10, 10), is drawn first as a drop shadow, then the
                // tinted shape is drawn at its real position on top. Each type is an independent
                // if, so a type outside 1 to 4 is not drawn but still gets the isAlive check. This
                // batch uses camera.Transform, so shape positions are world coordinates here.
                foreach (Shape shape in myShapeList)
                {

                    //if shape is triangle
                    if (shape.type == 1)
                    {
                        // With BlendState.NonPremultiplied, Color(0, 0, 0, 200) acts as black at
                        // 200/255 opacity, so whatever is behind the shadow keeps about 55/255,
                        // roughly 22 percent, of its brightness.
                        spriteBatch.Draw(TEXtriangle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        // shape.origin is the pivot for both rotation and placement, so position
                        // marks that pivot point, not the texture's top-left corner.
                        spriteBatch.Draw(TEXtriangle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                       
                    }

                    //if shape is circle
                    if (shape.type == 2)
                    {
                        spriteBatch.Draw(TEXcircle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXcircle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);

                    }

                    //if shape is square
                    if (shape.type == 3)
                    {
                        spriteBatch.Draw(TEXsquare, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXsquare, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is hexagon
                    if (shape.type == 4)
                    {
                        spriteBatch.Draw(TEXhexagon, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXhexagon, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    // Drawing also changes game state: once a shape's X passes 1190 it is flagged
                    // not alive. The test looks only at X. The flag is set after the draws, so a
                    // shape is still drawn on the frame it crosses.
                    if (shape.position.X > 1190) shape.isAlive = false;
                }

                // The title is drawn in the camera batch like the shapes, so titlePosition is a
                // world coordinate and the title moves with the camera.
                spriteBatch.Draw(TEXtitle, titlePosition, Color.White);
                
                // This prompt and the A-button prompt further down depend on selectPlayers in
                // opposite ways: false shows this one, true shows the one at (700, 450).
                if (selectPlayers == false)
                {
                    // Text shadows work like the shape shadows: black text offset 3 pixels right
                    // and down, then the real text over it.
                    spriteBatch.DrawString(spriteFont1, "PRESS (START) TO BEGIN", new Vector2(303, 503), Color.Black);
                    // startColor also tints the second prompt and the A-button icon, so one change
                    // to it restyles all three.
                    spriteBatch.DrawString(spriteFont1, "PRESS (START) TO BEGIN", new Vector2(300, 500), startColor);
                }

                // Each player row has a complementary pair of tests on playersSelected: greater
                // than k - 1 shows READY, less than k shows PRESS START. Because the value is an
                // integer, every row shows exactly one label. Example: playersSelected = 2 gives
                // players 1 and 2 READY and players 3 and 4 PRESS START.
                if (playersSelected > 0)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 1 - READY", new Vector2(selectPos.X + 3, selectPos.Y + 3), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 1 - READY", selectPos, Color.White);
                }

                if (playersSelected < 1)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 1 - PRESS START", new Vector2(selectPos.X + 3, selectPos.Y + 3), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 1 - PRESS START", selectPos, Color.White);
                }

                if (playersSelected < 2)
                {
                    // Rows are spaced 50 pixels below selectPos: player 2 at +50, player 3 at
                    // +100, player 4 at +150. Each shadow copy adds 3 to both coordinates of its
                    // row.
                    spriteBatch.DrawString(spriteFont1, "PLAYER 2 - PRESS START", new Vector2(selectPos.X + 3, selectPos.Y + 53), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 2 - PRESS START", new Vector2(selectPos.X, selectPos.Y + 50), Color.White);   
                }

                if (playersSelected > 1)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 2 - READY", new Vector2(selectPos.X + 3, selectPos.Y + 53), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 2 - READY", new Vector2(selectPos.X, selectPos.Y + 50), Color.White);
                }

                if (playersSelected < 3)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 3 - PRESS START", new Vector2(selectPos.X + 3, selectPos.Y + 103), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 3 - PRESS START", new Vector2(selectPos.X, selectPos.Y + 100), Color.White);
                }

                if (playersSelected > 2)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 3 - READY", new Vector2(selectPos.X + 3, selectPos.Y + 103), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 3 - READY", new Vector2(selectPos.X, selectPos.Y + 100), Color.White);
                }

                if (playersSelected < 4)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 4 - PRESS START", new Vector2(selectPos.X + 3, selectPos.Y + 153), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 4 - PRESS START", new Vector2(selectPos.X, selectPos.Y + 150), Color.White);
                }

                // By the same tests, a value above 4 still shows four READY rows, and a negative
                // value shows four PRESS START rows.
                if (playersSelected > 3)
                {
                    spriteBatch.DrawString(spriteFont1, "PLAYER 4 - READY", new Vector2(selectPos.X + 3, selectPos.Y + 153), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PLAYER 4 - READY", new Vector2(selectPos.X, selectPos.Y + 150), Color.White);
                }

                if (selectPlayers == true)
                {
                    // The run of spaces leaves a gap in the sentence where TEXaButton is drawn at
                    // (800, 430), 20 pixels above the text's top edge, so the button icon appears
                    // inside the sentence.
                    spriteBatch.DrawString(spriteFont1, "PRESS             TO BEGIN", new Vector2(703, 453), Color.Black);
                    spriteBatch.DrawString(spriteFont1, "PRESS             TO BEGIN", new Vector2(700, 450), startColor);
                    spriteBatch.Draw(TEXaButton, new Vector2 (800, 430), startColor);
                }

                // Guide.IsTrialMode comes from the platform's gamer services. The notice is
                // yellow, has no shadow and sits at a fixed spot 50 pixels under the start prompt.
                if (Guide.IsTrialMode) spriteBatch.DrawString(spriteFont1, "SINGLE PLAYER ONLY IN TRIAL MODE", new Vector2(300, 550), Color.Yellow);

                // Ends the camera-space batch before the curtain, so the curtain can be drawn
                // without the camera transform.
                spriteBatch.End();
            }
            // A second Menu block, run after the first, so the curtain lies over everything in the
            // menu. Its default batch has no transform, so the full-screen rectangle covers the
            // screen whatever the camera does.
            if (GameState == "Menu")
            {
                //Configure and draw curtain
                spriteBatch.Begin();
                // curtainColor tints the stretched curtain texture. The gameplay and level select
                // curtains use the same field.
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), curtainColor);
                spriteBatch.End();
            }

            /////////////////
            ///GAME  PLAY////
            /////////////////
            if (GameState == "Gameplay")
            {
            
                //Configure sprite batch
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, camera.Transform);

                //Draw Walls if single player
                if (players == 1)
                {
                    // With exactly one player, the arena is bounded by four walls 1000 world units
                    // from the origin: horizontal walls at Y -1000 and 1000, vertical walls at X
                    // -1000 and 1000, each starting at -995 along its own axis. With more players
                    // no walls are drawn.
                    spriteBatch.Draw(TEXwallH, new Vector2(-995, -1000), Color.DarkRed);
                    spriteBatch.Draw(TEXwallH, new Vector2(-995, 1000), Color.DarkRed);
                    spriteBatch.Draw(TEXwallV, new Vector2(-1000, -995), Color.DarkRed);
                    spriteBatch.Draw(TEXwallV, new Vector2(1000, -995), Color.DarkRed);
                }

                // The level caption is drawn in world space at (-500, -100), so it scrolls with
                // the camera like the arena. Level 0 reads TUTORIAL, positive levels read LEVEL n,
                // and a negative level draws no caption.
                if (level > 0) spriteBatch.DrawString(spriteFont3, "LEVEL " + level, new Vector2(-500, -100), currentLevelColor);
                if (level == 0) spriteBatch.DrawString(spriteFont3, "TUTORIAL", new Vector2(-500, -100), currentLevelColor);

                 //Configure and Draw After Effects //Configure and Draw After Effects //Configure and Draw After Effects //Configure and Draw After Effects //Configure and Draw After Effects
                foreach (AfterEffect afterEffect in myAfterEffectList)
                {
                        // After effects form one list of mixed kinds, told apart by type. The
                        // else-if chain picks one texture per type, and a type not listed draws
                        // nothing. Several types share a texture: 1 and 4 use the player ship, 10
                        // and 11 the plain laser, 12 and 101 the triangle laser. Each effect is
                        // drawn with its own color, rotation, origin and scale, so any fading or
                        // shrinking comes from the values set on the effect.
                        if (afterEffect.type == 1) 
                        {
                            spriteBatch.Draw(TEXplayer, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 2) 
                        {
                            spriteBatch.Draw(TEXenemyCircle, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 3) 
                        {
                            spriteBatch.Draw(TEXenemyHexagon, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 4) 
                        {
                            spriteBatch.Draw(TEXplayer, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 5) 
                        {
                            spriteBatch.Draw(TEXenemySquare, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 6)
                        {
                            spriteBatch.Draw(TEXradioActive, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        
                        else if (afterEffect.type == 10) 
                        {
                            spriteBatch.Draw(TEXlaser1, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
						
						else if (afterEffect.type == 11) 
                        {
                            spriteBatch.Draw(TEXlaser1, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 12) 
                        {
                            spriteBatch.Draw(TEXtriangleLaser, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 13) 
                        {
                            spriteBatch.Draw(TEXshell, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }

                        else if (afterEffect.type == 50) 
                        {
                            // Types 50 to 56 use the particle colors in the same order as spark
                            // types 1 to 7 (blue, purple, pink, red, orange, yellow, green). A
                            // spark's type plus 49 gives the matching after-effect type, for
                            // example spark 4 (red) and effect 53.
                            spriteBatch.Draw(TEXparticleBlue, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 51) 
                        {
                            spriteBatch.Draw(TEXparticlePurple, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 52) 
                        {
                            spriteBatch.Draw(TEXparticlePink, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 53) 
                        {
                            spriteBatch.Draw(TEXparticleRed, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 54) 
                        {
                            spriteBatch.Draw(TEXparticleOrange, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 55) 
                        {
                            spriteBatch.Draw(TEXparticleYellow, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 56) 
                        {
                            spriteBatch.Draw(TEXparticleGreen, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 100) 
                        {
                            spriteBatch.Draw(TEXhexagonLaser, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 101) 
                        {
                            spriteBatch.Draw(TEXtriangleLaser, afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                        else if (afterEffect.type == 150) 
                        {
                            // Type 150 takes its animation frame from portal1.frame, so these
                            // effects animate in step with portal1 rather than by their own state.
                            spriteBatch.Draw(TEXportal[portal1.frame], afterEffect.position, null, afterEffect.color, afterEffect.rotation, afterEffect.origin, afterEffect.scale, SpriteEffects.None, 0);
                        }
                }

                //Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes///Draw Energy Nodes
                foreach (NodeEnergy nodeEnergy in myNodeEnergyList)
                {
                   // Energy nodes are drawn before the five main nodes, so the nodes cover them
                   // where they overlap.
                   spriteBatch.Draw(TEXnodeEnergy, nodeEnergy.position, null, nodeEnergy.color, nodeEnergy.rotation, nodeEnergy.origin, nodeEnergy.scale, SpriteEffects.None, 0);
                }

                //Draw Nodes
                if (node1.isActive == true) spriteBatch.Draw(TEXnodeA, node1.position, null, Color.Red, node1.rotation, node1.origin, node1.scale, SpriteEffects.None, 0);
                else spriteBatch.Draw(TEXnodeI, node1.position, null, node1.color, node1.rotation, node1.origin, node1.scale, SpriteEffects.None, 0);
                // Each of the five nodes gets up to two draws. An active node uses TEXnodeA in
                // red, an inactive one TEXnodeI in its own color, and a linked node gets an extra
                // white TEXnodeA on top. So an active, linked node is drawn white over red.
                if (node1.isLinked == true) spriteBatch.Draw(TEXnodeA, node1.position, null, Color.White, node1.rotation, node1.origin, node1.scale, SpriteEffects.None, 0);

                if (node2.isActive == true) spriteBatch.Draw(TEXnodeA, node2.position, null, Color.Red, node2.rotation, node2.origin, node2.scale, SpriteEffects.None, 0);
                else spriteBatch.Draw(TEXnodeI, node2.position, null, node2.color, node2.rotation, node2.origin, node2.scale, SpriteEffects.None, 0);
                if (node2.isLinked == true) spriteBatch.Draw(TEXnodeA, node2.position, null, Color.White, node2.rotation, node2.origin, node2.scale, SpriteEffects.None, 0);

                if (node3.isActive == true) spriteBatch.Draw(TEXnodeA, node3.position, null, Color.Red, node3.rotation, node3.origin, node3.scale, SpriteEffects.None, 0);
                else spriteBatch.Draw(TEXnodeI, node3.position, null, node3.color, node3.rotation, node3.origin, node3.scale, SpriteEffects.None, 0);
                if (node3.isLinked == true) spriteBatch.Draw(TEXnodeA, node3.position, null, Color.White, node3.rotation, node3.origin, node3.scale, SpriteEffects.None, 0);

                if (node4.isActive == true) spriteBatch.Draw(TEXnodeA, node4.position, null, Color.Red, node4.rotation, node4.origin, node4.scale, SpriteEffects.None, 0);
                else spriteBatch.Draw(TEXnodeI, node4.position, null, node4.color, node4.rotation, node4.origin, node4.scale, SpriteEffects.None, 0);
                if (node4.isLinked == true) spriteBatch.Draw(TEXnodeA, node4.position, null, Color.White, node4.rotation, node4.origin, node4.scale, SpriteEffects.None, 0);

                if (node5.isActive == true) spriteBatch.Draw(TEXnodeA, node5.position, null, Color.Red, node5.rotation, node5.origin, node5.scale, SpriteEffects.None, 0);
                else spriteBatch.Draw(TEXnodeI, node5.position, null, node5.color, node5.rotation, node5.origin, node5.scale, SpriteEffects.None, 0);
                if (node5.isLinked == true) spriteBatch.Draw(TEXnodeA, node5.position, null, Color.White, node5.rotation, node5.origin, node5.scale, SpriteEffects.None, 0);

                // The wormhole appears only while isActive. Its frame indexes TEXwormhole, so
                // frame has to stay within that collection's bounds or this line throws.
                if (wormhole.isActive == true) spriteBatch.Draw(TEXwormhole[wormhole.frame], wormhole.position, null, wormhole.color, wormhole.rotation, wormhole.origin, wormhole.scale, SpriteEffects.None, 0);
              
                //Draw Blackholes
                foreach (Blackhole blackHole in myBlackHoleList)
                {
                    // Black holes reuse the portal animation frames with their own frame index
                    // each, so they can sit at a different point in the animation than the
                    // portals.
                    spriteBatch.Draw(TEXportal[blackHole.frame], blackHole.position, null, blackHole.color, blackHole.rotation, blackHole.origin, blackHole.scale, SpriteEffects.None, 0);
                }

                //Draw Players
                if (playersSelected > 0 && player1.isAlive == true) spriteBatch.Draw(TEXplayer, player1.position, null, Color.White, player1.moveDirection, player1.origin, player1.scale, SpriteEffects.None, 0);
                // Like player1 on the line above, a ship is drawn only if its player is within
                // playersSelected and isAlive. Ships rotate by moveDirection, not targetRotation.
                // The colors White, OrangeRed, DeepSkyBlue and Pink for players 1 to 4 are reused
                // for target locks, targeting lines and enemy triangles.
                if (playersSelected > 1 && player2.isAlive == true) spriteBatch.Draw(TEXplayer, player2.position, null, Color.OrangeRed, player2.moveDirection, player2.origin, player2.scale, SpriteEffects.None, 0);
                if (playersSelected > 2 && player3.isAlive == true) spriteBatch.Draw(TEXplayer, player3.position, null, Color.DeepSkyBlue, player3.moveDirection, player3.origin, player3.scale, SpriteEffects.None, 0);
                if (playersSelected > 3 && player4.isAlive == true) spriteBatch.Draw(TEXplayer, player4.position, null, Color.Pink, player4.moveDirection, player4.origin, player4.scale, SpriteEffects.None, 0);

                //Draw Portals
                spriteBatch.Draw(TEXportal[portal1.frame], portal1.position, null, portal1.color, portal1.rotation, portal1.origin, portal1.scale, SpriteEffects.None, 0);
                // Both portals are drawn every gameplay frame with no active check, after the
                // players, so they cover a ship that overlaps them.
                spriteBatch.Draw(TEXportal[portal2.frame], portal2.position, null, portal2.color, portal2.rotation, portal2.origin, portal2.scale, SpriteEffects.None, 0);

                //Draw Player Bullets
                foreach (PlayerBullet playerBullet in myPlayerBulletList)
                {
                    // Bullet types are independent ifs. Types 1 and 2 both use TEXlaser1 and
                    // differ only by their own color, rotation and scale. Type 3 uses the triangle
                    // laser and type 4 the shell. Any other type is skipped.
                    if (playerBullet.type == 1) spriteBatch.Draw(TEXlaser1, playerBullet.position, null, playerBullet.color, playerBullet.rotation, playerBullet.origin, playerBullet.scale, SpriteEffects.None, 0);
					if (playerBullet.type == 2) spriteBatch.Draw(TEXlaser1, playerBullet.position, null, playerBullet.color, playerBullet.rotation, playerBullet.origin, playerBullet.scale, SpriteEffects.None, 0);

                    if (playerBullet.type == 3) spriteBatch.Draw(TEXtriangleLaser, playerBullet.position, null, playerBullet.color, playerBullet.rotation, playerBullet.origin, playerBullet.scale, SpriteEffects.None, 0);

                    if (playerBullet.type == 4) spriteBatch.Draw(TEXshell, playerBullet.position, null, playerBullet.color, playerBullet.rotation, playerBullet.origin, playerBullet.scale, SpriteEffects.None, 0);
                
                }

                //Draw EnemyCircles
                foreach (EnemyCircle enemyCircle in myEnemyCircleList)
                {
                    // Enemies are drawn after player bullets, so an enemy covers a bullet that
                    // overlaps it.
                    spriteBatch.Draw(TEXenemyCircle, enemyCircle.position, null, enemyCircle.color, enemyCircle.rotation, enemyCircle.origin, enemyCircle.scale, SpriteEffects.None, 0);
                }

                //Draw Blockers
                foreach (Blocker blocker in myBlockerList)
                {
                    spriteBatch.Draw(TEXblocker, blocker.position, null, blocker.color, blocker.rotation, blocker.origin, blocker.scale, SpriteEffects.None, 0);
                }

                //Draw EnemyTriangles
                foreach (EnemyTriangle enemyTriangle in myEnemyTriangleList)
                {
                    // Enemy triangles are tinted by target with the players' ship colors (1 White,
                    // 2 OrangeRed, 3 DeepSkyBlue, 4 Pink), so the color shows which player each
                    // one is after. A target outside 1 to 4 leaves the triangle undrawn.
                    if (enemyTriangle.target == 1) spriteBatch.Draw(TEXplayer, enemyTriangle.position, null, Color.White, enemyTriangle.rotation, enemyTriangle.origin, enemyTriangle.scale, SpriteEffects.None, 0);
                    if (enemyTriangle.target == 2) spriteBatch.Draw(TEXplayer, enemyTriangle.position, null, Color.OrangeRed, enemyTriangle.rotation, enemyTriangle.origin, enemyTriangle.scale, SpriteEffects.None, 0);
                    if (enemyTriangle.target == 3) spriteBatch.Draw(TEXplayer, enemyTriangle.position, null, Color.DeepSkyBlue, enemyTriangle.rotation, enemyTriangle.origin, enemyTriangle.scale, SpriteEffects.None, 0);
                    if (enemyTriangle.target == 4) spriteBatch.Draw(TEXplayer, enemyTriangle.position, null, Color.Pink, enemyTriangle.rotation, enemyTriangle.origin, enemyTriangle.scale, SpriteEffects.None, 0);
                }

                //Draw EnemySquares
                foreach (EnemySquare enemySquare in myEnemySquareList)
                {
                    spriteBatch.Draw(TEXenemySquare, enemySquare.position, null, enemySquare.color, enemySquare.rotation, enemySquare.origin, enemySquare.scale, SpriteEffects.None, 0);
                }

                //Draw MiniSquares
                foreach (MiniSquare miniSquare in myMiniSquareList)
                {
                    // Mini squares use the enemy square texture at their own scale, and take their
                    // drawn angle from spriteRotation.
                    spriteBatch.Draw(TEXenemySquare, miniSquare.position, null, miniSquare.color, miniSquare.spriteRotation, miniSquare.origin, miniSquare.scale, SpriteEffects.None, 0);
                }


                //Draw EnemyHexagons
                foreach (EnemyHexagon enemyHexagon in myEnemyHexagonList)
                {
                    spriteBatch.Draw(TEXenemyHexagon, enemyHexagon.position, null, enemyHexagon.color, enemyHexagon.rotation, enemyHexagon.origin, enemyHexagon.scale, SpriteEffects.None, 0);
                }

                //Draw EnemyRadioactive
                foreach (EnemyRadioactive enemyRadioactive in myEnemyRadioactiveList)
                {
                    spriteBatch.Draw(TEXradioActive, enemyRadioactive.position, null, enemyRadioactive.color, enemyRadioactive.rotation, enemyRadioactive.origin, enemyRadioactive.scale, SpriteEffects.None, 0);
                }

                //Draw EnemyBullets
                foreach (EnemyBullet enemyBullet in myEnemyBulletList)
                {
                    // Every enemy bullet uses the hexagon laser texture; unlike player bullets,
                    // there is no choice by type.
                    spriteBatch.Draw(TEXhexagonLaser, enemyBullet.position, null, enemyBullet.color, enemyBullet.rotation, enemyBullet.origin, enemyBullet.scale, SpriteEffects.None, 0);
                }
                //Draw Warpins
                foreach (WarpIn warpIn in myWarpInList)
                {
                    // Warp-ins use the red particle texture, tinted and scaled by each warp-in's
                    // own values.
                    spriteBatch.Draw(TEXparticleRed, warpIn.position, null, warpIn.color, warpIn.rotation, warpIn.origin, warpIn.scale, SpriteEffects.None, 0);
                }

                //Draw Sparks
                foreach (Spark spark in mySparkList)
                {
                    // Sparks pick one of seven particle textures by type 1 to 7, and other types
                    // draw nothing. Sparks come after every enemy, so they appear above them.
                    if (spark.type == 1) spriteBatch.Draw(TEXparticleBlue, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 2) spriteBatch.Draw(TEXparticlePurple, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 3) spriteBatch.Draw(TEXparticlePink, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 4) spriteBatch.Draw(TEXparticleRed, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 5) spriteBatch.Draw(TEXparticleOrange, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 6) spriteBatch.Draw(TEXparticleYellow, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                    if (spark.type == 7) spriteBatch.Draw(TEXparticleGreen, spark.position, null, spark.color, spark.rotation, spark.origin, spark.scale, SpriteEffects.None, 0);
                }

                //Draw Target Locks

                if (player1.isAlive == true)
                {
                    // A player's lock ring is drawn on the node whose number matches targetNumber
                    // 1 to 5; any other value draws no ring. These checks test isAlive only, not
                    // playersSelected. Every ring, on any node, takes its origin and base scale
                    // from node1.
                    if (player1.targetNumber == 1) spriteBatch.Draw(TEXtargetLock, node1.position, null, Color.White, 0, node1.origin, node1.scale, SpriteEffects.None, 0);
                    if (player1.targetNumber == 2) spriteBatch.Draw(TEXtargetLock, node2.position, null, Color.White, 0, node1.origin, node1.scale, SpriteEffects.None, 0);
                    if (player1.targetNumber == 3) spriteBatch.Draw(TEXtargetLock, node3.position, null, Color.White, 0, node1.origin, node1.scale, SpriteEffects.None, 0);
                    if (player1.targetNumber == 4) spriteBatch.Draw(TEXtargetLock, node4.position, null, Color.White, 0, node1.origin, node1.scale, SpriteEffects.None, 0);
                    if (player1.targetNumber == 5) spriteBatch.Draw(TEXtargetLock, node5.position, null, Color.White, 0, node1.origin, node1.scale, SpriteEffects.None, 0);
                }

                if (player2.isAlive == true)
                {
                    // Player 2's ring is 0.1 larger than node1's scale, player 3's is 0.1 smaller
                    // and player 4's is 0.2 smaller, so rings nest when several players lock the
                    // same node. Example: node1.scale 1.0 gives rings of 1.0, 1.1, 0.9 and 0.8 for
                    // players 1 to 4.
                    if (player2.targetNumber == 1) spriteBatch.Draw(TEXtargetLock, node1.position, null, Color.OrangeRed, 0, node1.origin, node1.scale + 0.1f, SpriteEffects.None, 0);
                    if (player2.targetNumber == 2) spriteBatch.Draw(TEXtargetLock, node2.position, null, Color.OrangeRed, 0, node1.origin, node1.scale + 0.1f, SpriteEffects.None, 0);
                    if (player2.targetNumber == 3) spriteBatch.Draw(TEXtargetLock, node3.position, null, Color.OrangeRed, 0, node1.origin, node1.scale + 0.1f, SpriteEffects.None, 0);
                    if (player2.targetNumber == 4) spriteBatch.Draw(TEXtargetLock, node4.position, null, Color.OrangeRed, 0, node1.origin, node1.scale + 0.1f, SpriteEffects.None, 0);
                    if (player2.targetNumber == 5) spriteBatch.Draw(TEXtargetLock, node5.position, null, Color.OrangeRed, 0, node1.origin, node1.scale + 0.1f, SpriteEffects.None, 0);
                }

                if (player3.isAlive == true)
                {
                    if (player3.targetNumber == 1) spriteBatch.Draw(TEXtargetLock, node1.position, null, Color.DeepSkyBlue, 0, node1.origin, node1.scale - 0.1f, SpriteEffects.None, 0);
                    if (player3.targetNumber == 2) spriteBatch.Draw(TEXtargetLock, node2.position, null, Color.DeepSkyBlue, 0, node1.origin, node1.scale - 0.1f, SpriteEffects.None, 0);
                    if (player3.targetNumber == 3) spriteBatch.Draw(TEXtargetLock, node3.position, null, Color.DeepSkyBlue, 0, node1.origin, node1.scale - 0.1f, SpriteEffects.None, 0);
                    if (player3.targetNumber == 4) spriteBatch.Draw(TEXtargetLock, node4.position, null, Color.DeepSkyBlue, 0, node1.origin, node1.scale - 0.1f, SpriteEffects.None, 0);
                    if (player3.targetNumber == 5) spriteBatch.Draw(TEXtargetLock, node5.position, null, Color.DeepSkyBlue, 0, node1.origin, node1.scale - 0.1f, SpriteEffects.None, 0);
                }

                if (player4.isAlive == true)
                {
                    if (player4.targetNumber == 1) spriteBatch.Draw(TEXtargetLock, node1.position, null, Color.Pink, 0, node1.origin, node1.scale - 0.2f, SpriteEffects.None, 0);
                    if (player4.targetNumber == 2) spriteBatch.Draw(TEXtargetLock, node2.position, null, Color.Pink, 0, node1.origin, node1.scale - 0.2f, SpriteEffects.None, 0);
                    if (player4.targetNumber == 3) spriteBatch.Draw(TEXtargetLock, node3.position, null, Color.Pink, 0, node1.origin, node1.scale - 0.2f, SpriteEffects.None, 0);
                    if (player4.targetNumber == 4) spriteBatch.Draw(TEXtargetLock, node4.position, null, Color.Pink, 0, node1.origin, node1.scale - 0.2f, SpriteEffects.None, 0);
                    if (player4.targetNumber == 5) spriteBatch.Draw(TEXtargetLock, node5.position, null, Color.Pink, 0, node1.origin, node1.scale - 0.2f, SpriteEffects.None, 0);
                }

                //Draw Targeting Lines to each player
                if (player1.isAlive == true) spriteBatch.Draw(TEXtarget, player1.position, null, Color.White, player1.targetRotation, new Vector2(250, 50), 0.5f, SpriteEffects.None, 0);
                // Like player1's line above, each living player's targeting line is TEXtarget
                // rotated by targetRotation about texture point (250, 50) at half size. That point
                // sits on the ship's position, so the line swings around the ship as the aim
                // changes.
                if (player2.isAlive == true) spriteBatch.Draw(TEXtarget, player2.position, null, Color.OrangeRed, player2.targetRotation, new Vector2(250, 50), 0.5f, SpriteEffects.None, 0);
                if (player3.isAlive == true) spriteBatch.Draw(TEXtarget, player3.position, null, Color.DeepSkyBlue, player3.targetRotation, new Vector2(250, 50), 0.5f, SpriteEffects.None, 0);
                if (player4.isAlive == true) spriteBatch.Draw(TEXtarget, player4.position, null, Color.Pink, player4.targetRotation, new Vector2(250, 50), 0.5f, SpriteEffects.None, 0);

                // Closes the world-space batch. Everything after this in the state is HUD, placed
                // in screen pixels.
                spriteBatch.End();

                //Configure and Draw GUI
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
                // The HUD batch has no transform matrix, so these positions are screen pixels.
                // Only player1.score is shown.
                spriteBatch.DrawString(spriteFont1, "SCORE: " + player1.score, new Vector2(150, 500), Color.White);

                // Health bars are gated by players, not playersSelected. Width is health times 2
                // pixels, so health 100 gives a 200 pixel bar and 0 gives no width. Bars start at
                // Y 550, sit 15 pixels apart and are 10 pixels tall.
                if (players > 0) spriteBatch.Draw(TEXhealthBar, new Rectangle(150, 550, player1.health * 2, 10), Color.Yellow);
                if (players > 1) spriteBatch.Draw(TEXhealthBar, new Rectangle(150, 565, player2.health * 2, 10), Color.OrangeRed);
                if (players > 2) spriteBatch.Draw(TEXhealthBar, new Rectangle(150, 580, player3.health * 2, 10), Color.Green);
                if (players > 3) spriteBatch.Draw(TEXhealthBar, new Rectangle(150, 595, player4.health * 2, 10), Color.Orange);

                //Draw Curtain
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), curtainColor);

                // The pause text is drawn after the curtain, so the curtain never covers it.
                if (gamePaused == true) spriteBatch.DrawString(spriteFont1, "GAME PAUSED - (START) Continue (BACK) End Game", new Vector2(250, 350), Color.White);

                spriteBatch.End();

            }

            /////////////////////
            ///STATISTICS MENU///
            /////////////////////

            if (GameState == "Statistics")
            {
                // Clears whatever target is bound: rTarg when bloom is on, the back buffer
                // otherwise.
                GraphicsDevice.Clear(Color.Black);

                //Configure and Draw Menu Shapes
                spriteBatch.Begin();

                // The same shadowed shape loop as the menu, but this batch has no camera
                // transform, so shapes are placed in screen pixels. It also uses the default blend
                // instead of NonPremultiplied, so Color(0, 0, 0, 200) is read as premultiplied
                // black, which still leaves about 22 percent of the brightness behind it.
                foreach (Shape shape in myShapeList)
                {

                    //if shape is triangle
                    if (shape.type == 1)
                    {
                        spriteBatch.Draw(TEXtriangle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXtriangle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        
                        
                    }

                    //if shape is circle
                    if (shape.type == 2)
                    {
                        spriteBatch.Draw(TEXcircle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXcircle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is square
                    if (shape.type == 3)
                    {
                        spriteBatch.Draw(TEXsquare, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXsquare, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is hexagon
                    if (shape.type == 4)
                    {
                        spriteBatch.Draw(TEXhexagon, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXhexagon, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    // As in the menu, this drawing pass flags a shape not alive once its X passes
                    // 1190.
                    if (shape.position.X > 1190) shape.isAlive = false;
                }

                // The table is laid out by hand. Row labels sit at X 150, every 50 pixels from Y
                // 300. Player columns sit at X 500, 600, 700 and 800, one for each player counted
                // by players.
                spriteBatch.DrawString(spriteFont2, "STATISTICS", new Vector2(150, 150), Color.White);
                spriteBatch.DrawString(spriteFont1, "Player", new Vector2(150, 250), Color.Yellow);
                // Column headers appear only for players counted by players, not playersSelected.
                if (players > 0) spriteBatch.DrawString(spriteFont1, "1", new Vector2(500, 250), Color.Yellow);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "2", new Vector2(600, 250), Color.Yellow);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "3", new Vector2(700, 250), Color.Yellow);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "4", new Vector2(800, 250), Color.Yellow);
                spriteBatch.DrawString(spriteFont1, "Bullets Fired", new Vector2(150, 300), Color.White);
                spriteBatch.DrawString(spriteFont1, "Bullet Hits", new Vector2(150, 350), Color.White);
                spriteBatch.DrawString(spriteFont1, "Scouts Deployed", new Vector2(150, 400), Color.White);
                spriteBatch.DrawString(spriteFont1, "Node Assistance", new Vector2(150, 450), Color.White);
                spriteBatch.DrawString(spriteFont1, "SCORE", new Vector2(150, 500), Color.White);

                // Concatenating with an empty string turns each int stat into text. In each
                // column, the bullets, hits, scouts and node rows read that column's player's
                // bulletsFired, enemiesHit, scoutsDeployed and nodesBuilt.
                if (players > 0) spriteBatch.DrawString(spriteFont1, "" + player1.bulletsFired, new Vector2(500, 300), Color.White);
                if (players > 0) spriteBatch.DrawString(spriteFont1, "" + player1.enemiesHit, new Vector2(500, 350), Color.White);
                if (players > 0) spriteBatch.DrawString(spriteFont1, "" + player1.scoutsDeployed, new Vector2(500, 400), Color.White);
                if (players > 0) spriteBatch.DrawString(spriteFont1, "" + player1.nodesBuilt, new Vector2(500, 450), Color.White);
                if (players > 0) spriteBatch.DrawString(spriteFont1, "" + player1.score, new Vector2(500, 500), Color.White);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "" + player2.bulletsFired, new Vector2(600, 300), Color.White);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "" + player2.enemiesHit, new Vector2(600, 350), Color.White);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "" + player2.scoutsDeployed, new Vector2(600, 400), Color.White);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "" + player2.nodesBuilt, new Vector2(600, 450), Color.White);
                if (players > 1) spriteBatch.DrawString(spriteFont1, "" + player1.score, new Vector2(600, 500), Color.White);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "" + player3.bulletsFired, new Vector2(700, 300), Color.White);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "" + player3.enemiesHit, new Vector2(700, 350), Color.White);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "" + player3.scoutsDeployed, new Vector2(700, 400), Color.White);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "" + player3.nodesBuilt, new Vector2(700, 450), Color.White);
                if (players > 2) spriteBatch.DrawString(spriteFont1, "" + player1.score, new Vector2(700, 500), Color.White);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "" + player4.bulletsFired, new Vector2(800, 300), Color.White);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "" + player4.enemiesHit, new Vector2(800, 350), Color.White);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "" + player4.scoutsDeployed, new Vector2(800, 400), Color.White);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "" + player4.nodesBuilt, new Vector2(800, 450), Color.White);
                if (players > 3) spriteBatch.DrawString(spriteFont1, "" + player1.score, new Vector2(800, 500), Color.White);

                // The A-button icon is always drawn. The word beside it depends only on
                // player1.missionComplete: Continue when true, Replay when false.
                spriteBatch.Draw(TEXaButton, new Vector2(650, 557), Color.White);
                if (player1.missionComplete == true) spriteBatch.DrawString(spriteFont1, "Continue", new Vector2(750, 575), Color.White);
                if (player1.missionComplete == false) spriteBatch.DrawString(spriteFont1, "Replay", new Vector2(750, 575), Color.White);


                spriteBatch.End();
            }

            ///////////////////
            ///GAME FINISHED///
            ///////////////////
            if (GameState == "GameFinished")
            {
                // Level is set to 1 on every frame this screen is drawn, so it is 1 when the state
                // is left unless other code changes it.
                level = 1;
                // Same clear as the statistics screen: it hits rTarg when bloom is on.
                GraphicsDevice.Clear(Color.Black);

                //Configure and Draw Menu Shapes
                spriteBatch.Begin();

                // Same shadowed shapes in screen pixels as the statistics screen, with the same
                // isAlive flag past X 1190.
                foreach (Shape shape in myShapeList)
                {

                    //if shape is triangle
                    if (shape.type == 1)
                    {
                        spriteBatch.Draw(TEXtriangle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXtriangle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);


                    }

                    //if shape is circle
                    if (shape.type == 2)
                    {
                        spriteBatch.Draw(TEXcircle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXcircle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is square
                    if (shape.type == 3)
                    {
                        spriteBatch.Draw(TEXsquare, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXsquare, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is hexagon
                    if (shape.type == 4)
                    {
                        spriteBatch.Draw(TEXhexagon, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXhexagon, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    if (shape.position.X > 1190) shape.isAlive = false;
                }

                // Every line is placed relative to textHeight: the first gap is 100 pixels, then
                // 50 pixels per line. Changing textHeight moves the whole block together, and
                // changing it each frame scrolls the text.
                spriteBatch.DrawString(spriteFont1, "THANK YOU FOR PLAYING SYDALIN", new Vector2(150, textHeight), Color.White);
                spriteBatch.DrawString(spriteFont1, "It is the support of people like you,", new Vector2(150, textHeight+100), Color.White);
                spriteBatch.DrawString(spriteFont1, "that allows us to continue to create", new Vector2(150, textHeight+150), Color.White);
                spriteBatch.DrawString(spriteFont1, "fun, innovative new games.", new Vector2(150, textHeight+200), Color.White);
                spriteBatch.DrawString(spriteFont1, "", new Vector2(150, textHeight+250), Color.White);
                spriteBatch.DrawString(spriteFont1, "Please continue to support us by checking", new Vector2(150, textHeight + 300), Color.White);
                spriteBatch.DrawString(spriteFont1, "out some of our other exciting games.", new Vector2(150, textHeight + 350), Color.White);
                spriteBatch.DrawString(spriteFont1, "", new Vector2(150, textHeight + 400), Color.White);
                spriteBatch.DrawString(spriteFont1, "SYDALIN - Copyright (C) 2010", new Vector2(150, textHeight + 450), Color.White);
                spriteBatch.DrawString(spriteFont1, "Bluefield Works.", new Vector2(150, textHeight + 500), Color.White);

                // Ends the batch opened for the shapes and text of this screen.
                spriteBatch.End();
            }

            ///////////////////
            ///TRIAL FINISHED///
            ///////////////////
            if (GameState == "Trial")
            {
                // The trial screen sets level to 0, the tutorial value, on every frame it is
                // drawn, while the finished screen sets 1.
                level = 0;
                // Same clear as the other text screens.
                GraphicsDevice.Clear(Color.Black);

                //Configure and Draw Menu Shapes
                spriteBatch.Begin();

                // Same shadowed shape loop and X 1190 flag as the finished screen.
                foreach (Shape shape in myShapeList)
                {

                    //if shape is triangle
                    if (shape.type == 1)
                    {
                        spriteBatch.Draw(TEXtriangle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXtriangle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);


                    }

                    //if shape is circle
                    if (shape.type == 2)
                    {
                        spriteBatch.Draw(TEXcircle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXcircle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is square
                    if (shape.type == 3)
                    {
                        spriteBatch.Draw(TEXsquare, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXsquare, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is hexagon
                    if (shape.type == 4)
                    {
                        spriteBatch.Draw(TEXhexagon, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXhexagon, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    if (shape.position.X > 1190) shape.isAlive = false;
                }

                // Uses the same textHeight layout as the finished screen, so one field moves both
                // screens' text.
                spriteBatch.DrawString(spriteFont1, "THANK YOU FOR PLAYING THE SYDALIN", new Vector2(150, textHeight), Color.White);
                spriteBatch.DrawString(spriteFont1, "DEMO.", new Vector2(150, textHeight +50), Color.White);
               
                spriteBatch.DrawString(spriteFont1, "You have completed the SydaLin", new Vector2(150, textHeight + 150), Color.White);
                spriteBatch.DrawString(spriteFont1, "tutorial, now upgrade to the full game", new Vector2(150, textHeight + 200), Color.White);
                spriteBatch.DrawString(spriteFont1, "and unlock the real deal - far more action,", new Vector2(150, textHeight + 250), Color.White);
                spriteBatch.DrawString(spriteFont1, "local multiple player support, as well as ", new Vector2(150, textHeight + 300), Color.White);
                spriteBatch.DrawString(spriteFont1, "a super special new weapon!", new Vector2(150, textHeight + 350), Color.White);
                spriteBatch.DrawString(spriteFont1, "DOIT!", new Vector2(150, textHeight + 450), Color.White);

                spriteBatch.End();

            }

            /////////////////
            //LEVEL SELECT///
            /////////////////
            if (GameState == "LevelSelect")
            {
                // Shapes here use the camera transform and non-premultiplied blend, as in the
                // menu. Unlike the other shape loops, this one does not flag shapes past X 1190.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, camera.Transform);

                foreach (Shape shape in myShapeList)
                {

                    //if shape is triangle
                    if (shape.type == 1)
                    {
                        spriteBatch.Draw(TEXtriangle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXtriangle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);


                    }

                    //if shape is circle
                    if (shape.type == 2)
                    {
                        spriteBatch.Draw(TEXcircle, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXcircle, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is square
                    if (shape.type == 3)
                    {
                        spriteBatch.Draw(TEXsquare, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXsquare, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }

                    //if shape is hexagon
                    if (shape.type == 4)
                    {
                        spriteBatch.Draw(TEXhexagon, new Vector2(shape.position.X + 10, shape.position.Y + 10), null, new Color(0, 0, 0, 200), shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                        spriteBatch.Draw(TEXhexagon, shape.position, null, shape.color, shape.rotation, shape.origin, shape.scale, SpriteEffects.None, 0);
                    }
                }
                // The shape batch ends here so the labels can be drawn in a separate screen-space
                // batch.
                spriteBatch.End();


                spriteBatch.Begin();
                // Each label is first drawn in levelColor. The current level's label is then drawn
                // again at the same spot in levelSelectColor, so the selection is shown by
                // overdraw alone. Example: level 7 redraws Level 7 at (450, 350).
                spriteBatch.DrawString(spriteFont2, "LEVEL SELECT", new Vector2(250, 150), levelColor);

                // Tutorial and levels 1 to 5 form the left column at X 250, and levels 6 to 10 the
                // right column at X 450, with rows 50 pixels apart.
                spriteBatch.DrawString(spriteFont1, "Tutorial", new Vector2(250, 250), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 1", new Vector2(250, 300), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 2", new Vector2(250, 350), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 3", new Vector2(250, 400), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 4", new Vector2(250, 450), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 5", new Vector2(250, 500), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 6", new Vector2(450, 300), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 7", new Vector2(450, 350), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 8", new Vector2(450, 400), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 9", new Vector2(450, 450), levelColor);
                spriteBatch.DrawString(spriteFont1, "Level 10", new Vector2(450, 500), levelColor);

                // A level outside 0 to 10 highlights nothing.
                if (level == 0) spriteBatch.DrawString(spriteFont1, "Tutorial", new Vector2(250, 250), levelSelectColor);
                if (level == 1) spriteBatch.DrawString(spriteFont1, "Level 1", new Vector2(250, 300), levelSelectColor);
                if (level == 2) spriteBatch.DrawString(spriteFont1, "Level 2", new Vector2(250, 350), levelSelectColor);
                if (level == 3) spriteBatch.DrawString(spriteFont1, "Level 3", new Vector2(250, 400), levelSelectColor);
                if (level == 4) spriteBatch.DrawString(spriteFont1, "Level 4", new Vector2(250, 450), levelSelectColor);
                if (level == 5) spriteBatch.DrawString(spriteFont1, "Level 5", new Vector2(250, 500), levelSelectColor);
                if (level == 6) spriteBatch.DrawString(spriteFont1, "Level 6", new Vector2(450, 300), levelSelectColor);
                if (level == 7) spriteBatch.DrawString(spriteFont1, "Level 7", new Vector2(450, 350), levelSelectColor);
                if (level == 8) spriteBatch.DrawString(spriteFont1, "Level 8", new Vector2(450, 400), levelSelectColor);
                if (level == 9) spriteBatch.DrawString(spriteFont1, "Level 9", new Vector2(450, 450), levelSelectColor);
                if (level == 10) spriteBatch.DrawString(spriteFont1, "Level 10", new Vector2(450, 500), levelSelectColor);
          

                //Draw Curtain
                spriteBatch.Draw(TEXcurtain, new Rectangle(0, 0, screenWidth, screenHeight), curtainColor);

                // The curtain above is in the same screen-space batch, after the labels, so it
                // lies over them.
                spriteBatch.End();
            }
            //////////////
            //PostProcess//
            //////////////
            if (bloom)
            {
                // Binding bloomTarg also unbinds rTarg, which has to happen before rTarg can be
                // sampled as a texture below.
                GraphicsDevice.SetRenderTarget(bloomTarg);
                GraphicsDevice.Clear(Color.Black);
                // Parameters are set before the pass is applied, so the values are in place for
                // the draw. Each name must match a parameter of the effect; the collection returns
                // null for an unknown name and this line would then throw. mag is fixed at 0.01
                // and hirange comes from HiRange.
                bloomatic.Parameters["mag"].SetValue(0.01f);
                // alpha is the cosine of alphaFrame scaled by 0.3 and raised by 0.3, so it ranges
                // from 0 to 0.6. alphaFrame 0 gives 0.6, pi/2 gives 0.3 and pi gives 0, so
                // advancing alphaFrame between frames makes the value rise and fall.
                bloomatic.Parameters["alpha"].SetValue((float)((Math.Cos(alphaFrame)*0.3f) + 0.3f));
                bloomatic.Parameters["hirange"].SetValue(HiRange);

                // Immediate mode is what keeps the pass applied next in effect: the batch sets its
                // own states at Begin and sends each Draw at once, so applying the pass after
                // Begin replaces its pixel shader for the draw below. Opaque makes the shrunk
                // image overwrite bloomTarg instead of blending with it.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque); //Configure sprite batch
                 EffectPass pass = bloomatic.CurrentTechnique.Passes[0];//Set effect
                 pass.Apply();
                 // Squeezes the screenWidth by 768 region of the scene into the top-left 256 by
                 // 256 pixels of bloomTarg. With screenWidth 1280, that is a 5 to 1 shrink across
                 // and 3 to 1 down.
                 spriteBatch.Draw(rTarg, new Rectangle(0, 0, 256, 256), new Rectangle(0, 0, screenWidth, 768), Color.White);
                spriteBatch.End();

                //Finish with the back buffer and render output
                GraphicsDevice.SetRenderTarget(null);
                // With the back buffer bound again, bloomTarg is free to be sampled below. The
                // plain scene is copied first with the default blend.
                spriteBatch.Begin();
                // Source and destination rectangles are the same size, so rTarg lands pixel for
                // pixel.
                spriteBatch.Draw(rTarg, new Rectangle(0, 0, screenWidth, 768), new Rectangle(0, 0, screenWidth, 768), Color.White);
                spriteBatch.End();

                //Blend bloomTarg texture to the back buffer (our bloom textured render target doesn't have a depth/stencil buffer, so we add it now.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive); // we are using additive mode, since our bloom is already setup like that
                // With no source rectangle, all of bloomTarg is stretched over the screen, so the
                // 256 by 256 image drawn into it is enlarged and smoothed by the default linear
                // sampling. Additive blending can only brighten the copied scene, never darken it.
                spriteBatch.Draw(bloomTarg, new Rectangle(0, 0, screenWidth, 768), Color.White);
                spriteBatch.End();
            }
            // The base call lets the framework draw any drawable game components after this scene.
            base.Draw(gameTime);
        }
    
    }
}
