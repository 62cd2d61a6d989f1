using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    /// <summary>
    /// Draws a word whose width swings between its own and a fifth wider, a step each draw,
    /// kept centred on where the unstretched word stands. Called inside the caller's Begin/End.
    /// </summary>
    public class WordStretcher {//stretches the selected word
        #region Private Fields
        Color color;//colour of the stretched word
        float stretch = 1f;//1 is the word's own width
        float step = .01f;//how much the stretch changes each draw
        const float maxStretch = 1.2f;
        #endregion

        #region Constructor
        public WordStretcher(Color Color) {
            color = Color;
        }
        #endregion

        #region Draw
        public void draw(SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, float fontScale) {
            draw(spriteBatch, font, text, position, fontScale, color);
        }

        public void draw(SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, float fontScale, Color Color) {
            stretch += step;
            if (stretch >= maxStretch || stretch <= 1f) {
                stretch = MathHelper.Clamp(stretch, 1f, maxStretch); step = -step; }

            //moving left by half of the extra width keeps the word centred
            position.X -= font.MeasureString(text).X * fontScale * (stretch - 1f) / 2f;
            spriteBatch.DrawString(font, text, position, Color, 0, Vector2.Zero, new Vector2(fontScale * stretch, fontScale), SpriteEffects.None, 0);
        }
        #endregion
    }
}
