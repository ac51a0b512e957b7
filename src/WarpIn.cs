/*
 * Plain state for a warp-in effect that starts at scale 0, with position, speed and offset vectors
 * and an int direction that stay at zero until code assigns them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SydaLin
{
    public class WarpIn
    {
        public Vector2 position, speed;
        public Vector2 origin = new Vector2(50, 50);

        public float rotation = 0;
        public float scale = 0;
        public Color color = Color.White;

        public int direction;
        public Vector2 offset;
    }
}
