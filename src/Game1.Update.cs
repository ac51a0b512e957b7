/*
 * Advances the game by one tick as a state machine keyed on the GameState string: Logo plays the
 * intro video, Menu seats up to four pads, LevelSelect picks a level, Gameplay runs the match,
 * Statistics moves on to the next level, and Trial and GameFinished scroll text back to the Menu.
 * The gamePaused flag drives its own block regardless of GameState. The blocks are plain
 * sequential ifs, so a block that changes GameState lets a later block for the new state run in
 * the same call, while an earlier block waits for the next call. Each block ends by copying its
 * pad readings into lastPadState1 to 4, which the next check compares against to detect fresh
 * presses. All timers count Update calls; gameTime is only passed on to base.Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per tick. The curtain fade below runs first in every state, so any block
        /// that sets curtainColor.A to 255 starts that fade on the next call. The pause block
        /// overrides the fade on each paused call by writing alpha 150 after it.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {   //Fade-in effect
            // curtainColor.A is a byte, so it only steps down by 50 while that cannot go below
            // zero. Trace from 255: 205, 155, 105, 55, then 5, which the next line zeroes, so a
            // fully black curtain clears in five calls.
            if (curtainColor.A >= 50) curtainColor.A -= 50;
            // Catches what the 50-step leaves behind, such as 5 after 55, so the curtain lands
            // exactly on transparent instead of stalling at a small alpha.
            if (curtainColor.A < 50) curtainColor.A = 0;
            // Logo
            if (GameState == "Logo")
            {   
                //Video
                videoPlayer.Play(digitalCandy);
                // videoTimer counts Update calls, not seconds, so the logo lasts videoThreshold
                // ticks whatever the video's own length. Play is issued again on every tick spent
                // in this state.
                videoTimer += 1;
                // When the count is reached the game moves to the title screen. The Menu block
                // comes later in this method, so it runs in this same call with the new state.
                if (videoTimer >= videoThreshold)
                {   
                    GameState = "Menu";
                    // Closing the curtain here makes the title fade in over the next five calls
                    // through the fade at the top.
                    curtainColor.A = 255;
                    // The video is paused here because the Logo block, which kept calling Play,
                    // stops running once the state has changed.
                    videoPlayer.Pause();
                }
            }

            // Menu
            if (GameState == "Menu")
            {
                // These snapshots are tied to physical pad slots One to Four, not to the seats.
                // The B-back checks and the lastPadState copies at the end of this block use them,
                // while the seating loops poll each pad live.
                GamePadState gamepadState1 = GamePad.GetState(PlayerIndex.One);
                GamePadState gamepadState2 = GamePad.GetState(PlayerIndex.Two);
                GamePadState gamepadState3 = GamePad.GetState(PlayerIndex.Three);
                GamePadState gamepadState4 = GamePad.GetState(PlayerIndex.Four);

                //Restrict Player Selection in Trial Mode
                if (Guide.IsTrialMode)
                {
                    // In trial mode at most one seat is kept. Any nonzero count, including one a
                    // later seating step raised on the previous call, is forced back to 1 before
                    // input is read. A count of 0 stays 0, so the title screen still works.
                    if (playersSelected > 0)
                    playersSelected = 1;
                }

                //Controller Delay Timer
                controllerTimer += 1;
                // All Menu input waits until controllerTimer reaches controllerThreshold. Start is
                // read as held, not as a fresh press, so this delay is what stops a held button
                // from seating players on every call. Each accepted press zeroes the timer.
                if (controllerTimer >= controllerThreshold)
                {
                    // Seating is a chain of four steps keyed on playersSelected. They are separate
                    // ifs in rising order, so a step that raises the count lets the next step run
                    // in the same call with the same pads still held.
                    if (playersSelected == 0)
                    {   // Player 1 (One)
                        // Scans every physical pad, and any pad holding Start claims seat one. If
                        // two pads hold Start in the same call, both pass, and ControllingPlayer1
                        // keeps the one that comes later in the loop.
                        for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
                        {   // Player 1 (One)
                            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed)
                            {
                                // Zeroing the timer only delays the next call's input. The steps
                                // below still run now, because the threshold check has already
                                // passed.
                                controllerTimer = 0;
                                // selectPlayers switches the camera and title animation below to
                                // the player-select layout, and makes B mean back rather than
                                // exit.
                                selectPlayers = true;
                                MediaPlayer.Play(SONGintro2);
                                FXpowerDown.Play();
                                // The seat records which physical pad owns player one. Level
                                // Select, Gameplay and Statistics later read that pad through
                                // GamePad.GetState(ControllingPlayer1).
                                ControllingPlayer1 = p;
                                playersSelected = 1;
                            }
                        }
                    }

                    // Runs in the same call right after seat one is taken, so the pad that just
                    // pressed Start is scanned again here. Example: only pad Two holds Start. Seat
                    // one becomes Two, then ControllingPlayer2 also becomes Two, matches seat one,
                    // and the count stays 1.
                    if (playersSelected == 1)
                    {   // Player 2 (Two)
                        for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
                        {
                            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed)
                            {
                                controllerTimer = 0;
                                ControllingPlayer2 = p;
                                // A duplicate leaves ControllingPlayer2 naming the same pad as
                                // seat one, but the count stays 1. Every later check guarded by
                                // playersSelected > 1 ignores that seat until a different pad
                                // presses Start.
                                if (ControllingPlayer2 == ControllingPlayer1)
                                    playersSelected = 1;
                                else
                                    playersSelected = 2;
                            }
                        }
                    }

                    // Seat three follows the same pattern, comparing the new pad against both
                    // earlier seats.
                    if (playersSelected == 2)
                    {   // Player 3 (Three)
                        for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
                        {   // Player 3 (Three)
                            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed)
                            {
                                controllerTimer = 0;
                                ControllingPlayer3 = p;
                                // Each pad holding Start overwrites the result of the one before
                                // it in the loop. With pads One and Three seated, a press by
                                // seated pad One alone restores the count to 2. New pads Two and
                                // Four pressing together both give 3, and ControllingPlayer3 ends
                                // as Four.
                                if (ControllingPlayer3 == ControllingPlayer2 || ControllingPlayer3 == ControllingPlayer1)
                                    playersSelected = 2;
                                else
                                    playersSelected = 3;
                            }
                        }
                    }

                    // Seat four checks against all three earlier seats. A count of 4 is the
                    // largest value this chain produces.
                    if (playersSelected == 3)
                    {   // Player 4 (Four)
                        for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
                        {   // Player 4 (Four)
                            if (GamePad.GetState(p).Buttons.Start == ButtonState.Pressed)
                            {
                                controllerTimer = 0;
                                ControllingPlayer4 = p;
                                // The last pad in loop order that holds Start decides the outcome.
                                // When a new pad and an already seated pad press together, a
                                // seated pad later in the scan sets the count back to 3.
                                if (ControllingPlayer4 == ControllingPlayer3 || ControllingPlayer4 == ControllingPlayer2 || ControllingPlayer4 == ControllingPlayer1)
                                    playersSelected = 3;
                                else
                                    playersSelected = 4;
                            }
                        }
                    }

                    // Back to Title Screen
                    if (gamepadState1.IsButtonDown(Buttons.B) && lastPadState1.IsButtonUp(Buttons.B))
                    {   MediaPlayer.Play(SONGintro1);
                        // B is edge-detected against the previous call's snapshot of the same
                        // physical pad, so holding it acts once. Both counts drop to 0, which
                        // frees every seat, since later checks go by playersSelected.
                        players = 0;
                        playersSelected = 0;
                        FXpowerUp.Play();
                        controllerTimer = 0;
                        // Exit is tested before selectPlayers is cleared. On the player-select
                        // screen one press only returns to the title, and a second press on the
                        // title closes the game. The music and sound calls above still run on the
                        // press that exits.
                        if (!selectPlayers)
                            Exit();

                        if (selectPlayers)
                            selectPlayers = false;
                    }
                    // The four B blocks run one after another, and each sees selectPlayers as the
                    // block before it left it. If two pads press B in the same call on the
                    // player-select screen, the first returns to the title and the second then
                    // reaches Exit.
                    if (gamepadState2.IsButtonDown(Buttons.B) && lastPadState2.IsButtonUp(Buttons.B))
                    {   MediaPlayer.Play(SONGintro1);
                        players = 0;
                        playersSelected = 0;
                        FXpowerUp.Play();
                        controllerTimer = 0;
                        if (!selectPlayers)
                            Exit();

                        if (selectPlayers)
                            selectPlayers = false;
                    }
                    if (gamepadState3.IsButtonDown(Buttons.B) && lastPadState3.IsButtonUp(Buttons.B))
                    {   MediaPlayer.Play(SONGintro1);
                        players = 0;
                        playersSelected = 0;
                        FXpowerUp.Play();
                        controllerTimer = 0;
                        if (!selectPlayers)
                            Exit();

                        if (selectPlayers)
                            selectPlayers = false;
                    }
                    if (gamepadState4.IsButtonDown(Buttons.B) && lastPadState4.IsButtonUp(Buttons.B))
                    {   MediaPlayer.Play(SONGintro1);
                        players = 0;
                        playersSelected = 0;
                        FXpowerUp.Play();
                        controllerTimer = 0;
                        if (!selectPlayers)
                            Exit();

                        if (selectPlayers)
                            selectPlayers = false;
                    }
                    
                    // Begin Level Select
                    if ((GamePad.GetState(ControllingPlayer1).Buttons.A == ButtonState.Pressed && playersSelected > 0)
                         || (GamePad.GetState(ControllingPlayer2).Buttons.A == ButtonState.Pressed && playersSelected > 1)
                         || (GamePad.GetState(ControllingPlayer3).Buttons.A == ButtonState.Pressed && playersSelected > 2)
                         || (GamePad.GetState(ControllingPlayer4).Buttons.A == ButtonState.Pressed && playersSelected > 3))
                    {   
                        // A from any seated pad starts play. The playersSelected > k guards make
                        // an unseated or duplicate ControllingPlayer slot count for nothing, and A
                        // is read as held. initializeLevel runs before either branch below.
                        initializeLevel();
                        curtainColor.A = 255;
                        controllerTimer = 0;
                        if (!Guide.IsTrialMode)
                        {
                            // Both Level Select colours start fully transparent and gain 1 alpha
                            // per call in the LevelSelect block, so they fade in over 255 calls
                            // while the curtain clears in five.
                            levelColor = new Color(255, 255, 255, 0);
                            levelSelectColor = new Color(255, 165, 0, 0);
                            curtainColor.A = 255;
                            // The LevelSelect block comes after this one, so it runs in this same
                            // call. Its edge checks compare against the Menu snapshots of pad
                            // slots One to Four stored at the end of this block.
                            GameState = "LevelSelect";
                            FXpowerUp.Play();
                        }
                        
                        // Trial mode skips Level Select and starts level 0 straight away.
                        if (Guide.IsTrialMode)
                        {   curtainColor.A = 255;
                            level = 0;
                            // This second initializeLevel call runs with level already set to 0.
                            // The first call above ran with whatever value level held before.
                            initializeLevel();
                            // As with LevelSelect, the Gameplay block later in this method picks
                            // up the new state in this same call.
                            GameState = "Gameplay";
                            MediaPlayer.Play(SONGgameplay);
                            FXpowerUp.Play();
                        }
                    }
                }
                
                // Animation for Select Players
                camera.Position = camPos;
                // camera.Position was given camPos before camPos moves below, so the camera shows
                // the previous call's position, one 5-unit step behind.
                if (selectPlayers)
                {
                    // The two opposite checks settle Scale within one 0.01 step of 1.2, because
                    // once it is that close one line undoes the other. Example: at 1.205 the first
                    // line gives 1.195 and the second puts it back to 1.205, so the value stays
                    // put.
                    if (camera.Scale > 1.2) camera.Scale -= 0.01f;
                    if (camera.Scale < 1.2) camera.Scale += 0.01f;
                    // camPos moves 5 units per call toward (-850, -500). From the intro rest point
                    // (-670, -360), X needs 36 calls and Y needs 28, so Y arrives first.
                    if (camPos.X > -850)
                        camPos.X -= 5;
                    if (camPos.Y > -500)
                        camPos.Y -= 5;
                    // Rotation rises by 0.002 per call until it passes 0.1, about 50 calls from 0.
                    if (camera.Rotation < 0.1) camera.Rotation += 0.002f;
                    // The title and select texts slide 12 units per call. The title goes from 150
                    // toward -700 in about 71 calls, and the select text from 1500 toward 700 in
                    // about 67. Each check comes before the move, so either can stop up to one
                    // step past its limit, such as -702.
                    if (titlePosition.X > -700)
                    {
                        titlePosition.X -= 12;
                    }
                    if (selectPos.X > 700)
                    {
                        selectPos.X -= 12;
                    }
                }
                // Animation for Intro Sequence
                if (!selectPlayers)
                {
                    // The intro branch reverses the select branch. Scale moves toward 1, camPos
                    // returns to (-670, -360), the title slides back to 150 and the select text
                    // moves out to 1500, with the same one-step settling.
                    if (camera.Scale < 1) camera.Scale += 0.01f;
                    if (camera.Scale > 1) camera.Scale -= 0.01f;
                    if (camPos.X < -670)
                        camPos.X += 5;
                    if (camPos.Y < -360)
                        camPos.Y += 5;
                    // Rotation unwinds at 0.005 per call, faster than it wound up. From 0.1 it
                    // reaches about 0 in 20 calls and may stop just below zero.
                    if (camera.Rotation > 0) camera.Rotation -= 0.005f;
                    if (titlePosition.X < 150)
                    {
                        titlePosition.X += 12;
                    }
                    if (selectPos.X < 1500)
                    {
                        selectPos.X += 12;
                    }
                }

                // Effects
                createShape();
                // createShape and updateShape run on every call in the Menu, LevelSelect, Trial,
                // Statistics and GameFinished blocks, so the shapes keep being created and updated
                // across those screens.
                updateShape();
                // The startColor channels are bytes. Adding 2 per call climbs to 254 and then
                // wraps to 0 under C#'s default unchecked arithmetic, giving a ramp that repeats
                // every 128 calls.
                startColor.R += 2;
                startColor.G += 2;
                startColor.B += 2;

                // Stored last, so that the next call's B checks, or a later block in this call
                // after a state change, compare against what this call read.
                lastPadState1 = gamepadState1;
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;
            }

            // Level Select
            if (GameState == "LevelSelect")
            {
                // Cleared on every LevelSelect call, so leaving through seats two to four, which
                // do not touch it, returns to the title layout. Player one's B sets it back to
                // true after this point.
                selectPlayers = false;

                // Level Select Colors
                if (levelColor.A < 255) levelColor.A += 1;
                // Alpha climbs by 1 per call up to 255. The Menu branch that enters this state
                // sets both colours to alpha 0 first.
                if (levelSelectColor.A < 255) levelSelectColor.A += 1;
                // Unlike in Menu, these snapshots follow the seats, so gamepadState2 is whichever
                // physical pad holds seat two.
                GamePadState gamepadState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState gamepadState2 = GamePad.GetState(ControllingPlayer2);
                GamePadState gamepadState3 = GamePad.GetState(ControllingPlayer3);
                GamePadState gamepadState4 = GamePad.GetState(ControllingPlayer4);
                // level is folded into 0 to 10 before this call's input is read, so a change made
                // below can stay outside that range until the next call. Example: at 0, D-pad up
                // gives -1, and the next call turns it into 10. At 10, down gives 11, which
                // becomes 0.
                if (level < 0) level = 10;
                if (level > 10) level = 0;

                // Player 1
                if (players > 0)
                {   if (gamepadState1.IsButtonDown(Buttons.DPadUp) && lastPadState1.IsButtonUp(Buttons.DPadUp))
                    { level--; FXswitch.Play(); }
                    // Each seat's block is entered according to players, not playersSelected.
                    // Every such seat moves the same shared level, so two pads pressing in the
                    // same call move it twice.
                    if (gamepadState1.IsButtonDown(Buttons.DPadDown) && lastPadState1.IsButtonUp(Buttons.DPadDown))
                    { level++; FXswitch.Play(); }
                    // The stick counts only on the call it crosses the 0.5 mark compared with the
                    // previous snapshot, so holding it moves one level. Pushing down (negative Y)
                    // advances the level, like D-pad down.
                    if (gamepadState1.ThumbSticks.Left.Y < -0.5f && lastPadState1.ThumbSticks.Left.Y > -0.5f)
                    { level++; FXswitch.Play(); }
                    if (gamepadState1.ThumbSticks.Left.Y > 0.5f && lastPadState1.ThumbSticks.Left.Y < 0.5f)
                    { level--; FXswitch.Play(); }



                    // startTimer holds back only player one's A and B. They act only once it has
                    // counted to startThreshold, and each use zeroes it. Seats two to four are not
                    // held back.
                    startTimer += 1;
                    if (startTimer >= startThreshold)
                    {

                        // B returns to the Menu in the player-select layout and leaves the seat
                        // count as it was. The Menu block sits earlier in this method, so it takes
                        // over on the next call.
                        if (gamepadState1.IsButtonDown(Buttons.B) && lastPadState1.IsButtonUp(Buttons.B))
                        {
                            startTimer = 0;
                            selectPlayers = true;
                            FXpowerDown.Play();
                            curtainColor.A = 255;
                            GameState = "Menu";
                        }

                        // A starts the chosen level. currentLevelColor is made opaque, and
                        // Gameplay lowers its alpha by 1 per call. The Gameplay block later in
                        // this method runs in this same call.
                        if (gamepadState1.IsButtonDown(Buttons.A) && lastPadState1.IsButtonUp(Buttons.A))
                        {
                            currentLevelColor.A = 255;
                            startTimer = 0;
                            MediaPlayer.Play(SONGgameplay);
                            FXpowerUp.Play();
                            // initializeLevel runs before GameState changes, and the curtain is
                            // closed so the level fades in over five calls.
                            initializeLevel();
                            curtainColor.A = 255;
                            GameState = "Gameplay";
                        }

                    }

                }

                // Player 2
                if (players > 1)
                {   if (gamepadState2.IsButtonDown(Buttons.DPadUp) && lastPadState2.IsButtonUp(Buttons.DPadUp))
                    { level--; FXswitch.Play(); }
                    if (gamepadState2.IsButtonDown(Buttons.DPadDown) && lastPadState2.IsButtonUp(Buttons.DPadDown))
                    { level++; FXswitch.Play(); }
                    if (gamepadState2.ThumbSticks.Left.Y < -0.5f && lastPadState2.ThumbSticks.Left.Y > -0.5f)
                    { level++; FXswitch.Play(); }
                    if (gamepadState2.ThumbSticks.Left.Y > 0.5f && lastPadState2.ThumbSticks.Left.Y < 0.5f)
                    { level--; FXswitch.Play(); }

                    // Seats two to four return to the Menu without setting selectPlayers, which
                    // the reset at the top of this block has already cleared. The Menu therefore
                    // opens in the title layout, where a further B exits.
                    if (gamepadState2.IsButtonDown(Buttons.B) && lastPadState2.IsButtonUp(Buttons.B))
                    {   FXpowerDown.Play();
                        curtainColor.A = 255;
                        GameState = "Menu";
                    }
                    // A starts the level as player one's does, but with no startTimer delay and
                    // without resetting currentLevelColor, which keeps whatever alpha it had.
                    if (gamepadState2.IsButtonDown(Buttons.A) && lastPadState2.IsButtonUp(Buttons.A))
                    {   MediaPlayer.Play(SONGgameplay);
                        FXpowerUp.Play();
                        initializeLevel();
                        curtainColor.A = 255;
                        GameState = "Gameplay";
                    }
                }

                // Player 3
                if (players > 2)
                {   if (gamepadState3.IsButtonDown(Buttons.DPadUp) && lastPadState3.IsButtonUp(Buttons.DPadUp))
                    { level--; FXswitch.Play(); }
                    if (gamepadState3.IsButtonDown(Buttons.DPadDown) && lastPadState3.IsButtonUp(Buttons.DPadDown))
                    { level++; FXswitch.Play(); }
                    if (gamepadState3.ThumbSticks.Left.Y < -0.5f && lastPadState3.ThumbSticks.Left.Y > -0.5f)
                    { level++; FXswitch.Play(); }
                    if (gamepadState3.ThumbSticks.Left.Y > 0.5f && lastPadState3.ThumbSticks.Left.Y < 0.5f)
                    { level--; FXswitch.Play(); }
                    // Seat three repeats seat two's handling with its own pad and snapshot.
                    if (gamepadState3.IsButtonDown(Buttons.B) && lastPadState3.IsButtonUp(Buttons.B))
                    {   FXpowerDown.Play();
                        curtainColor.A = 255;
                        GameState = "Menu";
                    }
                    if (gamepadState3.IsButtonDown(Buttons.A) && lastPadState3.IsButtonUp(Buttons.A))
                    {   MediaPlayer.Play(SONGgameplay);
                        FXpowerUp.Play();
                        initializeLevel();
                        curtainColor.A = 255;
                        GameState = "Gameplay";
                    }
                }

                // Player 4
                if (players > 3)
                {   if (gamepadState4.IsButtonDown(Buttons.DPadUp) && lastPadState4.IsButtonUp(Buttons.DPadUp))
                    { level--; FXswitch.Play(); }
                    if (gamepadState4.IsButtonDown(Buttons.DPadDown) && lastPadState4.IsButtonUp(Buttons.DPadDown))
                    { level++; FXswitch.Play(); }
                    if (gamepadState4.ThumbSticks.Left.Y < -0.5f && lastPadState4.ThumbSticks.Left.Y > -0.5f)
                    { level++; FXswitch.Play(); }
                    if (gamepadState4.ThumbSticks.Left.Y > 0.5f && lastPadState4.ThumbSticks.Left.Y < 0.5f)
                    { level--; FXswitch.Play(); }
                    // Seat four repeats the same handling with the fourth seat's pad.
                    if (gamepadState4.IsButtonDown(Buttons.B) && lastPadState4.IsButtonUp(Buttons.B))
                    {   FXpowerDown.Play();
                        curtainColor.A = 255;
                        GameState = "Menu";
                    }
                    if (gamepadState4.IsButtonDown(Buttons.A) && lastPadState4.IsButtonUp(Buttons.A))
                    {   MediaPlayer.Play(SONGgameplay);
                        FXpowerUp.Play();
                        initializeLevel();
                        curtainColor.A = 255;
                        GameState = "Gameplay";
                    }
                }

                // Effects
                createShape();
                // These are the same shape effects and colour ramp as in the Menu, so they keep
                // running when the game moves between these screens.
                updateShape();
                startColor.R += 2;
                startColor.G += 2;
                startColor.B += 2;

                // These snapshots come from the seated pads, while the Menu stores fixed pad slots
                // in the same variables. Right after switching between the two states, an edge
                // check can compare two different pads when a seat is not on its matching slot.
                lastPadState1 = gamepadState1;
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;
            }

            // Pause
            if (gamePaused)
            {
                // This block tests only gamePaused, not GameState, and it comes before Gameplay.
                // It reads fixed pad slots One to Four, so any connected pad can resume or resign,
                // not only seated ones.
                GamePadState gamepadState1 = GamePad.GetState(PlayerIndex.One);
                GamePadState gamepadState2 = GamePad.GetState(PlayerIndex.Two);
                GamePadState gamepadState3 = GamePad.GetState(PlayerIndex.Three);
                GamePadState gamepadState4 = GamePad.GetState(PlayerIndex.Four);

                //Level 0 stop tutorial voice
                if (level == 0)
                {
                    // On the tutorial level, each voice instance that is playing gets paused.
                    // Instances already stopped or finished are left alone, so only an interrupted
                    // line resumes later.
                    if (tutInstance1.State == SoundState.Playing)
                    {
                        tutInstance1.Pause();
                    }

                    if (tutInstance2.State == SoundState.Playing)
                    {
                        tutInstance2.Pause();
                    }

                    if (tutInstance3.State == SoundState.Playing)
                    {
                        tutInstance3.Pause();
                    }

                    if (tutInstance4.State == SoundState.Playing)
                    {
                        tutInstance4.Pause();
                    }
                }

                // Rewritten on every paused call after the fade at the top has lowered it, so the
                // dim black overlay holds at alpha 150 for as long as the game stays paused.
                curtainColor = new Color(0, 0, 0, 150);

                // This is the same controllerTimer that Gameplay zeroes when it pauses, so Start
                // must wait controllerThreshold calls before it can unpause.
                controllerTimer += 1;
                if (controllerTimer >= controllerThreshold)
                {
                    // Start is edge-detected on each of the four slots. && binds tighter than ||,
                    // so each pad's down-now and up-before pair is tested as a unit.
                    if (gamepadState1.IsButtonDown(Buttons.Start) && lastPadState1.IsButtonUp(Buttons.Start) || gamepadState2.IsButtonDown(Buttons.Start) && lastPadState2.IsButtonUp(Buttons.Start)
                        || gamepadState3.IsButtonDown(Buttons.Start) && lastPadState3.IsButtonUp(Buttons.Start) || gamepadState4.IsButtonDown(Buttons.Start) && lastPadState4.IsButtonUp(Buttons.Start))
                    {
                        // Only paused instances resume, matching the pause step above.
                        if (level == 0)
                        {
                            if (tutInstance1.State == SoundState.Paused)
                            {
                                tutInstance1.Resume();
                            }

                            if (tutInstance2.State == SoundState.Paused)
                            {
                                tutInstance2.Resume();
                            }

                            if (tutInstance3.State == SoundState.Paused)
                            {
                                tutInstance3.Resume();
                            }

                            if (tutInstance4.State == SoundState.Paused)
                            {
                                tutInstance4.Resume();
                            }
                        }

                        // Zeroing the timer also blocks the resignation check below for the rest
                        // of this call. gamePaused = false lets the Gameplay block run later in
                        // this same call.
                        controllerTimer = 0;
                        gamePaused = false;
                        FXswitch.Play();
                    }
                }

                // Resignation
                if (controllerTimer >= controllerThreshold)
                {
                    // Back resigns the run. It is checked after Start, so pressing both in one
                    // call resumes play instead, because the Start branch has already zeroed
                    // controllerTimer.
                    if (gamepadState1.IsButtonDown(Buttons.Back) && lastPadState1.IsButtonUp(Buttons.Back) || gamepadState2.IsButtonDown(Buttons.Back) && lastPadState2.IsButtonUp(Buttons.Back)
                        || gamepadState3.IsButtonDown(Buttons.Back) && lastPadState3.IsButtonUp(Buttons.Back) || gamepadState4.IsButtonDown(Buttons.Back) && lastPadState4.IsButtonUp(Buttons.Back))
                    {
                        if (level == 0)
                        {
                            // Only paused instances are stopped. On the tutorial level, any line
                            // that was playing was paused earlier in this block, so this silences
                            // them.
                            if (tutInstance1.State == SoundState.Paused)
                            {
                                tutInstance1.Stop();
                            }

                            if (tutInstance2.State == SoundState.Paused)
                            {
                                tutInstance2.Stop();
                            }

                            if (tutInstance3.State == SoundState.Paused)
                            {
                                tutInstance3.Stop();
                            }

                            if (tutInstance4.State == SoundState.Paused)
                            {
                                tutInstance4.Stop();
                            }
                        }
                        // Resigning goes straight to the title layout with no seats.
                        // selectPlayers, players and playersSelected are cleared, and
                        // controllerTimer is zeroed, so the Menu waits its full delay before
                        // reading Start.
                        MediaPlayer.Play(SONGintro2);
                        controllerTimer = 0;
                        selectPlayers = false;
                        gamePaused = false;
                        // The Gameplay block is skipped for the rest of this call because
                        // GameState no longer matches. The Menu block, being earlier, takes over
                        // on the next call.
                        GameState = "Menu";
                        players = 0;
                        playersSelected = 0;
                    }
                }

                // Stored whether or not the game stays paused, so a held Start or Back does not
                // fire again on the next call.
                lastPadState1 = gamepadState1;
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;

            }

            // Trial
            if (GameState == "Trial")
            {
                // The Trial screen reads the seated pads only to refresh the snapshots below. It
                // takes no input.
                GamePadState gamepadState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState gamepadState2 = GamePad.GetState(ControllingPlayer2);
                GamePadState gamepadState3 = GamePad.GetState(ControllingPlayer3);
                GamePadState gamepadState4 = GamePad.GetState(ControllingPlayer4);

                // textHeight scrolls by 0.4 units per call. From 750 down to -300 is 1050 units,
                // or 2625 calls, after which the screen returns to the title on its own.
                textHeight -= 0.4f;
                if (textHeight <= -300)
                {
                    // Resetting textHeight to 750 prepares the next showing of this screen or of
                    // GameFinished, which shares the same value.
                    textHeight = 750;
                    MediaPlayer.Play(SONGintro1);
                    controllerTimer = 0;
                    gamePaused = false;
                    GameState = "Menu";
                    // Only playersSelected is cleared, so the next Menu call starts seating from
                    // seat one. players and selectPlayers are left as they are.
                    playersSelected = 0;
                }

                // Effects
                createShape();
                // The same background shape effects keep running while the text scrolls.
                updateShape();
                startColor.R += 2;
                startColor.G += 2;
                startColor.B += 2;

                // Refreshed so that the first edge checks in the Menu compare against these
                // readings.
                lastPadState1 = gamepadState1;
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;

            }

            // Gameplay
            if (GameState == "Gameplay" && gamePaused == false)
            {
                // Gameplay runs only while not paused. A pause requested inside this block takes
                // effect on the next call, and the rest of the block still finishes the current
                // one.
                GamePadState gamepadState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState gamepadState2 = GamePad.GetState(ControllingPlayer2);
                GamePadState gamepadState3 = GamePad.GetState(ControllingPlayer3);
                GamePadState gamepadState4 = GamePad.GetState(ControllingPlayer4);

                // currentLevelColor fades by 1 per call, 255 calls from opaque to clear.
                if (currentLevelColor.A > 0)
                    currentLevelColor.A -= 1;

                //Arena Boundaries
                if (players == 1)
                {
                    // A lone ship is held inside a 2000 by 2000 square around the origin. The
                    // clamp runs before this call's movement step, so a ship can end a call up to
                    // one step past the edge until the next call pulls it back.
                    if (player1.position.X < -1000)
                        player1.position.X = -1000;
                    if (player1.position.X > 1000)
                        player1.position.X = 1000;
                    if (player1.position.Y < -1000)
                        player1.position.Y = -1000;
                    if (player1.position.Y > 1000)
                        player1.position.Y = 1000;
                }
                // With more than one player the arena is 2600 wide by 1400 high, and all four
                // ships are clamped, seated or not.
                if (players > 1)
                {
                    if (player1.position.X < -1300)
                        player1.position.X = -1300;
                    if (player1.position.X > 1300)
                        player1.position.X = 1300;
                    if (player1.position.Y < -700)
                        player1.position.Y = -700;
                    if (player1.position.Y > 700)
                        player1.position.Y = 700;
                    if (player2.position.X < -1300)
                        player2.position.X = -1300;
                    if (player2.position.X > 1300)
                        player2.position.X = 1300;
                    if (player2.position.Y < -700)
                        player2.position.Y = -700;
                    if (player2.position.Y > 700)
                        player2.position.Y = 700;
                    if (player3.position.X < -1300)
                        player3.position.X = -1300;
                    if (player3.position.X > 1300)
                        player3.position.X = 1300;
                    if (player3.position.Y < -700)
                        player3.position.Y = -700;
                    if (player3.position.Y > 700)
                        player3.position.Y = 700;
                    if (player4.position.X < -1300)
                        player4.position.X = -1300;
                    if (player4.position.X > 1300)
                        player4.position.X = 1300;
                    if (player4.position.Y < -700)
                        player4.position.Y = -700;
                    if (player4.position.Y > 700)
                        player4.position.Y = 700;
                }

                // Level 0 (tutorial level) only
                // Tutorial Voice begins to play
                if (level == 0 && tutorialStep == 1)
                {   
                    // tutTimer counts calls on the tutorial level before the first voice line. The
                    // check below uses the new value in this same call.
                    tutTimer += 1;
                }

                // tutorialStep advances from 1 to 8 through separate ifs in rising order, so
                // completing a step lets the next one test input in the same call. Only the first
                // seat's pad drives the tutorial.
                if(level == 0 && tutorialStep == 1 && tutTimer > tutThreshold)
                {
                    tutTimer = 0;
                    tutInstance1.Play();
                    tutorialStep = 2;
                }

                // Steps 2, 4 and 5 each wait for their own speech timer to reach its threshold
                // before input counts. These timers are not reset here and keep counting past
                // their thresholds.
                if (level == 0 && tutorialStep == 2)
                {   speechTimer0 += 1;
                    // Left joystick completion
                    if (speechTimer0 >= speechThreshold0)
                    {
                        // Any left-stick axis at 0.8 or beyond in either direction completes the
                        // step. A diagonal with both axes near 0.7 does not.
                        if (gamepadState1.ThumbSticks.Left.X <= -0.8f || gamepadState1.ThumbSticks.Left.X >= 0.8f
                        || gamepadState1.ThumbSticks.Left.Y >= 0.8f || gamepadState1.ThumbSticks.Left.Y <= -0.8f)
                        {   tutorialStep = 3;
                        }
                    }
                }
                // The right-stick step has no speech delay. It completes and starts the second
                // voice line in the same call.
                if (level == 0 && tutorialStep == 3)
                {
                    // Right joystick completion
                    if (gamepadState1.ThumbSticks.Right.X <= -0.8f || gamepadState1.ThumbSticks.Right.X >= 0.8f
                        || gamepadState1.ThumbSticks.Right.Y >= 0.8f || gamepadState1.ThumbSticks.Right.Y <= -0.8f)
                    {   tutorialStep = 4;
                        tutInstance2.Play();
                    }
                }
                if (level == 0 && tutorialStep == 4)
                {   speechTimer1 += 1;
                    // A Button
                    if (speechTimer1 >= speechThreshold1)
                    {
                        // A is read as held, not as a fresh press, so a button already down when
                        // the timer is reached counts at once.
                        if (gamepadState1.IsButtonDown(Buttons.A))
                        {   tutorialStep = 5;
                            tutInstance3.Play();
                        }
                    }
                }
                if (level == 0 && tutorialStep == 5)
                {   speechTimer2 += 1;
                    // Y Button
                    if (speechTimer2 >= speechThreshold2)
                    {
                        // Y here, and X in the next step, are the same presses the target-watch
                        // handlers below react to in this call, so finishing these steps can also
                        // change player one's AI mode.
                        if (gamepadState1.IsButtonDown(Buttons.Y))
                        {   tutorialStep = 6;
                        }
                    }
                }

                // Step 6 has no timer, so an X press right after step 5 finishes advances at once.
                if (level == 0 && tutorialStep == 6 )
                {
                    if (gamepadState1.IsButtonDown(Buttons.X))
                    {   tutorialStep = 7; 
                    }
                }

                // Step 7 starts the last voice line once, sets the music volume to full and moves
                // to 8. No block matches 8, so the tutorial sequence ends there.
                if (level == 0 && tutorialStep == 7)
                {
                    tutInstance4.Play();
                    tutorialStep = 8;
                    MediaPlayer.Volume = 1.0f;
                }

                // Player 1 AI Assignment
                if (player1.AI == 2)
                {
                    // While player one is in AI mode 2, the health colour drifts on every call.
                    // Red falls by 2 while above 1, blue rises by 2 while at most 253, and alpha
                    // falls by 1 while above 1. Starting from the opaque blue set below, only
                    // alpha changes, reaching 1 after 254 calls.
                    if (player1.healthColor.R > 1) player1.healthColor.R -= 2;
                    if (player1.healthColor.B <= 253) player1.healthColor.B += 2;
                    if (player1.healthColor.A > 1) player1.healthColor.A -= 1;
                }
                else
                {
                    // Any other AI value snaps the colour back to opaque blue on every call, so
                    // leaving mode 2 restores it at once.
                    player1.healthColor.R = 0;
                    player1.healthColor.G = 0;
                    player1.healthColor.B = 255;
                    player1.healthColor.A = 255;
                }

                // Particle Trails (Player 1)
                player1.afterEffectTimer += 1;
                // The timer counts up to afterEffectThreshold + 1 and then wraps to 0. With a
                // threshold of 3 it reads 1, 2, 3, 0, so the == threshold test further down fires
                // once every 4 calls. The trails of all four ships are timed by this player-one
                // timer.
                if (player1.afterEffectTimer > player1.afterEffectThreshold) player1.afterEffectTimer = 0;

                // Node Glow Trail
                player1.slowAfterEffectTimer += 1;
                // The slow trail timer follows the same wrap-around pattern. This method only
                // advances it.
                if (player1.slowAfterEffectTimer > player1.slowAfterEffectThreshold) player1.slowAfterEffectTimer = 0;

                // Pause Game
                controllerTimer += 1;
                // The shared controllerTimer spaces out pause toggles. The pause block zeroes it
                // on resume, so Gameplay waits controllerThreshold calls before Start can pause
                // again.
                if (controllerTimer >= controllerThreshold)
                {
                    // Only seated pads can pause: a pad's fresh Start counts only when
                    // playersSelected covers that seat.
                    if ((gamepadState1.IsButtonDown(Buttons.Start) && lastPadState1.IsButtonUp(Buttons.Start) && playersSelected > 0) ||
                         (gamepadState2.IsButtonDown(Buttons.Start) && lastPadState2.IsButtonUp(Buttons.Start) && playersSelected > 1) ||
                         (gamepadState3.IsButtonDown(Buttons.Start) && lastPadState3.IsButtonUp(Buttons.Start) && playersSelected > 2) ||
                         (gamepadState4.IsButtonDown(Buttons.Start) && lastPadState4.IsButtonUp(Buttons.Start) && playersSelected > 3))
                    {
                        // The curtain and gamePaused take effect on the next call, when the pause
                        // block runs. The rest of this Gameplay call still moves ships and
                        // enemies.
                        curtainColor.A = 150;
                        controllerTimer = 0;
                        gamePaused = true;
                        FXswitch.Play();
                    }
                }

                // Camera Configuration
                if (players == 1)
                {
                    // With one player the camera follows player one by taking the negated
                    // position, at fixed scale 0.9 and no rotation. This overwrites whatever the
                    // menu animation left.
                    camera.Position = -player1.position;
                    camera.Scale = 0.9f;
                    camera.Rotation = 0;
                }

                if (players > 1)
                {
                    // With more players the camera holds the fixed cameraStill position at scale
                    // 0.45, half the single-player scale, regardless of where the ships are.
                    camera.Position = cameraStill;
                    camera.Scale = 0.45f;
                    camera.Rotation = 0;
                }

                //---------------------------------------------------------
                // Player 1
                //---------------------------------------------------------

                if (player1.isAlive)
                {
                    // Recall
                    if (gamepadState1.IsButtonDown(Buttons.A) && lastPadState1.IsButtonUp(Buttons.A))
                    {
                        // A recall costs 500 score. The balance is checked before it is spent, so
                        // this path cannot take it below zero. Each success calls createTriangle
                        // with this seat's number and counts one more scout.
                        if (player1.score >= 500)
                        {
                            FXpowerDown.Play();
                            player1.score -= 500;
                            createTriangle(1);
                            player1.scoutsDeployed += 1;
                        }
                    }

                    // Weapon Selection
                    if (gamepadState1.IsButtonDown(Buttons.LeftTrigger) && lastPadState1.IsButtonUp(Buttons.LeftTrigger))
                    {   player1.weaponType--; FXswitch.Play();
                    }
                    // The triggers step weaponType down and up on fresh presses. The wrap below
                    // runs after both, so pressing both triggers in one call leaves the weapon
                    // unchanged.
                    if (gamepadState1.IsButtonDown(Buttons.RightTrigger) && lastPadState1.IsButtonUp(Buttons.RightTrigger))
                    {   player1.weaponType++; FXswitch.Play();
                    }
                    
                    // The full game wraps weapons over 1 to 4, while trial mode wraps player one
                    // over 1 to 3, so weapon 4 is out of reach. Example in trial: at 3, the right
                    // trigger gives 4, which the wrap turns into 1.
                    if (!Guide.IsTrialMode)
                    {
                        if (player1.weaponType < 1) player1.weaponType = 4;
                        if (player1.weaponType > 4) player1.weaponType = 1;
                    }

                    if (Guide.IsTrialMode)
                    {
                        if (player1.weaponType < 1) player1.weaponType = 3;
                        if (player1.weaponType > 3) player1.weaponType = 1;
                    }

                    // fireRate is rewritten from weaponType on every call, giving the number of
                    // calls between shots for the current weapon: 10, 30, 5 and 35 for weapons 1
                    // to 4.
                    if (player1.weaponType == 1)
                    {
                        player1.fireRate = 10;
                    }

                    if (player1.weaponType == 2)
                    {
                        player1.fireRate = 30;
                    }

                    if (player1.weaponType == 3)
                    {
                        player1.fireRate = 5;
                    }

                    if (player1.weaponType == 4)
                    {
                        player1.fireRate = 35;
                    }

                    // Select Active Target // Set Target Watch // Clear Target Watch
                    if (!wormhole.isActive)
                    {

                        // Targets can only be changed while the wormhole is inactive. The shoulder
                        // buttons cycle targetNumber through 1 to 5, wrapping at both ends.
                        if (gamepadState1.IsButtonDown(Buttons.LeftShoulder) && lastPadState1.IsButtonUp(Buttons.LeftShoulder))
                        {
                            player1.targetNumber -= 1;
                            FXswitch.Play();
                        }
                        if (gamepadState1.IsButtonDown(Buttons.RightShoulder) && lastPadState1.IsButtonUp(Buttons.RightShoulder))
                        {
                            player1.targetNumber += 1;
                            FXswitch.Play();
                        }

                        if (player1.targetNumber < 1)
                            player1.targetNumber = 5;
                        if (player1.targetNumber > 5)
                            player1.targetNumber = 1;
                        // Y sets player one's AI to 2 and copies the current targetNumber into
                        // every triangle whose target is 1. Cycling targetNumber afterwards does
                        // not affect those triangles until Y is pressed again.
                        if (gamepadState1.IsButtonDown(Buttons.Y) && lastPadState1.IsButtonUp(Buttons.Y))
                        {
                            SXnode.Play();
                            player1.AI = 2;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 1)
                                {
                                    E.AI = 2;
                                    E.AItarget = player1.targetNumber;
                                }

                            }
                            FXswitch.Play();
                        }
                        // X returns the player and its triangles to AI 1. AItarget keeps its last
                        // value.
                        if (gamepadState1.IsButtonDown(Buttons.X) && lastPadState1.IsButtonUp(Buttons.X))
                        {
                            SXship.Play();
                            FXswitch.Play();
                            player1.AI = 1;
                            
                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 1)
                                {
                                    E.AI = 1;
                                }

                            }
                        }
                    }

                    // Overrule AI during wormhole
                    if (wormhole.isActive)
                    {
                        // While the wormhole is active, every triangle in the list is forced to AI
                        // 3 on every call, whoever owns it. Each living ship's block repeats this
                        // with the same result, and when no ship is alive it is not applied.
                        foreach (EnemyTriangle E in myEnemyTriangleList)
                        {
                           E.AI = 3;   // AI = 3 means wormhole vulnerable  
                        }
                    }


                    // After-effect Particle
                    if (player1.afterEffectTimer == player1.afterEffectThreshold)
                    {
                        // afterEffect is a shared field reused as scratch. Each trail piece is a
                        // new object added to myAfterEffectList, carrying the ship's position and
                        // heading at this moment.
                        afterEffect = new AfterEffect();
                        afterEffect.position = player1.position;
                        afterEffect.rotation = player1.moveDirection;
                        afterEffect.type = 1;
                        myAfterEffectList.Add(afterEffect);
                    }

                    //---------------------------------------------------------

                    // Advance Position along Move Direction
                    player1.position.X += (float)Math.Cos(player1.moveDirection) * player1.playerSpeed;
                    // The ship moves along moveDirection before this call's steering is applied,
                    // so new stick input changes the path from the next call on. Speed is measured
                    // in units per call.
                    player1.position.Y += (float)Math.Sin(player1.moveDirection) * player1.playerSpeed;

                    //Movement
                    
                    // Left Joystick - Determine Input
                    if (gamepadState1.ThumbSticks.Left.X > 0.2f || gamepadState1.ThumbSticks.Left.X < -0.2f ||
                        gamepadState1.ThumbSticks.Left.Y > 0.2f || gamepadState1.ThumbSticks.Left.Y < -0.2f)
                    {
                        // Left Analog Stick - Move
                        float desiredAngle;
                        // desiredAngle holds the stick direction in screen terms, and difference
                        // holds the share of the remaining turn applied this call.
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        // Stick Y is positive for up while screen Y grows downward, so Y is
                        // negated before Atan2. Example: stick straight up, (0, 1), gives
                        // Atan2(-1, 0) = -π/2, which points up on screen. The pad is polled again
                        // here rather than read from gamepadState1.
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer1).ThumbSticks.Left.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer1).ThumbSticks.Left.X);
                        // WrapAngle maps the gap into -π to π so the ship turns the short way, and
                        // the 0.05 factor covers 5 percent of the remaining gap each call.
                        // Example: turning from heading 0 toward -π/2 moves about -0.0785 on the
                        // first call.
                        difference = MathHelper.WrapAngle(desiredAngle - player1.moveDirection) * 0.05f;
                        
                        // The new for of player movement
                        player1.moveDirection = player1.moveDirection + difference;

                        // Ensure speed limit
                        if (player1.playerSpeed < 8) player1.playerSpeed += 0.5f;
                    }
                    else
                    {
                        // Decelerate
                        if(gamepadState1.ThumbSticks.Left.X < 0.2f && gamepadState1.ThumbSticks.Left.X > -0.2f &&
                            gamepadState1.ThumbSticks.Left.Y < 0.2f && gamepadState1.ThumbSticks.Left.Y > -0.2f)
                        {
                            // Acceleration adds 0.5 only while speed is under 8, so top speed can
                            // reach just under 8.5 after a deceleration step, such as 7.925
                            // becoming 8.425. Deceleration removes 0.075 per call, about 107 calls
                            // from 8 to a stop.
                            if (player1.playerSpeed > 0) player1.playerSpeed -= 0.075f;
                            // Any speed under one decrement snaps to 0, so speed does not go
                            // negative: from 0.1 the step gives 0.025, which becomes 0. An axis
                            // exactly at ±0.2 fails both the push test and this test, so speed
                            // holds.
                            if (player1.playerSpeed < 0.075f) player1.playerSpeed = 0f;
                        }
                    }
                    
                    // Right Joystick - Determine Input
                    if (gamepadState1.ThumbSticks.Right.X > 0.2f || gamepadState1.ThumbSticks.Right.X < -0.2f ||
                        gamepadState1.ThumbSticks.Right.Y > 0.2f || gamepadState1.ThumbSticks.Right.Y < -0.2f)
                    {
                        // Right Analog Stick
                        float desiredAngle;
                        // The right stick turns the aim (rotation) separately from the movement
                        // heading, at 10 percent of the remaining gap per call, twice the movement
                        // rate.
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer1).ThumbSticks.Right.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer1).ThumbSticks.Right.X);
                        // The same negated-Y Atan2 and WrapAngle steps as for movement, here
                        // against rotation instead of moveDirection.
                        difference = MathHelper.WrapAngle(desiredAngle - player1.rotation) * 0.1f;
                        
                        player1.rotation = player1.rotation + difference;

                        // Rapid Fire
                        player1.fireTimer += 1;
                        // fireTimer counts whenever the right stick leaves the 0.2 dead zone, but
                        // a shot needs 0.5. Aiming gently therefore builds up the timer, and the
                        // first shot fires on the call the stick passes 0.5. The timer is not
                        // cleared when the stick is released or the weapon changes.
                        if (gamepadState1.ThumbSticks.Right.X > 0.5f || gamepadState1.ThumbSticks.Right.X < -0.5f ||
                            gamepadState1.ThumbSticks.Right.Y > 0.5f || gamepadState1.ThumbSticks.Right.Y < -0.5f)
                        {
                            // Fire Bullet
                            if (player1.fireTimer >= player1.fireRate)
                            {
                                // Each shot zeroes fireTimer, so weapon 3 with rate 5 fires every
                                // 5 calls while the stick is held. bulletsFired counts one per
                                // shot, even for the 50-pellet weapon.
                                player1.fireTimer = 0;
                                player1.bulletsFired += 1;

                                if (player1.weaponType == 1)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 1;
                                    playerBullet.type = 1;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.4f;
                                    playerBullet.rotation = player1.rotation;
                                    playerBullet.position = player1.position;
                                    // randomizer.Next(-3, 3) returns -3 to 2, so soundDirection is
                                    // -0.3 to 0.2. SoundEffect.Play takes volume, pitch and pan in
                                    // that order, so this value changes the pitch of each gun
                                    // shot.
                                    float soundDirection = randomizer.Next(-3, 3) / 10f;
                                    FXgun.Play(0.6f, soundDirection, 0f);
                                    // playerBullet is a shared scratch field. source records the
                                    // seat that fired, and each new bullet is kept in
                                    // myPlayerBulletList.
                                    myPlayerBulletList.Add(playerBullet);

                                }

                                if (player1.weaponType == 2)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 1;
                                    playerBullet.type = 2;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.7f;
                                    playerBullet.color = Color.Red;
                                    playerBullet.rotation = player1.rotation;
                                    playerBullet.position = player1.position;
                                    FXneutron.Play(0.6f, 0, 0);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player1.weaponType == 3)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 1;
                                    playerBullet.type = 3;
                                    playerBullet.origin = new Vector2(50, 20.5f);
                                    playerBullet.scale = 1.0f;
                                    playerBullet.rotation = player1.rotation;
                                    playerBullet.position = player1.position;
                                    FXmachineGun.Play(0.6f, 0f, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player1.weaponType == 4)
                                {     // this weapon has a degree of randomness to it's burst
                                    FXcannon.Play(0.6f, 0, 0);
                                    // Weapon 4 fires 50 pellets per shot. Each gets an angle
                                    // offset of Next(-50, 50) / 100, from -0.50 to 0.49 radians,
                                    // and a speed of Next(1000, 1500) / 50, from 20 to 29.98. The
                                    // other weapons do not set speed.
                                    for (int i = 0; i < 50; i++)
                                    {
                                        playerBullet = new PlayerBullet();
                                        playerBullet.source = 1;
                                        playerBullet.type = 4;
                                        playerBullet.origin = new Vector2(12.5f, 12.5f);
                                        playerBullet.color = Color.Yellow;
                                        playerBullet.scale = 0.5f;
                                        playerBullet.rotation = player1.rotation + randomizer.Next(-50, 50) / 100f;
                                        playerBullet.speed = randomizer.Next(1000, 1500) / 50f;
                                        playerBullet.position = player1.position;
                                        myPlayerBulletList.Add(playerBullet);
                                    }

                                }

                            }
                        }
                    }
                }
                //---------------------------------------------------------
                // Player 2
                //---------------------------------------------------------

                if (player2.isAlive)
                {   // Recall
                    // Seat two's block follows player one's with its own pad, snapshot and ship.
                    // The differences are noted where they occur.
                    if (gamepadState2.IsButtonDown(Buttons.A) && lastPadState2.IsButtonUp(Buttons.A))
                    {
                        // Both the check and the payment use player1.score, so a recall from any
                        // seat draws on player one's score.
                        if (player1.score >= 500)
                        {
                            FXpowerDown.Play();
                            player1.score -= 500;
                            createTriangle(2);
                            player2.scoutsDeployed += 1;
                        }
                    }


                    // Weapon Selection
                    if (gamepadState2.IsButtonDown(Buttons.LeftTrigger) && lastPadState2.IsButtonUp(Buttons.LeftTrigger))
                    {
                        player2.weaponType--; FXswitch.Play();
                    }
                    if (gamepadState2.IsButtonDown(Buttons.RightTrigger) && lastPadState2.IsButtonUp(Buttons.RightTrigger))
                    {
                        player2.weaponType++; FXswitch.Play();
                    }
                    // This wrap has no trial-mode branch, so seats two to four keep the 1 to 4
                    // range in trial mode.
                    if (player2.weaponType < 1) player2.weaponType = 4;
                    if (player2.weaponType > 4) player2.weaponType = 1;

                    if (player2.weaponType == 1)
                    {
                        player2.fireRate = 10;
                    }

                    if (player2.weaponType == 2)
                    {
                        player2.fireRate = 30;
                    }

                    if (player2.weaponType == 3)
                    {
                        player2.fireRate = 5;
                    }

                    if (player2.weaponType == 4)
                    {
                        player2.fireRate = 35;
                    }


                    // Select Active Target // Set Target Watch // Clear Target Watch
                    if (!wormhole.isActive)
                    {

                        if (gamepadState2.IsButtonDown(Buttons.LeftShoulder) && lastPadState2.IsButtonUp(Buttons.LeftShoulder))
                        {
                            player2.targetNumber -= 1;
                            FXswitch.Play();
                        }
                        if (gamepadState2.IsButtonDown(Buttons.RightShoulder) && lastPadState2.IsButtonUp(Buttons.RightShoulder))
                        {
                            player2.targetNumber += 1;
                            FXswitch.Play();
                        }
                        if (player2.targetNumber < 1)
                            player2.targetNumber = 5;
                        if (player2.targetNumber > 5)
                            player2.targetNumber = 1;
                        if (gamepadState2.IsButtonDown(Buttons.Y) && lastPadState2.IsButtonUp(Buttons.Y))
                        {
                            SXnode.Play();
                            player2.AI = 2;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 2)
                                {
                                    E.AI = 2;
                                    E.AItarget = player2.targetNumber;
                                }

                            }
                            FXswitch.Play();
                        }
                        if (gamepadState2.IsButtonDown(Buttons.X) && lastPadState2.IsButtonUp(Buttons.X))
                        {
                            SXship.Play();
                            FXswitch.Play();
                            player2.AI = 1;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 2)
                                {
                                    E.AI = 1;
                                }

                            }
                        }
                    }

                    // Overrule AI during wormhole
                    if (wormhole.isActive)
                    {
                        foreach (EnemyTriangle E in myEnemyTriangleList)
                        {
                            E.AI = 3;   // AI = 3 means wormhole vulnerable  
                        }
                    }


                    // After-effect Trail
                    if (player1.afterEffectTimer == player1.afterEffectThreshold)
                    {
                        // The spawn is timed by player one's afterEffectTimer, so all ships drop
                        // trail pieces on the same calls.
                        afterEffect = new AfterEffect();
                        afterEffect.position = player2.position;
                        afterEffect.rotation = player2.moveDirection;
                        afterEffect.type = 1;
                        // Player one's trail sets no colour. This one sets an RGBA value with
                        // alpha 75.
                        afterEffect.color = new Color(255, 69, 0, 75);  // orange
                        myAfterEffectList.Add(afterEffect);
                    }

                    //---------------------------------------------------------

                    // Advance Position along Move Direction
                    player2.position.X += (float)Math.Cos(player2.moveDirection) * player2.playerSpeed;
                    player2.position.Y += (float)Math.Sin(player2.moveDirection) * player2.playerSpeed;

                    //Movement
                    
                    // Left Joystick - Determine Input
                    if (gamepadState2.ThumbSticks.Left.X > 0.2f || gamepadState2.ThumbSticks.Left.X < -0.2f ||
                        gamepadState2.ThumbSticks.Left.Y > 0.2f || gamepadState2.ThumbSticks.Left.Y < -0.2f)
                    {
                        // Left Analog Stick - Move
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer2).ThumbSticks.Left.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer2).ThumbSticks.Left.X);
                        // Steering uses the same 5 percent easing as seat one, applied to seat
                        // two's heading.
                        difference = MathHelper.WrapAngle(desiredAngle - player2.moveDirection) * 0.05f;
                        
                        // The new for of player movement
                        player2.moveDirection = player2.moveDirection + difference;

                        // Ensure speed limit
                        if (player2.playerSpeed < 8) player2.playerSpeed += 0.5f;
                    }
                    else
                    {
                        // Decelerate
                        if(gamepadState2.ThumbSticks.Left.X < 0.2f && gamepadState2.ThumbSticks.Left.X > -0.2f &&
                            gamepadState2.ThumbSticks.Left.Y < 0.2f && gamepadState2.ThumbSticks.Left.Y > -0.2f)
                        {
                            if (player2.playerSpeed > 0) player2.playerSpeed -= 0.075f;
                            if (player2.playerSpeed < 0.075f) player2.playerSpeed = 0f;
                        }
                    }
                    
                    // Right Joystick - Determine Input
                    if (gamepadState2.ThumbSticks.Right.X > 0.2f || gamepadState2.ThumbSticks.Right.X < -0.2f ||
                        gamepadState2.ThumbSticks.Right.Y > 0.2f || gamepadState2.ThumbSticks.Right.Y < -0.2f)
                    {
                        // Right Analog Stick
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer2).ThumbSticks.Right.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer2).ThumbSticks.Right.X);
                        difference = MathHelper.WrapAngle(desiredAngle - player2.rotation) * 0.1f;
                        
                        player2.rotation = player2.rotation + difference;

                        // Rapid Fire
                        player2.fireTimer += 1;
                        if (gamepadState2.ThumbSticks.Right.X > 0.5f || gamepadState2.ThumbSticks.Right.X < -0.5f ||
                            gamepadState2.ThumbSticks.Right.Y > 0.5f || gamepadState2.ThumbSticks.Right.Y < -0.5f)
                        {
                            // Fire Bullet
                            if (player2.fireTimer >= player2.fireRate)
                            {
                                player2.fireTimer = 0;
                                player2.bulletsFired += 1;

                                if (player2.weaponType == 1)
                                {
                                    // Bullets from this seat carry source 2, with the same weapon
                                    // settings as seat one.
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 2;
                                    playerBullet.type = 1;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.4f;
                                    playerBullet.rotation = player2.rotation;
                                    playerBullet.position = player2.position;
                                    float soundDirection = randomizer.Next(-3, 3) / 10f;
                                    FXgun.Play(0.6f, soundDirection, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player2.weaponType == 2)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 2;
                                    playerBullet.type = 2;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.7f;
                                    playerBullet.color = Color.Red;
                                    playerBullet.rotation = player2.rotation;
                                    playerBullet.position = player2.position;
                                    FXneutron.Play(0.6f, 0, 0);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player2.weaponType == 3)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 2;
                                    playerBullet.type = 3;
                                    playerBullet.origin = new Vector2(50, 20.5f);
                                    playerBullet.scale = 1.0f;
                                    playerBullet.rotation = player2.rotation;
                                    playerBullet.position = player2.position;
                                    FXmachineGun.Play(0.6f, 0f, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player2.weaponType == 4)
                                {     // this weapon has a degree of randomness to it's burst
                                    FXcannon.Play(0.6f, 0, 0);
                                    for (int i = 0; i < 50; i++)
                                    {
                                        playerBullet = new PlayerBullet();
                                        playerBullet.source = 2;
                                        playerBullet.type = 4;
                                        playerBullet.origin = new Vector2(12.5f, 12.5f);
                                        playerBullet.color = Color.Yellow;
                                        playerBullet.scale = 0.5f;
                                        playerBullet.rotation = player2.rotation + randomizer.Next(-50, 50) / 100f;
                                        playerBullet.speed = randomizer.Next(1000, 1500) / 50f;
                                        playerBullet.position = player2.position;
                                        myPlayerBulletList.Add(playerBullet);
                                    }

                                }

                            }
                        }
                    }
                }

                //---------------------------------------------------------
                // Player 3
                //---------------------------------------------------------

                if (player3.isAlive)
                {
                    // Recall
                    if (gamepadState3.IsButtonDown(Buttons.A) && lastPadState3.IsButtonUp(Buttons.A))
                    {
                        // This is the same shared player1.score check as seat two's.
                        if (player1.score >= 500)
                        {
                            FXpowerDown.Play();
                            player1.score -= 500;
                            createTriangle(3);
                            player3.scoutsDeployed += 1;
                        }
                    }


                    // Weapon Selection
                    if (gamepadState3.IsButtonDown(Buttons.LeftTrigger) && lastPadState3.IsButtonUp(Buttons.LeftTrigger))
                    {
                        player3.weaponType--; FXswitch.Play();
                    }
                    if (gamepadState3.IsButtonDown(Buttons.RightTrigger) && lastPadState3.IsButtonUp(Buttons.RightTrigger))
                    {
                        player3.weaponType++; FXswitch.Play();
                    }
                    if (player3.weaponType < 1) player3.weaponType = 4;
                    if (player3.weaponType > 4) player3.weaponType = 1;

                    if (player3.weaponType == 1)
                    {
                        player3.fireRate = 10;
                    }

                    if (player3.weaponType == 2)
                    {
                        player3.fireRate = 30;
                    }

                    if (player3.weaponType == 3)
                    {
                        player3.fireRate = 5;
                    }

                    if (player3.weaponType == 4)
                    {
                        player3.fireRate = 35;
                    }

                    // Select Active Target // Set Target Watch // Clear Target Watch
                    if (!wormhole.isActive)
                    {

                        if (gamepadState3.IsButtonDown(Buttons.LeftShoulder) && lastPadState3.IsButtonUp(Buttons.LeftShoulder))
                        {
                            player3.targetNumber -= 1;
                            FXswitch.Play();
                        }
                        if (gamepadState3.IsButtonDown(Buttons.RightShoulder) && lastPadState3.IsButtonUp(Buttons.RightShoulder))
                        {
                            player3.targetNumber += 1;
                            FXswitch.Play();
                        }
                        if (player3.targetNumber < 1)
                            player3.targetNumber = 5;
                        if (player3.targetNumber > 5)
                            player3.targetNumber = 1;
                        if (gamepadState3.IsButtonDown(Buttons.Y) && lastPadState3.IsButtonUp(Buttons.Y))
                        {
                            SXnode.Play();
                            player3.AI = 2;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 3)
                                {
                                    E.AI = 2;
                                    E.AItarget = player3.targetNumber;
                                }

                            }
                            FXswitch.Play();
                        }
                        if (gamepadState3.IsButtonDown(Buttons.X) && lastPadState3.IsButtonUp(Buttons.X))
                        {
                            SXship.Play();
                            FXswitch.Play();
                            player3.AI = 1;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 3)
                                {
                                    E.AI = 1;
                                }

                            }
                        }
                    }

                    // Overrule AI during wormhole
                    if (wormhole.isActive)
                    {
                        foreach (EnemyTriangle E in myEnemyTriangleList)
                        {
                            E.AI = 3;   // AI = 3 means wormhole vulnerable  
                        }
                    }


                    // After-effect Trail
                    if (player1.afterEffectTimer == player1.afterEffectThreshold)
                    {
                        afterEffect = new AfterEffect();
                        afterEffect.position = player3.position;
                        afterEffect.rotation = player3.moveDirection;
                        afterEffect.type = 1;
                        // Seat three's trail gets its own RGBA tint, also with alpha 75.
                        afterEffect.color = new Color(0, 191, 255, 75);  // blue
                        myAfterEffectList.Add(afterEffect);
                    }

                    //---------------------------------------------------------

                    // Advance Position along Move Direction
                    player3.position.X += (float)Math.Cos(player3.moveDirection) * player3.playerSpeed;
                    player3.position.Y += (float)Math.Sin(player3.moveDirection) * player3.playerSpeed;

                    //Movement
                    // Left Joystick - Determine Input
                    if (gamepadState3.ThumbSticks.Left.X > 0.2f || gamepadState3.ThumbSticks.Left.X < -0.2f ||
                        gamepadState3.ThumbSticks.Left.Y > 0.2f || gamepadState3.ThumbSticks.Left.Y < -0.2f)
                    {
                        // Left Analog Stick - Move
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer3).ThumbSticks.Left.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer3).ThumbSticks.Left.X);
                        difference = MathHelper.WrapAngle(desiredAngle - player3.moveDirection) * 0.05f;
                        
                        // The new for of player movement
                        player3.moveDirection = player3.moveDirection + difference;

                        // Ensure speed limit
                        if (player3.playerSpeed < 8) player3.playerSpeed += 0.5f;
                    }
                    else
                    {
                        // Decelerate
                        if(gamepadState3.ThumbSticks.Left.X < 0.2f && gamepadState3.ThumbSticks.Left.X > -0.2f &&
                            gamepadState3.ThumbSticks.Left.Y < 0.2f && gamepadState3.ThumbSticks.Left.Y > -0.2f)
                        {
                            if (player3.playerSpeed > 0) player3.playerSpeed -= 0.075f;
                            if (player3.playerSpeed < 0.075f) player3.playerSpeed = 0f;
                        }
                    }
                    
                    // Right Joystick - Determine Input
                    if (gamepadState3.ThumbSticks.Right.X > 0.2f || gamepadState3.ThumbSticks.Right.X < -0.2f ||
                        gamepadState3.ThumbSticks.Right.Y > 0.2f || gamepadState3.ThumbSticks.Right.Y < -0.2f)
                    {
                        // Right Analog Stick
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer3).ThumbSticks.Right.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer3).ThumbSticks.Right.X);
                        difference = MathHelper.WrapAngle(desiredAngle - player3.rotation) * 0.1f;
                        
                        player3.rotation = player3.rotation + difference;

                        // Rapid Fire
                        player3.fireTimer += 1;
                        if (gamepadState3.ThumbSticks.Right.X > 0.5f || gamepadState3.ThumbSticks.Right.X < -0.5f ||
                            gamepadState3.ThumbSticks.Right.Y > 0.5f || gamepadState3.ThumbSticks.Right.Y < -0.5f)
                        {
                            // Fire Bullet
                            if (player3.fireTimer >= player3.fireRate)
                            {
                                player3.fireTimer = 0;
                                player3.bulletsFired += 1;

                                if (player3.weaponType == 1)
                                {
                                    playerBullet = new PlayerBullet();
                                    // Bullets from this seat carry source 3.
                                    playerBullet.source = 3;
                                    playerBullet.type = 1;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.4f;
                                    playerBullet.rotation = player3.rotation;
                                    playerBullet.position = player3.position;
                                    float soundDirection = randomizer.Next(-3, 3) / 10f;
                                    FXgun.Play(0.6f, soundDirection, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player3.weaponType == 2)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 3;
                                    playerBullet.type = 2;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.7f;
                                    playerBullet.color = Color.Red;
                                    playerBullet.rotation = player3.rotation;
                                    playerBullet.position = player3.position;
                                    FXneutron.Play(0.6f, 0, 0);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player3.weaponType == 3)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 3;
                                    playerBullet.type = 3;
                                    playerBullet.origin = new Vector2(50, 20.5f);
                                    playerBullet.scale = 1.0f;
                                    playerBullet.rotation = player3.rotation;
                                    playerBullet.position = player3.position;
                                    FXmachineGun.Play(0.6f, 0f, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player3.weaponType == 4)
                                {     // this weapon has a degree of randomness to it's burst
                                    FXcannon.Play(0.6f, 0, 0);
                                    for (int i = 0; i < 50; i++)
                                    {
                                        playerBullet = new PlayerBullet();
                                        playerBullet.source = 3;
                                        playerBullet.type = 4;
                                        playerBullet.origin = new Vector2(12.5f, 12.5f);
                                        playerBullet.color = Color.Yellow;
                                        playerBullet.scale = 0.5f;
                                        playerBullet.rotation = player3.rotation + randomizer.Next(-50, 50) / 100f;
                                        playerBullet.speed = randomizer.Next(1000, 1500) / 50f;
                                        playerBullet.position = player3.position;
                                        myPlayerBulletList.Add(playerBullet);
                                    }

                                }

                            }
                        }
                    }
                }

                //---------------------------------------------------------
                // Player 4
                //---------------------------------------------------------

                if (player4.isAlive)
                {
                    // Recall
                    if (gamepadState4.IsButtonDown(Buttons.A) && lastPadState4.IsButtonUp(Buttons.A))
                    {
                        // Seat four also spends player one's score.
                        if (player1.score >= 500)
                        {
                            FXpowerDown.Play();
                            player1.score -= 500;
                            createTriangle(4);
                            player4.scoutsDeployed += 1;
                        }
                    }


                    // Weapon Selection
                    if (gamepadState4.IsButtonDown(Buttons.LeftTrigger) && lastPadState4.IsButtonUp(Buttons.LeftTrigger))
                    {
                        player4.weaponType--; FXswitch.Play();
                    }
                    if (gamepadState4.IsButtonDown(Buttons.RightTrigger) && lastPadState4.IsButtonUp(Buttons.RightTrigger))
                    {
                        player4.weaponType++; FXswitch.Play();
                    }
                    if (player4.weaponType < 1) player4.weaponType = 4;
                    if (player4.weaponType > 4) player4.weaponType = 1;

                    if (player4.weaponType == 1)
                    {
                        player4.fireRate = 10;
                    }

                    if (player4.weaponType == 2)
                    {
                        player4.fireRate = 30;
                    }

                    if (player4.weaponType == 3)
                    {
                        player4.fireRate = 5;
                    }

                    if (player4.weaponType == 4)
                    {
                        player4.fireRate = 35;
                    }

                    // Select Active Target // Set Target Watch // Clear Target Watch
                    if (!wormhole.isActive)
                    {

                        if (gamepadState4.IsButtonDown(Buttons.LeftShoulder) && lastPadState4.IsButtonUp(Buttons.LeftShoulder))
                        {
                            player4.targetNumber -= 1;
                            FXswitch.Play();
                        }
                        if (gamepadState4.IsButtonDown(Buttons.RightShoulder) && lastPadState4.IsButtonUp(Buttons.RightShoulder))
                        {
                            player4.targetNumber += 1;
                            FXswitch.Play();
                        }
                        if (player4.targetNumber < 1)
                            player4.targetNumber = 5;
                        if (player4.targetNumber > 5)
                            player4.targetNumber = 1;
                        if (gamepadState4.IsButtonDown(Buttons.Y) && lastPadState4.IsButtonUp(Buttons.Y))
                        {
                            SXnode.Play();
                            player4.AI = 2;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 4)
                                {
                                    E.AI = 2;
                                    E.AItarget = player4.targetNumber;
                                }

                            }
                            FXswitch.Play();
                        }
                        if (gamepadState4.IsButtonDown(Buttons.X) && lastPadState4.IsButtonUp(Buttons.X))
                        {
                            SXship.Play();
                            FXswitch.Play();
                            player4.AI = 1;

                            foreach (EnemyTriangle E in myEnemyTriangleList)
                            {
                                if (E.target == 4)
                                {
                                    E.AI = 1;
                                }

                            }
                        }

                    }

                    // Overrule AI during wormhole
                    if (wormhole.isActive)
                    {
                        foreach (EnemyTriangle E in myEnemyTriangleList)
                        {
                            E.AI = 3;   // AI = 3 means wormhole vulnerable  
                        }
                    }


                    // After-effect Trail
                    if (player1.afterEffectTimer == player1.afterEffectThreshold)
                    {
                        afterEffect = new AfterEffect();
                        afterEffect.position = player4.position;
                        afterEffect.rotation = player4.moveDirection;
                        // Seat four's trail uses type 4, where the other seats use type 1.
                        afterEffect.type = 4;
                        afterEffect.color = new Color(255, 192, 203, 75);  // pink
                        myAfterEffectList.Add(afterEffect);
                    }

                    //---------------------------------------------------------

                    // Advance Position along Move Direction
                    player4.position.X += (float)Math.Cos(player4.moveDirection) * player4.playerSpeed;
                    player4.position.Y += (float)Math.Sin(player4.moveDirection) * player4.playerSpeed;

                    //Movement
                    
                    // Left Joystick - Determine Input
                    if (gamepadState4.ThumbSticks.Left.X > 0.2f || gamepadState4.ThumbSticks.Left.X < -0.2f ||
                        gamepadState4.ThumbSticks.Left.Y > 0.2f || gamepadState4.ThumbSticks.Left.Y < -0.2f)
                    {
                        // Left Analog Stick - Move
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer4).ThumbSticks.Left.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer4).ThumbSticks.Left.X);
                        difference = MathHelper.WrapAngle(desiredAngle - player4.moveDirection) * 0.05f;
                        
                        // The new for of player movement
                        player4.moveDirection = player4.moveDirection + difference;

                        // Ensure speed limit
                        if (player4.playerSpeed < 8) player4.playerSpeed += 0.5f;
                    }
                    else
                    {
                        // Decelerate
                        if(gamepadState4.ThumbSticks.Left.X < 0.2f && gamepadState4.ThumbSticks.Left.X > -0.2f &&
                            gamepadState4.ThumbSticks.Left.Y < 0.2f && gamepadState4.ThumbSticks.Left.Y > -0.2f)
                        {
                            if (player4.playerSpeed > 0) player4.playerSpeed -= 0.075f;
                            if (player4.playerSpeed < 0.075f) player4.playerSpeed = 0f;
                        }
                    }
                    
                    // Right Joystick - Determine Input
                    if (gamepadState4.ThumbSticks.Right.X > 0.2f || gamepadState4.ThumbSticks.Right.X < -0.2f ||
                        gamepadState4.ThumbSticks.Right.Y > 0.2f || gamepadState4.ThumbSticks.Right.Y < -0.2f)
                    {
                        // Right Analog Stick
                        float desiredAngle;
                        float difference;

                        // Conversion from (x,y) to polar coordinates (inherint to the gamepad object)
                        float inputAngle;
                        inputAngle = -Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer4).ThumbSticks.Right.Y;

                        desiredAngle = (float)Math.Atan2(inputAngle, Microsoft.Xna.Framework.Input.GamePad.GetState(ControllingPlayer4).ThumbSticks.Right.X);
                        difference = MathHelper.WrapAngle(desiredAngle - player4.rotation) * 0.1f;
                        
                        player4.rotation = player4.rotation + difference;

                        // Rapid Fire
                        player4.fireTimer += 1;
                        if (gamepadState4.ThumbSticks.Right.X > 0.5f || gamepadState4.ThumbSticks.Right.X < -0.5f ||
                            gamepadState4.ThumbSticks.Right.Y > 0.5f || gamepadState4.ThumbSticks.Right.Y < -0.5f)
                        {
                            // Fire Bullet
                            if (player4.fireTimer >= player4.fireRate)
                            {
                                player4.fireTimer = 0;
                                player4.bulletsFired += 1;

                                if (player4.weaponType == 1)
                                {
                                    playerBullet = new PlayerBullet();
                                    // Bullets from this seat carry source 4.
                                    playerBullet.source = 4;
                                    playerBullet.type = 1;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.4f;
                                    playerBullet.rotation = player4.rotation;
                                    playerBullet.position = player4.position;
                                    float soundDirection = randomizer.Next(-3, 3) / 10f;
                                    FXgun.Play(0.6f, soundDirection, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player4.weaponType == 2)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 4;
                                    playerBullet.type = 2;
                                    playerBullet.origin = new Vector2(50, 50);
                                    playerBullet.scale = 0.7f;
                                    playerBullet.color = Color.Red;
                                    playerBullet.rotation = player4.rotation;
                                    playerBullet.position = player4.position;
                                    FXneutron.Play(0.6f, 0, 0);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player4.weaponType == 3)
                                {
                                    playerBullet = new PlayerBullet();
                                    playerBullet.source = 4;
                                    playerBullet.type = 3;
                                    playerBullet.origin = new Vector2(50, 20.5f);
                                    playerBullet.scale = 1.0f;
                                    playerBullet.rotation = player4.rotation;
                                    playerBullet.position = player4.position;
                                    FXmachineGun.Play(0.6f, 0f, 0f);
                                    myPlayerBulletList.Add(playerBullet);
                                }

                                if (player4.weaponType == 4)
                                {     // this weapon has a degree of randomness to it's burst
                                    FXcannon.Play(0.6f, 0, 0);
                                    for (int i = 0; i < 50; i++)
                                    {
                                        playerBullet = new PlayerBullet();
                                        playerBullet.source = 4;
                                        playerBullet.type = 4;
                                        playerBullet.origin = new Vector2(12.5f, 12.5f);
                                        playerBullet.color = Color.Yellow;
                                        playerBullet.scale = 0.5f;
                                        playerBullet.rotation = player4.rotation + randomizer.Next(-50, 50) / 100f;
                                        playerBullet.speed = randomizer.Next(1000, 1500) / 50f;
                                        playerBullet.position = player4.position;
                                        myPlayerBulletList.Add(playerBullet);
                                    }

                                }

                            }
                        }
                    }
                }

                //---------------------------------------------------------

                //Check for end of game scenarios
                if (playersSelected == 1)
                {
                    // The end checks go by playersSelected, the seated count, and end the run once
                    // every seated ship is dead. They run before the kill step below, so a ship
                    // whose health hit zero on this call is marked dead first and the switch to
                    // Statistics happens on the next call.
                    if (player1.isAlive == false)
                    {
                        FXpowerDown.Play();
                        // Gameplay still finishes this call. The Statistics block after it then
                        // runs in the same call with the new state.
                        GameState = "Statistics";
                    }
                }
                // With two seats, both ships must be dead. Ships three and four are not checked.
                if (playersSelected == 2)
                {
                    if (player1.isAlive == false && player2.isAlive == false)
                    {
                        FXpowerDown.Play();
                        GameState = "Statistics";
                    }
                }
                if (playersSelected == 3)
                {
                    if (player1.isAlive == false && player2.isAlive == false && player3.isAlive == false)
                    {
                        FXpowerDown.Play();
                        GameState = "Statistics";
                    }
                }
                if (playersSelected == 4)
                {
                    if (player1.isAlive == false && player2.isAlive == false && player3.isAlive == false && player4.isAlive == false)
                    {
                        FXpowerDown.Play();
                        GameState = "Statistics";
                    }
                }

                // Kill Player
                if (player1.isAlive && player1.health <= 0)
                {
                    // A ship dies only once: isAlive gates this block and is cleared at its end,
                    // so the explosion, shake and sparks fire a single time even while health
                    // stays at or below zero.
                    FXexplosion.Play(0.9f, 0, 0);
                    // screenShake gets duration 15 and strength 12 and is switched on.
                    // updateShake, called later in this block, acts on those values.
                    screenShake.duration = 15;
                    screenShake.strength = 12;
                    screenShake.isActive = true;
                    // The loop starts at 1 and stops below sparkDensity, so it makes sparkDensity
                    // - 1 sparks, for example 99 for a density of 100. All four deaths use player
                    // one's sparkDensity.
                    for (int i = 1; i < player1.sparkDensity; i += 1)
                    {
                        spark = new Spark();
                        spark.position = player1.position;
                        // Next's upper bound is exclusive. Scale is 1 to 9 over 50 (0.02 to 0.18),
                        // type is 1 to 3, alpha is 255 every time, speed is 2 to 9.8, and rotation
                        // is 0.10 to 9.99 radians, which covers every direction.
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(10, 50) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                    player1.isAlive = false;
                }
                if (player2.isAlive && player2.health <= 0)
                {
                    FXexplosion.Play(0.9f, 0, 0);
                    screenShake.duration = 15;
                    screenShake.strength = 12;
                    screenShake.isActive = true;
                    // Seat two's death repeats seat one's, also sized by player one's
                    // sparkDensity.
                    for (int i = 1; i < player1.sparkDensity; i += 1)
                    {
                        spark = new Spark();
                        spark.position = player2.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(10, 50) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                    player2.isAlive = false;
                }

                if (player3.isAlive && player3.health <= 0)
                {
                    FXexplosion.Play(0.9f, 0, 0);
                    screenShake.duration = 15;
                    screenShake.strength = 12;
                    screenShake.isActive = true;
                    for (int i = 1; i < player1.sparkDensity; i += 1)
                    {
                        spark = new Spark();
                        spark.position = player3.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(10, 50) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                    player3.isAlive = false;
                }

                if (player4.isAlive && player4.health <= 0)
                {
                    FXexplosion.Play(0.9f, 0, 0);
                    screenShake.duration = 15;
                    screenShake.strength = 12;
                    screenShake.isActive = true;
                    for (int i = 1; i < player1.sparkDensity; i += 1)
                    {
                        spark = new Spark();
                        spark.position = player4.position;
                        spark.scale = randomizer.Next(1, 10) / 50f;
                        spark.type = randomizer.Next(1, 4);
                        spark.color.A = (byte)randomizer.Next(255, 256);
                        spark.speed = randomizer.Next(10, 50) / 5f;
                        spark.rotation = randomizer.Next(10, 1000) / 100f;
                        mySparkList.Add(spark);
                    }
                    player4.isAlive = false;
                }

                // Bullets Effects
                // Player Bullets
                updatePlayerBullet();

                // Enemies
                // Enemy Circles
                updateEnemyCircle();
                // Enemy Hexagons
                updateEnemyHexagon();
                // Enemy Triangles
                updateTriangle();
                // Enemy Squares
                updateEnemySquare();
                // Enemy Radioactives
                updateEnemyRadioactive();
                // Enemy minis
                updateMiniSquare();

                // Environment Effects
                // Collidable bullets
                updateEnemyBullets();
                // Blocker effects
                updateBlocker();
                // Particle Collisions
                updateAfterEffect();
                // Warp-in effects
                updateWarpIn();
                // Screenshake Effect
                updateShake();
                // Spark Effects
                updateSparks();
                // Enemy Portal Effect
                updatePortals();

                // Node Effects
                updateNodes();
                // Node Collision Effect
                updateNodeEnergy();
                // Target Effect
                updateTarget();

                // Wormhole Effects
                // wormhole effect
                updateWormhole();

                // MINES (bigBang)
                // bigBang effect
                updateBigBang();

                // BOSSES (waves)
                // wave effect
                updateWaves();

                //Reset keystate
                lastPadState1 = gamepadState1;
                // These snapshots are taken after all the update helpers above have run, closing
                // this call's edge detection. Next call's presses are compared with the pads as
                // they were read at the top of this block.
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;

            }

            // Statistics
            if (GameState == "Statistics")
            {
                // Statistics reads the four seat slots whether or not they are seated, and a fresh
                // A from any of them continues.
                GamePadState gamepadState1 = GamePad.GetState(ControllingPlayer1);
                GamePadState gamepadState2 = GamePad.GetState(ControllingPlayer2);
                GamePadState gamepadState3 = GamePad.GetState(ControllingPlayer3);
                GamePadState gamepadState4 = GamePad.GetState(ControllingPlayer4);

                if ((gamepadState1.IsButtonDown(Buttons.A) && lastPadState1.IsButtonUp(Buttons.A)) || (gamepadState2.IsButtonDown(Buttons.A) && lastPadState2.IsButtonUp(Buttons.A)) || (gamepadState3.IsButtonDown(Buttons.A) && lastPadState3.IsButtonUp(Buttons.A)) || (gamepadState4.IsButtonDown(Buttons.A) && lastPadState4.IsButtonUp(Buttons.A)))
                {   // End of game
                    // Level 10 is the last. A here then ends the run whatever missionComplete
                    // says, because the level test comes first.
                    if (level >= 10)
                    {   MediaPlayer.Play(SONGintro2);
                        initializeLevel();
                        GameState = "GameFinished";
                        curtainColor.A = 255;
                    }
                    else
                    {   if (player1.missionComplete)
                        {   level += 1;
                            // The level advances only after a completed mission, and the flag is
                            // cleared so it must be earned again. Otherwise the same level is
                            // replayed.
                            player1.missionComplete = false;
                        }
                        // currentLevelColor is made opaque again so it fades out at the start of
                        // the next level.
                        currentLevelColor.A = 255;
                        // Restrict demo
                        if (Guide.IsTrialMode)
                        {
                            // The checks run in this order so that 1 is moved to 3 before the
                            // Gameplay test. Trace: finishing level 0 gives 1, which becomes 3 and
                            // is played next. Finishing level 3 gives 4, which sends the game to
                            // the Trial screen.
                            if (level > 3) GameState = "Trial";
                            if (level == 1) level = 3;
                            if (level <= 3)
                                GameState = "Gameplay";

                            // The song, initializeLevel and curtain run even when the next state
                            // is Trial. The Trial screen then scrolls until it returns to the Menu
                            // and starts its own song.
                            MediaPlayer.Play(SONGgameplay);
                            initializeLevel();
                            FXswitch.Play();
                            FXpowerDown.Play();
                            curtainColor.A = 255;
                        }
                        else
                        {
                            // In the full game the current level is reloaded, whether or not it
                            // advanced, and play resumes. The Gameplay block is earlier in this
                            // method, so it runs from the next call.
                            MediaPlayer.Play(SONGgameplay);
                            initializeLevel();
                            FXswitch.Play();
                            FXpowerDown.Play();
                            curtainColor.A = 255;
                            GameState = "Gameplay";
                        }
                    }
                }

                // Cleared on every call, so a later return to the Menu through Trial or
                // GameFinished opens in the title layout.
                selectPlayers = false;

                // Effects
                createShape();
                // The same background shape effects as the other menu-style screens.
                updateShape();
                startColor.R += 2;
                startColor.G += 2;
                startColor.B += 2;

                //Reset keystate
                lastPadState1 = gamepadState1;
                // Stored with the other three snapshots so that a held A does not count again on
                // the next call.
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;

            }

            // GameFinished scrolls text like the Trial screen and returns to the Menu when it is
            // done. It reads fixed pad slots only to refresh the snapshots.
            if (GameState == "GameFinished")
            {
                GamePadState gamepadState1 = GamePad.GetState(PlayerIndex.One);
                GamePadState gamepadState2 = GamePad.GetState(PlayerIndex.Two);
                GamePadState gamepadState3 = GamePad.GetState(PlayerIndex.Three);
                GamePadState gamepadState4 = GamePad.GetState(PlayerIndex.Four);

                // The same 0.4-per-call scroll as Trial: 2625 calls from 750 to -300.
                textHeight -= 0.4f;
                if (textHeight <= -300)
                {
                    // textHeight returns to 750 for the next scrolling screen. This screen goes
                    // back to the Menu with SONGintro2, where the Trial screen uses SONGintro1.
                    textHeight = 750;
                    MediaPlayer.Play(SONGintro2);
                    controllerTimer = 0;
                    gamePaused = false;
                    GameState = "Menu";
                    // playersSelected is cleared so seating starts over. players is left unchanged
                    // here.
                    playersSelected = 0;
                }

                // Effects
                createShape();
                updateShape();
                startColor.R += 2;
                startColor.G += 2;
                startColor.B += 2;

                lastPadState1 = gamepadState1;
                lastPadState2 = gamepadState2;
                lastPadState3 = gamepadState3;
                lastPadState4 = gamepadState4;

            }

            // base.Update runs last in every state, even on a call where Exit was requested in the
            // Menu, so the framework's own per-tick update happens once per call.
            base.Update(gameTime);
        }
    }
}
