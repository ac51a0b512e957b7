/*
 * Holds a blackhole's state as public fields with no methods; speed has no initializer, so it
 * starts as the zero vector.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Blackhole
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(200, 200);
        public float rotation = 0;
        public float scale = .4f;
        public Color color = Color.Red;
        public Vector2 speed;
        public int frame = 50;
    }
}
