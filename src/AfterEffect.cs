/*
 * Plain data holder for one after-effect; it has no methods, so the code that reads these fields
 * decides what they mean.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin
{
    public class AfterEffect
    {
        public Vector2 position, origin = new Vector2(50, 50);

        public float rotation = 0, scale = 0.5f;
        /// <summary>
        /// Alpha 75 of 255 makes the default tint roughly 29% opaque.
        /// </summary>
        public Color color = new Color(255, 255, 255, 75);

        public int type = 1;
    }
}
