/*
 * Runs the extras menu as a game would. Loading sets the screen bounds and builds a beep, plain
 * box art and quotes for the menu. Each frame takes player one's input from the pad, or from the
 * keyboard when no pad is connected, passes it to the menu and exits when the menu returns true.
 * Drawing clears to black and lets the menu draw itself.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFirstLibrary;

namespace Example {
    /// <summary>
    /// A short game that does a game's part for the extras menu: it makes the menu, feeds it the
    /// player's input each frame and draws it. Escape on the menu ends it.
    /// </summary>
    public class ExampleGame : Game {
        #region Fields
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        StandardExtraMenu menu;
        /// <summary>
        /// Only player one is in control, so that pad, or the keyboard standing in for it, is
        /// player 0 for the menu.
        /// </summary>
        ControllingPlayers controllingPlayers = new ControllingPlayers(PlayerIndex.One);

        //without a game pad these keys stand for its buttons
        Keys[] keys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Enter, Keys.Escape };
        /// <summary>
        /// Matched to keys by position, so both arrays need the same length and order: Escape
        /// becomes B, which backs out of a screen and, while browsing, ends the game.
        /// </summary>
        Buttons[] buttons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.A, Buttons.B };
        #endregion

        public ExampleGame() {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent() {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The last argument is the percentage of the viewport kept about its centre; at 1280
            // by 720 the bounds become 1152 by 648 at 64, 36.
            ScreenSize.setBaseScreenSize(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height, 90);
            SpriteFont font = Content.Load<SpriteFont>("Font");

            //a tenth of a second of 880 Hz for the navigation sound
            byte[] tone = new byte[4410];
            // Each pass writes one 16-bit sample, low byte first; 2205 samples at 22050 a second
            // last a tenth of a second.
            for (int i = 0; i < tone.Length / 2; i++) {
                short sample = (short)(Math.Sin(i * 2 * Math.PI * 880 / 22050) * 8000);
                tone[i * 2] = (byte)sample; tone[i * 2 + 1] = (byte)(sample >> 8);
            }

            //plain placeholders for the other games' box art
            Color[] colours = { Color.DarkRed, Color.DarkGreen, Color.DarkBlue };
            Texture2D[] boxArt = colours.Select(c => {
                Texture2D art = new Texture2D(GraphicsDevice, 3, 4);
                art.SetData(Enumerable.Repeat(c, 12).ToArray());
                return art; }).ToArray();
            // One row per box art, in the same order: the quote, then who said it.
            string[,] quotes = { { "A red game that everybody should play at least once.", "Red Review" },
                    { "Green and good.", "Green Weekly" }, { "The bluest game of the year.", "Blue Magazine" } };

            Rectangle screen = ScreenSize.screenBounds;
            menu = new StandardExtraMenu(font, 1f, screen, new SoundEffect(tone, 22050, AudioChannels.Mono), boxArt, quotes,
                    new WordStretcher(Color.Gold), font, 0, screen.Center.ToVector2());
            menu.credits.setCreditsText("Example game made with MyFirstLibrary. Code by the example's authors. Thanks for playing!");
            menu.setTellFriendsMessage("Come and play the example game with me!");
            // A LIVE profile with two friends at player one's index gives the tell-friends row
            // someone to message.
            SignedInGamer.SignIn(PlayerIndex.One, "ExamplePlayer", GamerPrivilegeSetting.Everyone, true, "FirstFriend", "SecondFriend");
        }

        protected override void Update(GameTime gameTime) {
            if (GamePad.GetState(PlayerIndex.One).IsConnected) controllingPlayers.update();
            else {
                KeyboardState keyboard = Keyboard.GetState();
                // This must happen once a frame before menu.update, since a press counts only when
                // this frame's state has the button down and last frame's has it up.
                controllingPlayers.update(0, new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0,
                        buttons.Where((b, i) => keyboard.IsKeyDown(keys[i])).ToArray()));
            }
            if (menu.update(gameTime, controllingPlayers)) Exit();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime) {
            GraphicsDevice.Clear(Color.Black);
            menu.draw(spriteBatch);
            base.Draw(gameTime);
        }

        static void Main() {
            using (ExampleGame game = new ExampleGame()) game.Run();
        }
    }
}
