/*
 * Stores a blocker's state in public fields; health starts at 1000, and colorConvert starts at
 * zero because C# defaults int fields to zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Blocker
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(100, 100);
        public float rotation = 0;
        public float scale = .4f;
        public Color color = Color.White;
        public int health = 1000;
        public int colorConvert;
    }
}
