/*
 * Keeps a centred, shrunken copy of a base screen size. The scale percent is held between 80 and
 * 100, and each change to it or to the base size recomputes the public screenBounds rectangle.
 * screenBounds stays all zero until setBaseScreenSize has been called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    public static class ScreenSize {//handles custom screen sizes
        #region Private varialbes
        /// <summary>
        /// Held as a whole percent. Only setScreenScale and the step methods change it, and each
        /// keeps it within 80 to 100.
        /// </summary>
        private static byte screenScale = 100;//scale of the screen, 80 % - 100 %
        static int baseWidth;
        static int baseHeight;
        #endregion

        #region Public Variables
        public static byte getScreenScale { get { return screenScale; } }
        public static Rectangle screenBounds;
        #endregion

        #region Set Screen Size
        public static void setBaseScreenSize(int width, int height) {
            baseWidth = width; baseHeight = height;
            setScreenBounds();
        }

        /// <summary>
        /// Goes through setScreenScale, so the given scale is clamped and the bounds are recomputed
        /// in one step.
        /// </summary>
        public static void setBaseScreenSize(int width, int height, byte scale){
            baseWidth = width; baseHeight = height;
            setScreenScale(scale);
        }

        /// <summary>
        /// Shrinks the base size by the scale and splits the leftover margin evenly on both sides.
        /// For example, base 1280x720 at 90 gives X 64, Y 36, width 1152 and height 648.
        /// </summary>
        static void setScreenBounds() {
            // screenBounds is a static field, not a property, so its members can be set in place.
            screenBounds.X = (int)(baseWidth * ((1 - screenScale / 100f) / 2f)); 
            screenBounds.Y = (int)(baseHeight * ((1 - screenScale / 100f) / 2f)); 
            screenBounds.Width = (int)(baseWidth * (screenScale / 100f)); 
            screenBounds.Height = (int)(baseHeight * (screenScale / 100f));
        }
        #endregion

        #region Screen Scale
        public static void setScreenScale(byte scale) {
            screenScale = scale;
            if (screenScale < 80) screenScale = 80;
            else if (screenScale > 100) screenScale = 100;
            setScreenBounds();
        }

        /// <summary>
        /// Steps by one percent and skips the recompute when the scale is already at the limit.
        /// </summary>
        public static void reduceScreenScale() {
            if (screenScale > 80) {
                screenScale -= 1;
                setScreenBounds();
            }
        }

        public static void increaseScreenScale() {
            if (screenScale < 100) {
                screenScale += 1;
                setScreenBounds();
            }
        }
        #endregion
    }
}
