/*
 * Loads the game's fonts, intro video, music, speech, sound effects and textures through the
 * content manager into Game1 fields. It then builds the bloom render targets and effect if the
 * bloom flag is set, and constructs the players, portals, nodes, wormhole and screen shake
 * objects. Once all of these exist it calls initializeLevel and starts the first intro song
 * looping. UnloadContent does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin {
    public partial class Game1 : Microsoft.Xna.Framework.Game {

        /// <summary>
        /// The framework calls this once after Initialize, when the graphics device is ready.
        /// Everything that draws or plays sound depends on the fields assigned here, so they are
        /// null until it has run.
        /// </summary>
        protected override void LoadContent() {

            // The sprite batch is bound to GraphicsDevice, which is why it is created here and not
            // in the constructor.
            spriteBatch = new SpriteBatch(this.GraphicsDevice); //sets up spritebatch

            // Asset paths are relative to Content.RootDirectory and have no file extension. Load
            // throws if an asset is missing, so one missing file stops the rest of this method
            // from running.
            spriteFont1 = this.Content.Load<SpriteFont>(@"Text\SpriteFont1");
            spriteFont2 = this.Content.Load<SpriteFont>(@"Text\SpriteFont2");
            spriteFont3 = this.Content.Load<SpriteFont>(@"Text\SpriteFont3");


            digitalCandy = this.Content.Load<Video>(@"Video\DigitalCandy");

            SONGgameplay = this.Content.Load<Song>(@"Music\Gameplay");
            SONGintro1 = this.Content.Load<Song>(@"Music\Intro1");
            SONGintro2 = this.Content.Load<Song>(@"Music\Intro2");
            SONGstatistics = this.Content.Load<Song>(@"Music\Statistics");

            SXnode = this.Content.Load<SoundEffect>(@"Speech\Heading");
            SXwormhole = this.Content.Load<SoundEffect>(@"Speech\Preparing");
            SXship = this.Content.Load<SoundEffect>(@"Speech\Ship");
            SXnode1 = this.Content.Load<SoundEffect>(@"Speech\Node1Const");
            SXnode2 = this.Content.Load<SoundEffect>(@"Speech\Node2Const");
            SXnode3 = this.Content.Load<SoundEffect>(@"Speech\Node3Const");
            SXnode4 = this.Content.Load<SoundEffect>(@"Speech\Node4Const");
            SXnode5 = this.Content.Load<SoundEffect>(@"Speech\Node5Const");

            SPEECHtut1 = this.Content.Load<SoundEffect>(@"Speech\Tutorial1");
            SPEECHtut2 = this.Content.Load<SoundEffect>(@"Speech\Tutorial2");
            SPEECHtut3 = this.Content.Load<SoundEffect>(@"Speech\Tutorial3");
            SPEECHtut4 = this.Content.Load<SoundEffect>(@"Speech\Tutorial4");
            // Each SoundEffectInstance can be paused, stopped or checked for state on its own,
            // unlike a fire-and-forget SoundEffect.Play. The instances are created only after
            // their SoundEffects have loaded.
            tutInstance1 = SPEECHtut1.CreateInstance();
            tutInstance2 = SPEECHtut2.CreateInstance();
            tutInstance3 = SPEECHtut3.CreateInstance();
            tutInstance4 = SPEECHtut4.CreateInstance();

            // FXhit and FXmachineGun load two different assets, "MachineGun" and "MachineGun 1",
            // even though the names are close.
            FXswitch   =  this.Content.Load<SoundEffect>(@"Sound\SwitchOn");
            FXenemyGun =  this.Content.Load<SoundEffect>(@"Sound\Phaser");
            FXhit =  this.Content.Load<SoundEffect>(@"Sound\MachineGun");

            FXpowerUp   =  this.Content.Load<SoundEffect>(@"Sound\PowerUp");
            FXpowerDown  =  this.Content.Load<SoundEffect>(@"Sound\PowerDown");
            FXgun =  this.Content.Load<SoundEffect>(@"Sound\LaserZap");
            FXexplosion =  this.Content.Load<SoundEffect>(@"Sound\Explosion");
            FXneutron =  this.Content.Load<SoundEffect>(@"Sound\NeutronCannon");
            FXcannon =  this.Content.Load<SoundEffect>(@"Sound\Cannon");
            FXmachineGun =  this.Content.Load<SoundEffect>(@"Sound\MachineGun 1");

            TEXcircle = this.Content.Load<Texture2D>(@"Textures\Menu\Circle");
            TEXsquare = this.Content.Load<Texture2D>(@"Textures\Menu\Square");
            TEXhexagon = this.Content.Load<Texture2D>(@"Textures\Menu\Hexagon");
            TEXtriangle = this.Content.Load<Texture2D>(@"Textures\Menu\Triangle");
            TEXtitle = this.Content.Load<Texture2D>(@"Textures\Menu\Title");
            TEXaButton = this.Content.Load<Texture2D>(@"Textures\Menu\ButtonA");
            TEXcurtain = this.Content.Load<Texture2D>(@"Textures\Curtain");
            TEXplayer = this.Content.Load<Texture2D>(@"Textures\Player");
            TEXlaser1 = this.Content.Load<Texture2D>(@"Textures\Laser1");
            TEXparticleBlue = this.Content.Load<Texture2D>(@"Textures\Particles\ParticleBlue");
            TEXparticleRed = this.Content.Load<Texture2D>(@"Textures\Particles\ParticleRed");
            TEXparticlePurple = this.Content.Load<Texture2D>(@"Textures\Particles\ParticlePurple");
            TEXparticleOrange = this.Content.Load<Texture2D>(@"Textures\Particles\ParticleOrange");
            TEXparticlePink = this.Content.Load<Texture2D>(@"Textures\Particles\ParticlePink");
            TEXparticleGreen = this.Content.Load<Texture2D>(@"Textures\Particles\ParticleGreen");
            TEXparticleYellow = this.Content.Load<Texture2D>(@"Textures\Particles\ParticleYellow");
            TEXwallH = this.Content.Load<Texture2D>(@"Textures\WallH");
            TEXwallV = this.Content.Load<Texture2D>(@"Textures\WallV");
            TEXhealthBar = this.Content.Load<Texture2D>(@"Textures\HealthBar");
            TEXenemyCircle = this.Content.Load<Texture2D>(@"Textures\EnemyCircle");
            TEXenemyHexagon = this.Content.Load<Texture2D>(@"Textures\EnemyHexagon");
            TEXhexagonLaser = this.Content.Load<Texture2D>(@"Textures\HexagonLaser");
            TEXenemySquare = this.Content.Load<Texture2D>(@"Textures\EnemySquare");
            TEXradioActive = this.Content.Load<Texture2D>(@"Textures\Radioactive");
            TEXnodeA = this.Content.Load<Texture2D>(@"Textures\NodeA");
            TEXnodeI = this.Content.Load<Texture2D>(@"Textures\NodeI");
            TEXnodeEnergy = this.Content.Load<Texture2D>(@"Textures\NodeEnergy");
            TEXtarget = this.Content.Load<Texture2D>(@"Textures\Target");
            TEXtargetLock = this.Content.Load<Texture2D>(@"Textures\TargetLock");
            TEXblocker = this.Content.Load<Texture2D>(@"Textures\Blocker");
            TEXtriangleLaser = this.Content.Load<Texture2D>(@"Textures\TriangleLaser");
            TEXshell = this.Content.Load<Texture2D>(@"Textures\Shell");

            // The loop builds the names Wormhole0100 through Wormhole0149 by appending i to
            // "Wormhole0". TEXwormhole therefore needs at least 150 slots, and only indices 100 to
            // 149 are filled, so frame lookups must stay in that range.
            for (int i = 100; i < 150; i++) {
                TEXwormhole[i] = this.Content.Load<Texture2D>(@"Textures\Wormhole\Wormhole0" + i);
            }

            // Here the names run from Vortex0050 to Vortex0099. TEXportal needs at least 100
            // slots, and only indices 50 to 99 hold textures; indices 0 to 49 are left unset by
            // this loop.
            for (int i = 50; i < 100; i++) {
                TEXportal[i] = this.Content.Load<Texture2D>(@"Textures\Portal\Vortex00" + i);
            }

            TEXbuttonA = this.Content.Load<Texture2D>(@"Textures\ButtonA");
            TEXbuttonA2 = this.Content.Load<Texture2D>(@"Textures\ButtonA2");
            TEXbuttonB = this.Content.Load<Texture2D>(@"Textures\ButtonB");
            TEXbuttonB2 = this.Content.Load<Texture2D>(@"Textures\ButtonB2");
            TEXbuttonX = this.Content.Load<Texture2D>(@"Textures\ButtonX");
            TEXbuttonX2 = this.Content.Load<Texture2D>(@"Textures\ButtonX2");
            TEXbuttonY = this.Content.Load<Texture2D>(@"Textures\ButtonY");
            TEXbuttonY2 = this.Content.Load<Texture2D>(@"Textures\ButtonY2");

            // The render targets and the bloomatic effect are created only when bloom is true. Any
            // drawing code that uses them has to check the same flag.
            if (bloom) {

                // The full-scene target has the screen's width but a fixed height of 1024,
                // whatever the screen height. It copies the back buffer's depth format and
                // multisample count. DiscardContents means its pixels are not kept once another
                // target is set.
                rTarg = new RenderTarget2D(
                    GraphicsDevice,
                    screenWidth,
                    1024,
                    false,
                    SurfaceFormat.Color,
                    GraphicsDevice.PresentationParameters.DepthStencilFormat,
                    GraphicsDevice.PresentationParameters.MultiSampleCount, RenderTargetUsage.DiscardContents
                    );


                // This second target is a fixed 256 by 256 whatever the screen size, so anything
                // drawn into it from the larger target is scaled.
                bloomTarg = new RenderTarget2D(
                    GraphicsDevice,
                    256,
                    256,
                    false,
                    SurfaceFormat.Color,
                    GraphicsDevice.PresentationParameters.DepthStencilFormat,
                    GraphicsDevice.PresentationParameters.MultiSampleCount, RenderTargetUsage.DiscardContents
                    );

                // The effect asset sits at the content root, not in a subfolder like the other
                // assets.
                bloomatic = this.Content.Load<Effect>("bloomatic");
            }

            // Four players, two portals and five nodes are always created, whatever the number of
            // active players.
            player1 = new Player();
            player2 = new Player();
            player3 = new Player();
            player4 = new Player();

            portal1 = new Portal();
            portal2 = new Portal();

            screenShake = new ScreenShake();

            wormhole = new Wormhole();

            node1 = new Node();
            node2 = new Node();
            node3 = new Node();
            node4 = new Node();
            node5 = new Node();

            // initializeLevel runs last, so every player, portal, node and wormhole above already
            // exists when it sets up the level.
            initializeLevel();

            MediaPlayer.Volume = 1.0f; //sets inital volume for media player
            MediaPlayer.IsRepeating = true; //makes media player repeat
            // IsRepeating is set before Play, so the intro song loops until some later Play call
            // replaces it. MediaPlayer is static, so the volume and repeat settings also apply to
            // later songs.
            MediaPlayer.Play(SONGintro1); //starts playing title music
            
            
        }

        /// <summary>
        /// Nothing is released here. Assets loaded through Content are held by the content manager,
        /// and this method adds no cleanup of its own.
        /// </summary>
        protected override void UnloadContent() {

        }
    }
}
