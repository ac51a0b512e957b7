/*
 * Keeps a node's state in public fields with no methods; isActive, alert, allActive and isLinked
 * all start false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SydaLin
{
    public class Node
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(100, 100);
        public float rotation = 0;
        public float scale = .8f;
        /// <summary>
        /// An alpha of 20 out of 255 makes the default tint almost transparent.
        /// </summary>
        public Color color = new Color(255, 255, 255, 20);
        public bool isActive = false;
        public float progress = 25;
        public bool alert = false;
        public float colorConversion;
        public int serial;
        public bool allActive = false;
        public float energyRotation;
        public bool isLinked = false;
    }
}
