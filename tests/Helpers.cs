using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyFirstLibrary.Tests {
    class TestGame : Game {
        public TestGame() { new GraphicsDeviceManager(this); }
    }

    /// <summary>
    /// One game made on one thread, since MonoGame's GL calls must all come from the thread that
    /// made the device; tests hand their graphics work to it.
    /// </summary>
    static class Gpu {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly Lazy<Thread> thread = new Lazy<Thread>(() => {
            Thread t = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            t.Start();
            return t;
        });
        static readonly Lazy<GraphicsDevice> graphics = new Lazy<GraphicsDevice>(() => {
            GraphicsDevice made = null;
            run(() => { TestGame game = new TestGame(); game.RunOneFrame(); made = game.GraphicsDevice; });
            return made;
        });
        static readonly Lazy<SpriteFont> testFont = new Lazy<SpriteFont>(() => {
            SpriteFont made = null;
            run(() => {
                Texture2D glyphs = texture(16, 20, Color.White);
                glyphs.SetData(0, new Rectangle(8, 0, 8, 20), new Color[160], 0, 160);
                List<char> chars = Enumerable.Range(' ', 95).Select(c => (char)c).ToList();
                List<Rectangle> bounds = chars.Select(c => new Rectangle(c == ' ' ? 8 : 0, 0, 8, 20)).ToList();
                made = new SpriteFont(glyphs, bounds, chars.Select(c => new Rectangle(0, 0, 8, 20)).ToList(), chars, 20, 0,
                        chars.Select(c => new Vector3(0, 8, 0)).ToList(), '?');
            });
            return made;
        });

        public static GraphicsDevice device { get { return graphics.Value; } }

        //fixed width: each glyph 8 wide and 20 high, a solid block but the space
        public static SpriteFont font { get { return testFont.Value; } }

        public static void run(Action action) {
            if (Thread.CurrentThread == thread.Value) { action(); return; }
            Exception error = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Throw(error);
        }

        public static Texture2D texture(int width, int height, Color color) {
            Texture2D t = new Texture2D(device, width, height);
            t.SetData(Enumerable.Repeat(color, width * height).ToArray());
            return t;
        }

        /// <summary>
        /// Draws into a 320 by 240 target cleared to black and reads it back, row by row.
        /// </summary>
        public static Color[,] render(Action<SpriteBatch> draw) {
            Color[,] pixels = new Color[240, 320];
            run(() => {
                using RenderTarget2D target = new RenderTarget2D(device, 320, 240);
                using SpriteBatch spriteBatch = new SpriteBatch(device);
                device.SetRenderTarget(target); device.Clear(Color.Black);
                draw(spriteBatch);
                device.SetRenderTarget(null);
                Color[] data = new Color[320 * 240]; target.GetData(data);
                for (int i = 0; i < data.Length; i++) pixels[i / 320, i % 320] = data[i];
            });
            return pixels;
        }

        //the points of one colour within a rectangle of the read-back
        public static List<Point> find(Color[,] pixels, Color color, Rectangle area) {
            List<Point> found = new List<Point>();
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (pixels[y, x] == color) found.Add(new Point(x, y));
            return found;
        }
    }

    /// <summary>
    /// A menu as a game makes it, with the player's pad pressed a frame at a time.
    /// </summary>
    class MenuDriver {
        public static readonly Rectangle screen = new Rectangle(40, 30, 240, 180);
        public StandardExtraMenu menu;
        public ControllingPlayers players;
        public WordStretcher stretcher = new WordStretcher(Color.Red);

        public MenuDriver(PlayerIndex player = PlayerIndex.One, Texture2D[] boxArt = null, string[,] quotes = null, byte alignment = 0) {
            SoundEffect sound = new SoundEffect(new byte[44100], 22050, AudioChannels.Mono);//a second of silence
            players = new ControllingPlayers(player);
            menu = new StandardExtraMenu(Gpu.font, 1f, screen, sound, boxArt ?? new Texture2D[0], quotes ?? new string[0, 2], stretcher, Gpu.font,
                    alignment, new Vector2(160, 100));
        }

        //one frame with the buttons down, then one with none; returns what the first update returned
        public bool press(params Buttons[] buttons) {
            bool back = hold(buttons);
            hold();
            return back;
        }

        public bool hold(params Buttons[] buttons) {
            players.update(0, new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons));
            return menu.update(new GameTime(), players);
        }

        //whether the navigation sound of the menu, or of its catalog, is playing; stops it, so the next check starts fresh
        public bool soundPlayed(object owner = null) {
            owner ??= menu;
            SoundEffectInstance navigation = (SoundEffectInstance)owner.GetType()
                    .GetField("navigation", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
            bool playing = navigation.State == SoundState.Playing;
            navigation.Stop();
            return playing;
        }
    }
}
