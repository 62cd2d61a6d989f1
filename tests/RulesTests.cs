/*
 * Checks the static screen-size rules and each text-wrapping overload against worked sizes with
 * the fixed-width test font.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstLibrary.Tests {
    public class RulesTests {
        [Fact]
        public void screenBoundsShrinkAboutTheCentreWithTheScaleKeptBetween80And100() {
            ScreenSize.setBaseScreenSize(1280, 720, 90);
            // Scale 90 keeps 90 percent about the centre: 1152 by 648, leaving 64 and 36 on each
            // side.
            Assert.Equal(new Rectangle(64, 36, 1152, 648), ScreenSize.screenBounds);
            ScreenSize.setScreenScale(120);
            ScreenSize.increaseScreenScale();
            // Setting 120 and then increasing still ends at 100, the upper limit.
            Assert.Equal(100, ScreenSize.getScreenScale);
            Assert.Equal(new Rectangle(0, 0, 1280, 720), ScreenSize.screenBounds);
            ScreenSize.setScreenScale(50);
            ScreenSize.reduceScreenScale();
            Assert.Equal(80, ScreenSize.getScreenScale);
            ScreenSize.increaseScreenScale();
            ScreenSize.setBaseScreenSize(1000, 600);//keeps the scale
            // The increase from 80 made 81, so 1000 by 600 becomes 810 by 486 at 95, 57.
            Assert.Equal(new Rectangle(95, 57, 810, 486), ScreenSize.screenBounds);
        }

        [Fact]
        public void wrappingFollowsEachOverloadsRules() {
            // Every glyph of the test font is 8 wide, the space too.
            Rectangle box = new Rectangle(0, 0, 60, 100);
            Assert.Equal("T:\naa bb \ncc ", WrapText.wrapText(Gpu.font, "aa bb cc", "T", box, 10));//one inset: 50 wide
            Assert.Equal("\naaaaaaa ", WrapText.wrapText(Gpu.font, "aaaaaaa", box, 10));
            // Each "aa " is 24 wide, so two words on a line would need 48 of the 40.
            Assert.Equal("T\naa \nbb \ncc ", WrapText.wrapText(Gpu.font, 1f, "aa bb cc", "T", box, 10));//both insets: 40 wide
            // At half scale each glyph is 4 wide, so all nine glyphs, 36 wide, fit in 40.
            Assert.Equal("aa bb cc ", WrapText.wrapText(Gpu.font, .5f, "aa bb cc", box, 10));
            // (80 - 8) / 2 / 8 = 4.5, so five spaces.
            Assert.Equal("     T\naa ", WrapText.wrapTextCentreTitle(Gpu.font, 1f, "aa", "T", new Rectangle(0, 0, 100, 100), 10));
        }
    }
}
