/*
 * Plain state for the triangle enemy, with the most health of the float-health enemies at 50,
 * separate rotation, aimRotation and bangRotation angles, and AI, AItarget and target selectors;
 * target starts at 0 here, while the other enemies start at 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin
{
    public class EnemyTriangle
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(50, 50);

        public float rotation = 0;
        public float aimRotation;
        public float bangRotation;
        public float scale = .3f;
        public Color color = Color.OrangeRed;

        public float speed = 6.0f;
        public float health = 50;

        public int AI = 1;
        public int AItarget = 1;
        public int target = 0;

        public int repairTimer = 0;
        public int repairTime = 75;
    }
}
