/*
 * Holds one spark's drawing and motion state in public fields, starting at speed 13, scale 0.3 and
 * type 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Spark
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(50, 50);
        public float rotation = 0;
        public float scale = .3f;
        public Color color = Color.White;
        public float speed = 13;
        public int type = 1;
    }
}
