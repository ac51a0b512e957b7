/*
 * Plain state for the square enemy, the slowest enemy at speed 1, with health 25 and
 * miniSquareSpawnRate starting at 2500; it has no methods, so how these values change is up to the
 * code that uses it.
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
    public class EnemySquare
    {
        public Vector2 position;
        public Vector2 origin = new Vector2(50, 50);

        public float rotation = 0;
        public float scale = .5f;
        public Color color = Color.White;

        public float speed = 1;
        public float health = 25;
        public int target = 1;
        public int miniSquareSpawnRate = 2500;
    }
}
