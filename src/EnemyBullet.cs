/*
 * Carries one enemy bullet's state in public fields with no logic; distance starts at zero and
 * range starts at 200.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class EnemyBullet
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(50, 20.5f);
        public float rotation = 0;
        public float scale = 1;
        public Color color = Color.White;
        public float speed = 15;
        public int distance = 0;
        public int range = 200;
    }
}
