/*
 * Plain state for one energy node: unlike the (50,50) origins elsewhere, its origin is (17,3) and
 * its scale 2, and source has no default, so it stays 0 until code assigns it.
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
    public class NodeEnergy
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(17, 3);

        public float rotation = 0;
        public float scale = 2;
        public Color color = Color.White;

        public float speed = 5f;

        public int source;
    }
}
