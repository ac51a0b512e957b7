/*
 * Plain state for one shape, created alive with type 1; its scale and rotationSpeed start at 0 and
 * must be set by the code that uses it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SydaLin
{
    public class Shape
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(250, 250);

        public float rotation = 0; 
        public float scale = 0;
        public float rotationSpeed = 0;
        public Color color = Color.White;

        public int type = 1;
        public bool isAlive = true;
    }
}
