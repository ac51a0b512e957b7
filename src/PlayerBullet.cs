/*
 * Holds one player bullet's state in public fields; unlike EnemyBullet it adds source and type,
 * and it defaults to range 300 and speed 30.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class PlayerBullet
    {
        public Vector2 position;
        public int source;
        public Vector2 origin = new Vector2(50, 50);
        public float rotation = 0;
        public float scale = .4f;
        public Color color = Color.White;
        public int distance = 0;
        public int range = 300;
        public float speed = 30;
        public int type = 1;
    }
}
