/*
 * Keeps a wormhole's state in public fields; it starts inactive, with frame at 100.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Wormhole
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(200, 200);
        public float rotation = 0;
        public float scale = 1;
        /// <summary>
        /// An alpha of 0 makes the default tint fully transparent.
        /// </summary>
        public Color color = new Color(255, 255, 255, 0);
        public bool isActive = false;
        public int frame = 100;
    }
}
