/*
 * Plain state for the radioactive enemy; unlike the other enemies, speed here is a Vector2 and
 * health is an int starting at 100, so speed carries a direction and health changes only in whole
 * steps.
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
    public class EnemyRadioactive
    {
        public Vector2 position, speed;
        public Vector2 origin = new Vector2(100, 100);

        public float rotation = 0;
        public float scale = .4f;
        public Color color = Color.White;

        public int health = 100;
    }
}
