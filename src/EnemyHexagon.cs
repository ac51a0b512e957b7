/*
 * Plain per-enemy state for the hexagon enemy, starting at speed 8 and health 20, with a
 * fireDirection vector kept beside position; its behaviour and the meaning of target live in the
 * code that reads these fields.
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
    public class EnemyHexagon
    {
        public Vector2 position, fireDirection;
        public Vector2 origin = new Vector2(50, 50);

        public float rotation = 0;
        public float scale = .5f;
        public Color color = Color.White;

        public float speed = 8;
        public float health = 20;
        public int target = 1;
    }
}
