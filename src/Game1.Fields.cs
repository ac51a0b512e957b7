/*
 * Holds the game's shared state as public fields and sets it up before the first frame. The
 * constructor asks for a 1280 x 720 back buffer and names the content folder. Initialize then adds
 * the camera component and creates the video player and the random source. It also makes a live
 * list and a delete list for each kind of entity, and sets the starting timers, positions and
 * colors. It ends with base.Initialize, which in XNA's Game runs LoadContent. Every field is
 * public, so the rest of Game1 and the tests read and change this state directly, for example
 * lowering waveThreshold to hurry the waves.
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
        #region Fields

        /// <summary>
        /// Created in the constructor, not in Initialize, because the back buffer size it carries
        /// has to be chosen before the game makes its graphics device.
        /// </summary>
        public GraphicsDeviceManager graphics;
        public SpriteBatch spriteBatch;
        public SpriteFont spriteFont1, spriteFont2, spriteFont3;

        // Screen
        public int screenWidth = 1280;
        /// <summary>
        /// The constructor copies both sizes into the preferred back buffer size. Field
        /// initializers run before the constructor body, so these values are already in place
        /// there.
        /// </summary>
        public int screenHeight = 720;

        // Camera
        public Camera2D camera;
        public Vector2 camPos, cameraStill;

        // Game state
        public string GameState;
        /// <summary>
        /// Compared as exact strings. The tests see Logo, Menu, LevelSelect, Gameplay, Statistics,
        /// Trial and GameFinished, so each name must be spelt alike wherever it is set and
        /// compared.
        /// </summary>
        public int level;
        /// <summary>
        /// Per the tests, playersSelected counts pads joined on the title: at most one in trial
        /// mode and four in the full game. players is the count taken into play once a level
        /// starts.
        /// </summary>
        public int players, playersSelected;
        public bool selectPlayers, gamePaused;
        /// <summary>
        /// Filled in the order pads first press Start on the title, whatever their number. If pad 3
        /// joins first, ControllingPlayer1 is PlayerIndex.Three, and a repeated press from a joined
        /// pad adds no one.
        /// </summary>
        public PlayerIndex ControllingPlayer1, ControllingPlayer2, ControllingPlayer3, ControllingPlayer4;
        public GamePadState lastPadState1, lastPadState2, lastPadState3, lastPadState4;
        public Random randomizer;

        // Timers and thresholds
        public int videoTimer, videoThreshold;
        public int controllerTimer, controllerThreshold;
        public int startTimer, startThreshold;
        public int shapeTimer, shapeThreshold;
        /// <summary>
        /// tutorialStep moves on one step for each control the voice asks for, in turn. The tests
        /// shorten tutThreshold and the speech thresholds to 10 to reach the prompts quickly.
        /// </summary>
        public int tutorialStep, tutTimer, tutThreshold;
        public int speechTimer, speechThreshold;
        public int speechTimer0, speechThreshold0;
        public int speechTimer1, speechThreshold1;
        public int speechTimer2, speechThreshold2;
        /// <summary>
        /// Tests change waveThreshold during play. At 20 three waves arrive within 100 frames, and
        /// at int.MaxValue the wave timer cannot reach it, so no further wave comes.
        /// </summary>
        public int waveTimer, waveThreshold, currentWave, waveType, waveQuantity;

        // Menus
        public Vector2 titlePosition, selectPos;
        /// <summary>
        /// Starts at 750. The tests set it to -280 on the Trial and GameFinished screens, and the
        /// game is back at the menu within 60 frames.
        /// </summary>
        public float textHeight;
        /// <summary>
        /// The alpha channel carries each fade: curtainColor starts as opaque black, and the tests
        /// find its alpha at 150 while the game is paused.
        /// </summary>
        public Color curtainColor, startColor, levelColor, levelSelectColor, currentLevelColor;

        // Players, nodes and the arena
        public Player player1, player2, player3, player4;
        public Node node1, node2, node3, node4, node5;
        public Portal portal1, portal2;
        public Wormhole wormhole;
        public ScreenShake screenShake;

        // Single instances
        public Shape shape;
        public Spark spark;
        public AfterEffect afterEffect;
        public PlayerBullet playerBullet;
        public EnemyBullet enemyBullet;
        public EnemyCircle enemyCircle;
        public EnemySquare enemySquare;
        public EnemyHexagon enemyHexagon;
        public EnemyTriangle enemyTriangle;
        public EnemyRadioactive enemyRadioactive;
        public MiniSquare miniSquare;
        public WarpIn warpIn;
        public NodeEnergy nodeEnergy;
        public BigBang bigBang;
        public Blocker blocker;

        // Lists
        public List<Shape> myShapeList, myShapeDeleteList;
        public List<Spark> mySparkList, mySparkDeleteList;
        public List<AfterEffect> myAfterEffectList, myAfterEffectDeleteList;
        public List<PlayerBullet> myPlayerBulletList, myPlayerBulletDeleteList;
        public List<EnemyBullet> myEnemyBulletList, myEnemyBulletDeleteList;
        public List<EnemyCircle> myEnemyCircleList, myEnemyCircleDeleteList;
        public List<EnemySquare> myEnemySquareList, myEnemySquareDeleteList;
        public List<EnemyHexagon> myEnemyHexagonList, myEnemyHexagonDeleteList;
        public List<EnemyTriangle> myEnemyTriangleList, myEnemyTriangleDeleteList;
        public List<EnemyRadioactive> myEnemyRadioactiveList, myEnemyRadioactiveDeleteList;
        public List<MiniSquare> myMiniSquareList, myMiniSquareDeleteList;
        public List<WarpIn> myWarpInList, myWarpInDeleteList;
        public List<NodeEnergy> myNodeEnergyList, myNodeEnergyDeleteList;
        public List<BigBang> myBigBangList, myBigBangDeleteList;
        public List<Blocker> myBlockerList, myBlockerDeleteList;
        public List<Blackhole> myBlackHoleList, myBlackHoleDeleteList;

        // Textures
        public Texture2D TEXcircle, TEXsquare, TEXhexagon, TEXtriangle, TEXtitle, TEXaButton, TEXcurtain;
        public Texture2D TEXplayer, TEXlaser1, TEXwallH, TEXwallV, TEXhealthBar;
        public Texture2D TEXparticleBlue, TEXparticleRed, TEXparticlePurple, TEXparticleOrange, TEXparticlePink, TEXparticleGreen, TEXparticleYellow;
        public Texture2D TEXenemyCircle, TEXenemyHexagon, TEXhexagonLaser, TEXenemySquare, TEXradioActive;
        public Texture2D TEXnodeA, TEXnodeI, TEXnodeEnergy, TEXtarget, TEXtargetLock, TEXblocker, TEXtriangleLaser, TEXshell;
        public Texture2D TEXbuttonA, TEXbuttonA2, TEXbuttonB, TEXbuttonB2, TEXbuttonX, TEXbuttonX2, TEXbuttonY, TEXbuttonY2;
        public Texture2D[] TEXwormhole, TEXportal;

        // Sound, speech and music
        public SoundEffect FXswitch, FXenemyGun, FXhit, FXpowerUp, FXpowerDown, FXgun, FXexplosion, FXneutron, FXcannon, FXmachineGun;
        public SoundEffect SXnode, SXwormhole, SXship, SXnode1, SXnode2, SXnode3, SXnode4, SXnode5;
        public SoundEffect SPEECHtut1, SPEECHtut2, SPEECHtut3, SPEECHtut4;
        public SoundEffectInstance tutInstance1, tutInstance2, tutInstance3, tutInstance4;
        public Song SONGgameplay, SONGintro1, SONGintro2, SONGstatistics;

        // Video
        public VideoPlayer videoPlayer;
        public Video digitalCandy, belviTix;

        // Bloom post process
        public bool bloom = false;
        public RenderTarget2D rTarg, bloomTarg;
        public Effect bloomatic;
        public float alphaFrame, HiRange;

        #endregion

        #region Level data

        // Waves of each level: type 1 square, 2 circle, 3 hexagon; a wave spawns quantity enemies
        public int[] wave0Type = { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };
        /// <summary>
        /// Type and Quantity arrays of one level pair up by position. In wave2, position 2 holds
        /// type 3 with quantity 2, so that wave brings two hexagons.
        /// </summary>
        public int[] wave0Quantity = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
        public int[] wave1Type = { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };
        public int[] wave1Quantity = { 2, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 3 };
        public int[] wave2Type = { 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3 };
        public int[] wave2Quantity = { 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 2, 3, 3, 2 };
        public int[] wave3Type = { 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3 };
        public int[] wave3Quantity = { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
        public int[] wave4Type = { 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1 };
        public int[] wave4Quantity = { 4, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3, 3, 4, 3, 3 };
        public int[] wave5Type = { 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1, 2, 3, 1 };
        public int[] wave5Quantity = { 4, 4, 3, 4, 4, 3, 4, 4, 3, 4, 4, 3, 4, 4, 3, 4, 4, 3, 4, 4, 3, 4, 4, 3 };
        public int[] wave6Type = { 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1 };
        public int[] wave6Quantity = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
        public int[] wave7Type = { 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1, 3, 2, 1 };
        public int[] wave7Quantity = { 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4, 5, 4, 4 };
        public int[] wave8Type = { 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1 };
        public int[] wave8Quantity = { 5, 5, 4, 5, 5, 5, 4, 5, 5, 5, 4, 5, 5, 5, 4, 5, 5, 5, 4, 5, 5, 5, 4, 5 };
        public int[] wave9Type = { 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3, 1 };
        public int[] wave9Quantity = { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };
        public int[] wave10Type = { 3, 3, 2, 1, 3, 3, 2, 1, 3, 3, 2, 1, 3, 3, 2, 1, 3, 3, 2, 1, 3, 3, 2, 1 };
        /// <summary>
        /// The eleven table pairs match levels 0 to 10. Level select wraps between 0 and 10, and in
        /// the tests, winning level 10 ends the game.
        /// </summary>
        public int[] wave10Quantity = { 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5, 6, 5 };

        #endregion

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            // Content.Load resolves asset names under this folder, so it must be set before
            // base.Initialize runs LoadContent.
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// base.Initialize() then calls LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            camera = new Camera2D(this, false);
            // Added as a game component, so the framework updates it along with the game. The
            // tests read camera.Position to measure the screen shake.
            Components.Add(camera);

            // The VideoPlayer constructor registers the reader that Content.Load<Video> uses, so
            // it must run before base.Initialize loads any video.
            videoPlayer = new VideoPlayer();
            // One shared random source for the whole game, made once here.
            randomizer = new Random();

            // Every list is created before base.Initialize, so LoadContent and the first Update
            // find none of them null.
            myShapeList = new List<Shape>(); myShapeDeleteList = new List<Shape>();
            mySparkList = new List<Spark>(); mySparkDeleteList = new List<Spark>();
            myAfterEffectList = new List<AfterEffect>(); myAfterEffectDeleteList = new List<AfterEffect>();
            myPlayerBulletList = new List<PlayerBullet>(); myPlayerBulletDeleteList = new List<PlayerBullet>();
            myEnemyBulletList = new List<EnemyBullet>(); myEnemyBulletDeleteList = new List<EnemyBullet>();
            myEnemyCircleList = new List<EnemyCircle>(); myEnemyCircleDeleteList = new List<EnemyCircle>();
            myEnemySquareList = new List<EnemySquare>(); myEnemySquareDeleteList = new List<EnemySquare>();
            myEnemyHexagonList = new List<EnemyHexagon>(); myEnemyHexagonDeleteList = new List<EnemyHexagon>();
            myEnemyTriangleList = new List<EnemyTriangle>(); myEnemyTriangleDeleteList = new List<EnemyTriangle>();
            myEnemyRadioactiveList = new List<EnemyRadioactive>(); myEnemyRadioactiveDeleteList = new List<EnemyRadioactive>();
            myMiniSquareList = new List<MiniSquare>(); myMiniSquareDeleteList = new List<MiniSquare>();
            myWarpInList = new List<WarpIn>(); myWarpInDeleteList = new List<WarpIn>();
            myNodeEnergyList = new List<NodeEnergy>(); myNodeEnergyDeleteList = new List<NodeEnergy>();
            myBigBangList = new List<BigBang>(); myBigBangDeleteList = new List<BigBang>();
            myBlockerList = new List<Blocker>(); myBlockerDeleteList = new List<Blocker>();
            myBlackHoleList = new List<Blackhole>(); myBlackHoleDeleteList = new List<Blackhole>();

            // A new array of textures holds only nulls, so the slots below each comment's first
            // frame stay null unless something fills them.
            TEXwormhole = new Texture2D[150]; // frames 100 - 149
            TEXportal = new Texture2D[100]; // frames 50 - 99

            // Play begins on the logo. The tests see it still up after 100 frames, with the video
            // playing, and reach the title menu within 400 more.
            GameState = "Logo";
            level = 0;

            videoThreshold = 300;
            controllerThreshold = 20;
            startThreshold = 20;
            shapeThreshold = 20;
            waveThreshold = 300;

            camPos = new Vector2(-670, -360);
            cameraStill = Vector2.Zero;
            titlePosition = new Vector2(150, 150);
            selectPos = new Vector2(1500, 200);
            textHeight = 750f;

            curtainColor = new Color(0, 0, 0, 255);
            startColor = Color.White;
            levelColor = new Color(255, 255, 255, 0);
            levelSelectColor = new Color(255, 165, 0, 0);
            currentLevelColor = Color.White;

            // Runs last, because it calls LoadContent, which needs the lists, the video player and
            // the settings above to be ready.
            base.Initialize();
        }
    }
}
