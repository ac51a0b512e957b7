/*
 * Gathers the player's state as public mutable fields with no methods: drawing values, health and
 * score, firing and weapon settings, after-effect timers, statistics counters and spark limits.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Player
    {
        public Vector2 position = new Vector2(0, 0);
        public Vector2 origin = new Vector2(50, 50);
        public float rotation = 0;
        public float moveDirection = 0;
        public float scale = .6f;
        public Color color = Color.White;
        /// <summary>
        /// Score starts at 10000, not zero.
        /// </summary>
        public int score = 10000;

        public int AI = 1;
        public float maxSpeed = 20;
        /// <summary>
        /// Arguments are red, green, blue and alpha bytes, so this is opaque red.
        /// </summary>
        public Color healthColor = new Color(255, 0, 0, 255);
        public int health = 100;
        /// <summary>
        /// Starts false, so a new Player counts as not alive until some code sets it.
        /// </summary>
        public bool isAlive = false;
        public bool isFinished = false;

        public int frequency = 87;
        public int targetNumber = 1;
        public Color targetColor = Color.White;

        public float fireTimer = 0;
        public float fireRate = 10;

        public int weaponType = 1;
        public int weaponConfiguration = 1;
        public int weaponStrength = 1;

        public int sparkDensity = 35;

        public float bangRotation;
        public int afterEffectDuration = 2;
        public int afterEffectTimer = 0;
        public int afterEffectThreshold = 5;

        public int slowAfterEffectTimer = 0;
        public int slowAfterEffectThreshold = 10;

        public Vector2 speed;
        public float playerSpeed;
        public float bangDistance;

        public float power;
        public float average;
        public float targetRotation;

        public bool missionComplete = false;

        /// <summary>
        /// These counters and the ratio fields start at zero, the C# default for numeric fields.
        /// </summary>
        public int bulletsFired;
        public int enemiesHit;
        public float hitRatio;

        public int nodesBuilt;
        public int nodeBuildRatio;

        public int scoutsDeployed;

        /// <summary>
        /// The spark size and speed limits all default to zero, unlike sparkDensity, which starts
        /// at 35.
        /// </summary>
        public int sparkMaxSize;
        public int sparkMinSize;
        public int sparkSlowDown;
        public int sparkMaxSpeed;
        public int sparkMinSpeed;
    }
}
