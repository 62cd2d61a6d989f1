using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    /// <summary>
    /// The game's credits under a centred "CREDITS" title, wrapped within the screen bounds.
    /// Its draws begin and end their own batch.
    /// </summary>
    public class Credits {//handles the credits screen
        #region Private Fields
        SpriteFont font;//font
        float fontScale;//font size
        Rectangle screenBounds;//screen size
        int inset = 20;//space between the text and the sides of the screen
        string creditsText = "...";//the game's credits
        string wrappedText;//credits text with the new lines set
        #endregion

        #region Constructor
        public Credits(SpriteFont Font, float FontScale, Rectangle ScreenBounds) {
            font = Font; fontScale = FontScale; screenBounds = ScreenBounds;
            // Wraps the placeholder so wrappedText is set before any draw.
            setCreditsText(creditsText);
        }
        #endregion

        #region Change Credits
        public void setCreditsText(string text) {
            creditsText = text;
            // Wrapped once per text here, not every draw; the title gets a centred line of its own
            // above the text.
            wrappedText = WrapText.wrapTextCentreTitle(font, fontScale, creditsText, "CREDITS", screenBounds, inset);
        }
        #endregion

        #region Update
        //returns true if we want to go back
        public bool update(GameTime gameTime, ControllingPlayers controllingPlayers) {
            // Only the first controlling player can go back.
            return controllingPlayers.buttonPressed(0, Buttons.B);//B for back
        }
        #endregion

        #region Draw
        public void draw(SpriteBatch spriteBatch) {
            draw(spriteBatch, Color.White);
        }

        public void draw(SpriteBatch spriteBatch, Color color) {
            spriteBatch.Begin();
            // The lines were wrapped to leave the inset on both sides, so the text starts one
            // inset in from the left edge.
            spriteBatch.DrawString(font, wrappedText, new Vector2(screenBounds.X + inset, screenBounds.Y), color, 0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
            spriteBatch.End();
        }
        #endregion
    }
}
