using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    /// <summary>
    /// Greedy wrapping: words are split on single spaces only and a new line starts when the next
    /// word would not fit.
    /// </summary>
    public static class WrapText {//wraps text inside of a confined space
        #region Wrap Text (without font scale)
        public static string wrapText(SpriteFont font, string text, string title, Rectangle textBox, int inset) {
            //function is just like below, however it also places the title on the first line

            string[] words = text.Split(' ');

            StringBuilder sb = new StringBuilder();

            float lineWidth = 0f;

            // Only one inset is taken off here, while the scaled overloads take it off both sides.
            float maxLineWidth = textBox.Width - inset;

            float spaceWidth = font.MeasureString(" ").X;

            // The title gets a colon added and always sits on its own first line, which is not
            // counted toward line width.
            sb.Append(title + ":\n");//title

            foreach (string word in words) {
                Vector2 size = font.MeasureString(word);

                // Strict less-than, so a word exactly filling the remaining width moves to the
                // next line.
                if (lineWidth + size.X < maxLineWidth) {
                    sb.Append(word + " ");
                    lineWidth += size.X + spaceWidth;
                }
                else {
                    // A word wider than the box is still placed whole on its own line, and every
                    // word is followed by a space, including the last.
                    sb.Append("\n" + word + " ");
                    lineWidth = size.X + spaceWidth;
                }
            }
            return sb.ToString();
        }

        //string returns our wrapped text
        public static string wrapText(SpriteFont font, string text, Rectangle textBox, int inset) {
            /* function takes in a paragraph with a textbox size, and an inset 
             * and returns a string that is the same paragraph but with the correct wrapping set */

            //splitting our sentece by the ' ' character into an array of single words
            string[] words = text.Split(' ');

            //our final string with all the new lines
            StringBuilder sb = new StringBuilder();

            //keeps track of the width of our line
            float lineWidth = 0f;

            //how wide can our lines get before we should wrap them
            float maxLineWidth = textBox.Width - inset;

            //how big is a single space
            float spaceWidth = font.MeasureString(" ").X;

            //for each word in our array
            foreach (string word in words) {
                //calculating our size vector to avoid running this calcuation multiple times
                Vector2 size = font.MeasureString(word);

                // When the first word does not fit, the result begins with a newline because
                // lineWidth is still zero.
                if (lineWidth + size.X < maxLineWidth) {
                    //check if we can fit our word in our box
                    sb.Append(word + " ");
                    lineWidth += size.X + spaceWidth;
                }
                else {
                    //we can't fit our word, start a new line
                    sb.Append("\n" + word + " ");
                    lineWidth = size.X + spaceWidth;
                }
            }
            return sb.ToString();//return our wrapped string
        }
        #endregion

        #region wrapText with font scale
        public static string wrapText(SpriteFont font, float scale, string text, Rectangle textBox, int inset) {
            //this function is the same as above however it factors in the font scale. 

            string[] words = text.Split(' ');
            StringBuilder sb = new StringBuilder();
            float lineWidth = 0f;
            // With width 400, inset 20 and scale 0.5, lines wrap before 360 pixels of scaled text.
            float maxLineWidth = textBox.Width - inset * 2;
            float spaceWidth = font.MeasureString(" ").X * scale;
            foreach (string word in words) {
                Vector2 size = font.MeasureString(word) * scale;
                if (lineWidth + size.X < maxLineWidth) { sb.Append(word + " "); lineWidth += size.X + spaceWidth; }
                else { sb.Append("\n" + word + " ");lineWidth = size.X + spaceWidth; }
            }
            return sb.ToString();
        }

        public static string wrapText(SpriteFont font, float scale, string text, string title, Rectangle textBox, int inset) {
            string[] words = text.Split(' ');
            StringBuilder sb = new StringBuilder();
            float lineWidth = 0f;
            float maxLineWidth = textBox.Width - inset * 2;
            float spaceWidth = font.MeasureString(" ").X * scale;
            sb.Append(title + "\n");
            foreach (string word in words) {
                Vector2 size = font.MeasureString(word) * scale;
                if (lineWidth + size.X < maxLineWidth) { sb.Append(word + " "); lineWidth += size.X + spaceWidth; }
                else { sb.Append("\n" + word + " "); lineWidth = size.X + spaceWidth; }
            }
            return sb.ToString();
        }

        public static string wrapTextCentreTitle(SpriteFont font, float scale, string text, string title, Rectangle textBox, int inset) {
            string[] words = text.Split(' ');
            StringBuilder sb = new StringBuilder();
            float lineWidth = 0f;
            float maxLineWidth = textBox.Width - inset * 2;
            float spaceWidth = font.MeasureString(" ").X * scale;

            //calulating how much space we want for our title
            float centreOffset = (maxLineWidth - font.MeasureString(title).X * scale) * .5f / spaceWidth;

            // The comparison with a float rounds up, so 3.2 adds four spaces.
            for (int i = 0; i < centreOffset; i++) {
                sb.Append(" ");//adds spaces to our offset
            }

            sb.Append(title + "\n");

            foreach (string word in words) {
                Vector2 size = font.MeasureString(word) * scale;
                if (lineWidth + size.X < maxLineWidth) {sb.Append(word + " "); lineWidth += size.X + spaceWidth; }
                else {sb.Append("\n" + word + " ");lineWidth = size.X + spaceWidth; }
            }
            return sb.ToString();
        }
        #endregion
    }
}
