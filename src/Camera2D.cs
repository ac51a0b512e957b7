/*
 * Builds a 2D view matrix from position, rotation and scale on every Update and exposes it through
 * Transform. Initialize must run first, because until then scale is 0 and the matrix would squash
 * everything to a point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SydaLin
{
    public class Camera2D : GameComponent
    {
        Vector2 position;

        float rotation;

        float scale;

        float speed;

        Matrix transform;

        GraphicsDevice graphicsDevice;

        public Matrix Transform
        {
            get { return transform; }
            // A value set here lasts only until the next Update, which rebuilds the matrix from
            // the fields.
            set { transform = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        private bool manualcamera;
        public bool ManualCamera { get { return manualcamera; } set { manualcamera = value; } }

        public Camera2D(Game game,bool manualcamera)
            : base(game)
        {
            // The device is captured once, so Update can centre the view on this device's current
            // viewport.
            graphicsDevice = game.GraphicsDevice;
            this.manualcamera = manualcamera;
        }

        public override void Initialize()
        {
            position = Vector2.Zero;
            rotation = 0.0f;
            scale = 1.0f;
            speed = 2.0f;
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Scale first, then rotate about the world origin, then move that origin to the
            // viewport centre plus position. For example, with an 800x600 viewport, position
            // (10,0), scale 1 and rotation 0, the point (0,0) maps to (410,300). Width / 2 is
            // integer division.
            transform =
            Matrix.CreateScale(new Vector3(scale, scale, 0)) *
            Matrix.CreateRotationZ(rotation) *
            Matrix.CreateTranslation(new Vector3(graphicsDevice.Viewport.Width / 2 + position.X, graphicsDevice.Viewport.Height / 2 + position.Y, 0));

            base.Update(gameTime);
        }
    }
}
