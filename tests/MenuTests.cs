/*
 * Drives the extras menu a frame at a time through MenuDriver and checks its states, sounds,
 * layout and drawing read back from the GPU. From the top the rows are credits, catalog and tell
 * friends, so the downs before A choose the screen. Sign-ins and the Guide are shared static
 * state, set by the tell-friends tests before each menu is made.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstLibrary.Tests {
    public class MenuTests {
        /// <summary>
        /// Full-width bands 20 high over the first two rows of a menu placed about (160, 100).
        /// </summary>
        static readonly Rectangle row0 = new Rectangle(0, 90, 320, 20), row1 = new Rectangle(0, 110, 320, 20);

        [Fact]
        public void browsingMovesTheSelectionOpensEachScreenAndGoesBack() {
            MenuDriver d = new MenuDriver();
            d.press(Buttons.DPadDown);
            Assert.True(d.soundPlayed());
            d.press(Buttons.LeftThumbstickDown);
            d.soundPlayed();
            // After two downs the selection is on tell friends, so this third down neither moves
            // it nor plays the sound.
            d.press(Buttons.DPadDown);//already on the last row
            Assert.False(d.soundPlayed());
            d.press(Buttons.DPadUp);
            d.press(Buttons.A);
            Assert.Equal(StandardExtraMenu.State.catalog, d.menu.getState);
            // B on a sub-screen goes back to browsing but returns false, so a game does not exit;
            // only B while browsing, below, returns true.
            Assert.False(d.press(Buttons.B));
            Assert.Equal(StandardExtraMenu.State.browse, d.menu.getState);
            d.press(Buttons.DPadUp);
            d.press(Buttons.A);
            Assert.Equal(StandardExtraMenu.State.credits, d.menu.getState);
            d.press(Buttons.B);
            Assert.Equal(StandardExtraMenu.State.browse, d.menu.getState);
            Assert.True(d.press(Buttons.B));
        }

        [Fact]
        public void aHeldButtonActsOnce() {
            MenuDriver d = new MenuDriver();
            // The down held over two frames counts once, so A opens the catalog on row 1; counted
            // twice it would be on tell friends.
            d.hold(Buttons.DPadDown); d.hold(Buttons.DPadDown); d.hold();
            d.press(Buttons.A);
            Assert.Equal(StandardExtraMenu.State.catalog, d.menu.getState);
        }

        [Fact]
        public void rowsAreLaidOutByAlignmentAndBoundedByTheirBorders() {
            // Rows 56, 88 and 96 wide and 20 high about (160, 100): the rows start at Y 90, 110 and 130.
            Assert.Equal(new Rectangle(112, 85, 96, 70), new MenuDriver(alignment: 0).menu.getMenuBounds(0, 5));
            // With alignment 1 the rows start at X 160, and the horizontal border 10 puts the
            // bounds at 150, 116 wide.
            Assert.Equal(new Rectangle(150, 90, 116, 60), new MenuDriver(alignment: 1).menu.getMenuBounds(10, 0));
            Assert.Equal(new Rectangle(64, 90, 96, 60), new MenuDriver(alignment: 2).menu.getMenuBounds(0, 0));
            StandardExtraMenu moved = new MenuDriver(alignment: 1).menu;
            moved.changeStringPos(new Vector2(100, 40));
            // After the move the 60 rows start at Y 30, ten above the new Y, and the 96-wide span
            // runs from 52 to 148.
            Assert.Equal(new Rectangle(52, 30, 96, 60), moved.getMenuBounds(0, 0));
        }

        [Fact]
        public void theSelectedRowIsStretchedInTheStretchersColourAndTheOthersInTheirs() {
            MenuDriver d = new MenuDriver();
            d.menu.changeUnselectedColor = Color.Blue;
            // Ten draws in one render advance the stretcher ten steps, to a stretch of about 1.1.
            Color[,] pixels = Gpu.render(sb => { for (int i = 0; i < 10; i++) d.menu.draw(sb); });
            var red = Gpu.find(pixels, Color.Red, row0);
            Assert.Empty(Gpu.find(pixels, Color.Blue, row0));
            Assert.NotEmpty(Gpu.find(pixels, Color.Blue, row1));
            // CREDITS stands from 132 to 188 unstretched; ten steps make it wider about the same centre.
            Assert.True(red.Min(p => p.X) < 131 && red.Max(p => p.X) > 188);
            // At 1.1 the word is about 61.6 wide and moved left 2.8, spanning about 129.2 to
            // 190.8, so min plus max near 320 keeps its middle at 160.
            Assert.InRange(red.Min(p => p.X) + red.Max(p => p.X), 318, 322);

            pixels = Gpu.render(sb => d.menu.draw(sb, Color.Lime, Color.Yellow));
            Assert.NotEmpty(Gpu.find(pixels, Color.Lime, row0));
            Assert.NotEmpty(Gpu.find(pixels, Color.Yellow, row1));
            Assert.Empty(Gpu.find(pixels, Color.Red, row0));
        }

        [Fact]
        public void creditsAreWrappedInsideTheScreenInTheColourGiven() {
            MenuDriver d = new MenuDriver();
            d.menu.credits.setCreditsText("Made by the tests of the library, with thanks to everyone who played it");
            d.press(Buttons.A);
            Assert.Equal(StandardExtraMenu.State.credits, d.menu.getState);
            Color[,] pixels = Gpu.render(sb => d.menu.drawCredis(sb, Color.Lime));
            var all = Gpu.find(pixels, Color.Lime, new Rectangle(0, 0, 320, 240));
            // Equal counts mean every lime pixel of the whole target lies inside the screen
            // rectangle.
            Assert.Equal(all.Count, Gpu.find(pixels, Color.Lime, MenuDriver.screen).Count);
            Assert.True(all.Max(p => p.Y) >= 90);//the text needed more than one line below the title
            Assert.NotEmpty(Gpu.find(Gpu.render(sb => d.menu.draw(sb)), Color.White, MenuDriver.screen));
            d.press(Buttons.B);
            Assert.Equal(StandardExtraMenu.State.browse, d.menu.getState);
        }

        [Fact]
        public void theCatalogShowsOneGameAtATimeWithItsQuote() {
            MenuDriver d = null;
            // The box-art textures must be made on the graphics thread, so the driver is built
            // inside Gpu.run.
            Gpu.run(() => d = new MenuDriver(boxArt: new[] { Gpu.texture(4, 4, Color.Red), Gpu.texture(4, 4, Color.Blue) },
                    quotes: new string[,] { { "Great", "Ann" }, { "Fine", "Bob" } }));
            d.press(Buttons.DPadDown); d.press(Buttons.A);
            Assert.Equal(StandardExtraMenu.State.catalog, d.menu.getState);
            Rectangle lower = new Rectangle(40, 120, 240, 90);
            Color[,] pixels = Gpu.render(sb => d.menu.draw(sb));
            // The 4 by 4 art scales by the smaller of 240/4 and 90/4, 22.5, to a 90 square centred
            // on 160, 75, the middle of the upper half.
            Assert.Equal(Color.Red, pixels[75, 160]);
            Assert.NotEmpty(Gpu.find(pixels, Color.White, lower));
            d.press(Buttons.DPadRight);
            Assert.True(d.soundPlayed(d.menu.catalog));
            Assert.Equal(Color.Blue, Gpu.render(sb => d.menu.draw(sb))[75, 160]);
            // The blue game is already the last one, so the thumbstick press neither moves the
            // selection nor plays the sound.
            d.press(Buttons.LeftThumbstickRight);
            Assert.False(d.soundPlayed(d.menu.catalog));
            Assert.Equal(Color.Blue, Gpu.render(sb => d.menu.draw(sb))[75, 160]);
            d.press(Buttons.B);
            Assert.Equal(StandardExtraMenu.State.browse, d.menu.getState);
        }

        [Fact]
        public void tellFriendsSendsTheMessageToTheProfilesFriends() {
            SignedInGamer.SignIn(PlayerIndex.One, "Player", GamerPrivilegeSetting.FriendsOnly, true, "Ann", "Bob");
            MenuDriver d = new MenuDriver(PlayerIndex.One);
            d.menu.setTellFriendsMessage("Play it");
            d.press(Buttons.DPadDown); d.press(Buttons.DPadDown); d.press(Buttons.A);
            // The message names the profile at the menu's player and each friend given at sign-in.
            Assert.Equal("Message from Player to Ann, Bob: Play it", Guide.LastComposeMessage);
            Assert.Equal(StandardExtraMenu.State.browse, d.menu.getState);
        }

        [Fact]
        public void tellFriendsSaysWhyItCannotSend() {
            SignedInGamer.SignIn(PlayerIndex.Two, "Quiet", GamerPrivilegeSetting.Blocked, true);
            // Signed in, but not to LIVE, so asking for its friends throws, and the test expects
            // an Error box for it.
            SignedInGamer.SignIn(PlayerIndex.Three, "Local", GamerPrivilegeSetting.Everyone, false);
            Assert.StartsWith("Blocked:", tellFriends(PlayerIndex.Two));
            Guide.IsVisible = true;
            Assert.StartsWith("Blocked:", tellFriends(PlayerIndex.Four));//nothing new is shown over the Guide
            Guide.IsVisible = false;
            // No profile is signed in at player four, so the menu asks for one.
            Assert.StartsWith("Profile Required:", tellFriends(PlayerIndex.Four));
            Assert.StartsWith("Error:", tellFriends(PlayerIndex.Three));
        }

        /// <summary>
        /// Each call builds a fresh menu for that player and returns the last message box text,
        /// which stays from the earlier call when no box is shown.
        /// </summary>
        static string tellFriends(PlayerIndex player) {
            MenuDriver d = new MenuDriver(player);
            d.press(Buttons.DPadDown); d.press(Buttons.DPadDown); d.press(Buttons.A);
            return Guide.LastMessageBox;
        }
    }
}
