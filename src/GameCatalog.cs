using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    /// <summary>
    /// Shows one of the other games at a time: its box art in the upper half of the screen
    /// bounds and, where quotes were given, its quote below. Its draw begins and ends its own batch.
    /// </summary>
    public class GameCatalog {//handles the catalog of other games
        #region Private Fields
        SpriteFont font;//font
        SoundEffectInstance navigation;//navigation sounds
        Texture2D[] boxArt;//one per game
        string[] quotes;//each game's quote, wrapped under who said it
        Rectangle upper;//where the box art goes
        Rectangle lower;//where the quote goes
        int selection = 0;//which game is shown
        int inset = 20;//space between the quote and the sides of the screen
        #endregion

        #region Constructors
        public GameCatalog(SpriteFont Font, Rectangle ScreenBounds, SoundEffect Navigation, Texture2D[] BoxArt) {
            font = Font; navigation = Navigation.CreateInstance(); boxArt = BoxArt;
            upper = new Rectangle(ScreenBounds.X, ScreenBounds.Y, ScreenBounds.Width, ScreenBounds.Height / 2);
            lower = new Rectangle(ScreenBounds.X, upper.Bottom, ScreenBounds.Width, ScreenBounds.Height - upper.Height);
        }

        //catalog with quotes: Quotes[game, 0] is the quote, Quotes[game, 1] who said it
        public GameCatalog(SpriteFont Font, Rectangle ScreenBounds, SoundEffect Navigation, Texture2D[] BoxArt, string[,] Quotes)
                : this(Font, ScreenBounds, Navigation, BoxArt) {
            quotes = new string[Quotes.GetLength(0)];
            for (int i = 0; i < quotes.Length; i++) {
                quotes[i] = WrapText.wrapText(font, Quotes[i, 0], Quotes[i, 1], lower, inset); }
        }
        #endregion

        #region Update
        //returns true if we want to go back
        public bool update(GameTime gameTime, ControllingPlayers controllingPlayers) {
            if (controllingPlayers.buttonPressed(0, Buttons.B)) return true;//B for back
            if (controllingPlayers.buttonPressed(0, Buttons.DPadRight) || controllingPlayers.buttonPressed(0, Buttons.LeftThumbstickRight)) {
                if (selection < boxArt.Length - 1) {
                    selection++; navigation.Play(); }
            }
            else if (controllingPlayers.buttonPressed(0, Buttons.DPadLeft) || controllingPlayers.buttonPressed(0, Buttons.LeftThumbstickLeft)) {
                if (selection > 0) {
                    selection--; navigation.Play(); }
            }
            return false;
        }
        #endregion

        #region Draw
        public void draw(SpriteBatch spriteBatch) {
            Texture2D art = boxArt[selection];
            //the box art fills as much of the upper half as it can, centred there
            float scale = Math.Min(upper.Width / (float)art.Width, upper.Height / (float)art.Height);
            Vector2 size = new Vector2(art.Width, art.Height) * scale;

            spriteBatch.Begin();
            spriteBatch.Draw(art, upper.Center.ToVector2() - size / 2f, null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            if (quotes != null) spriteBatch.DrawString(font, quotes[selection], new Vector2(lower.X + inset, lower.Y), Color.White);
            spriteBatch.End();
        }
        #endregion
    }
}
