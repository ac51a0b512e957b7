/*
 * Plain state for a mini square: a quarter-scale sprite with health 5 and two speeds, circleSpeed
 * 4 and attackSpeed 7, plus a spriteRotation kept apart from rotation so the two angles can change
 * independently.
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
    public class MiniSquare
    {
        public Vector2 position, origin = new Vector2(50, 50);

        public float rotation = 0, scale = 0.25f;
        public Color color = Color.White;
        public float spriteRotation = 0;

        public int target = 1;
        public int health = 5;
        public float circleSpeed = 4;
        public float attackSpeed = 7;
    }
}
