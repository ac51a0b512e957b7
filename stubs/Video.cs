// Stand-in for XNA's video playback (Microsoft.Xna.Framework.Media.Video and VideoPlayer).
// MonoGame DesktopGL has no video: its own Video and VideoPlayer throw NotImplementedException. These two types
// take XNA's names, so the game's code binds to them unchanged. A Video is read from the .xnb that the content
// builder writes for the clip, through a reader that the player registers itself; the player shows no picture:
// GetTexture is a blank frame of the video's size.
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

#pragma warning disable CS0436 // these types are meant to stand in for MonoGame's of the same names

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        public int Width, Height;
        public GraphicsDevice GraphicsDevice;
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            input.ReadObject<string>(); // file name
            input.ReadObject<int>(); // duration in ms
            video.Width = input.ReadObject<int>();
            video.Height = input.ReadObject<int>();
            input.ReadObject<float>(); // frames per second
            input.ReadObject<int>(); // soundtrack type
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            video.GraphicsDevice = graphics.GraphicsDevice;
            return video;
        }
    }

    public class VideoPlayer
    {
        public MediaState State = MediaState.Stopped;
        public Video Video;
        Texture2D frame;

        // Content.Load<Video> reads the clip through this file's reader from now on (a game's Dispose forgets it)
        public VideoPlayer()
        {
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.VideoReader", () => new VideoReader());
        }

        public void Play(Video video)
        {
            Video = video;
            State = MediaState.Playing;
        }

        public void Pause()
        {
            State = MediaState.Paused;
        }

        // A blank (black) frame of the video's size; the content builder may record the size as 0, then 1 x 1
        public Texture2D GetTexture()
        {
            if (frame == null)
            {
                frame = new Texture2D(Video.GraphicsDevice, Math.Max(1, Video.Width), Math.Max(1, Video.Height));
                Color[] black = new Color[frame.Width * frame.Height];
                Array.Fill(black, Color.Black);
                frame.SetData(black);
            }
            return frame;
        }
    }
}
