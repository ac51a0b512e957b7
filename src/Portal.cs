/*
 * Plain state for a portal that starts at rest with zero speed, frame 50, and a lockoutTimer at 0
 * against a lockoutThreshold of 200; nothing here changes these values, so the code that uses the
 * portal does.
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
    public class Portal
    {
        public Vector2 position, origin = new Vector2(200, 200);
        public Vector2 speed = new Vector2(0, 0);

        public float rotation = 0, scale = 0.7f;
        public Color color = Color.White;

        public int frame = 50;
        public int lockoutTimer = 0;
        public int lockoutThreshold = 200;
    }
}
