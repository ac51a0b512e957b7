/*
 * Plain state for a screen shake that starts inactive with duration 0 and strength 5; isActive,
 * duration and the offset of 100 are changed and read by the code that uses it.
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
    public class ScreenShake
    {
        public Vector2 position, origin = new Vector2(150, 0);
        public float rotation = 0, scale = 1, offset = 100;
        public int duration = 0;
        public int strength = 5;

        public bool isActive = false;
    }
}
