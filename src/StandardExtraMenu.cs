/*
 * Runs a three-entry extras menu (credits, other games, tell friends) as a small state machine.
 * update reads button presses through ControllingPlayers with index 0, and either moves the
 * selection, leaves on B, or switches state. Once it has switched, later update and draw calls are
 * forwarded to the Credits or GameCatalog object until that object's update returns true. Entry
 * sizes and positions are computed once in setUp from the font, scale, alignment and anchor, then
 * reused by draw and getMenuBounds. The tell-friends entry opens the message composer through the
 * Guide for the first controlling player.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    public class StandardExtraMenu {//handles the  Credits, Tell Friends and Catalog menu
        #region Public Fields
        public Credits credits;
        public GameCatalog catalog;
        public State getState { get { return state; } }
        /// <summary>
        /// Only the first draw overload uses this colour; the other overload takes its colours as
        /// arguments.
        /// </summary>
        public Color changeUnselectedColor { set { unselectedColor = value; } }

        /// <summary>
        /// In browse the three entries are shown; in credits and catalog, update and draw are
        /// handed to the matching object.
        /// </summary>
        public enum State { browse, credits, catalog};
        #endregion

        #region Private Fields
        float fontScale = .5f;//font size
        State state = State.browse;
        /// <summary>
        /// 0 centres each entry on the anchor, 1 puts its left edge there and 2 its right edge. Any
        /// other value leaves every position at zero.
        /// </summary>
        byte alignment = 0;//alignment of the text
        int selection = 0;//which option is selected

        SpriteFont font;//font
        Rectangle screenBounds;//screen size
        /// <summary>
        /// One instance is shared by every navigation sound in this menu, while the catalog is
        /// given the SoundEffect itself.
        /// </summary>
        SoundEffectInstance navigation;//navigation sounds
        WordStretcher wordStretcher;//the word stretcher class

        Color unselectedColor = Color.Gray;
        
        /// <summary>
        /// Stays Vector2.Zero with the first two constructors, so their entries are laid out around
        /// the origin until changeStringPos moves them.
        /// </summary>
        Vector2 basePosition;//position of the anchor point
        string[] strings;
        Vector2[] stringSize;
        Vector2[] vects;//positions on the screen
        /// <summary>
        /// Sent as it stands by tellFriends; setTellFriendsMessage replaces it.
        /// </summary>
        string tellFriendsMessage = "...";//message that gets sent to friends when we press the button
        #endregion

        #region Constructors
        //standard menu
        public StandardExtraMenu(SpriteFont Font, float FontScale, Rectangle ScreenBounds,
                SoundEffect Navigation, Texture2D[] BoxArt, WordStretcher stretcher, SpriteFont CatalogFont) {
            font = Font; fontScale = FontScale; screenBounds = ScreenBounds; navigation = Navigation.CreateInstance(); wordStretcher = stretcher;

            //setting our the credits
            credits = new Credits(font, fontScale, screenBounds);

            //setting up the catalog
            catalog = new GameCatalog(CatalogFont, screenBounds, Navigation, BoxArt);

            setUp();
        }

        //menu with quotes
        public StandardExtraMenu(SpriteFont Font, float FontScale, Rectangle ScreenBounds, 
                SoundEffect Navigation, Texture2D[] BoxArt, string[,] Quotes, WordStretcher stretcher, SpriteFont CatalogFont){
            font = Font; fontScale = FontScale; screenBounds = ScreenBounds; navigation = Navigation.CreateInstance(); wordStretcher = stretcher;

            //setting our the credits
            credits = new Credits(font, fontScale, screenBounds);

            //setting up the catalog
            catalog = new GameCatalog(CatalogFont, screenBounds, Navigation, BoxArt, Quotes);

            setUp();
        }

        //menu with quotes and new anchor point
        public StandardExtraMenu(SpriteFont Font, float FontScale, Rectangle ScreenBounds,
                SoundEffect Navigation, Texture2D[] BoxArt, string[,] Quotes, WordStretcher stretcher, SpriteFont CatalogFont, byte alignment, Vector2 basePosition) {
            font = Font; fontScale = FontScale; screenBounds = ScreenBounds; navigation = Navigation.CreateInstance(); wordStretcher = stretcher;

            //setting our the credits
            credits = new Credits(font, fontScale, screenBounds);

            //setting up the catalog
            catalog = new GameCatalog(CatalogFont, screenBounds, Navigation, BoxArt, Quotes);

            // Alignment and anchor are stored before setUp so that the layout uses them rather
            // than the defaults.
            this.alignment = alignment;
            this.basePosition = basePosition;
            setUp();
        }

        /// <summary>
        /// Builds the entry list and, for each entry, its scaled size and top-left position.
        /// Entries stack by their own height, with the anchor at the middle of the first row. For
        /// example, height 20 and anchor Y 100 give rows at 90, 110 and 130.
        /// </summary>
        void setUp() {
            //setting up the strings
            strings = new string[3] { "CREDITS", "OTHER GAMES", "TELL FRIENDS" };

            //setting up the string sizes and positions
            stringSize = new Vector2[strings.Length]; vects = new Vector2[strings.Length];
            for (int i = 0; i < vects.Length; i++) {
                stringSize[i] = font.MeasureString(strings[i]) * fontScale;
                switch (alignment) {
                    case 0://center alignment
                        vects[i].X = basePosition.X - stringSize[i].X / 2f;
                        vects[i].Y = (basePosition.Y) + stringSize[i].Y * i - stringSize[i].Y / 2f;
                       
                        break;
                    case 1://right alignment
                        vects[i].X = basePosition.X;
                        vects[i].Y = (basePosition.Y) + stringSize[i].Y * i - stringSize[i].Y / 2f;
                        break;
                    case 2://left alignment
                        vects[i].X = basePosition.X - stringSize[i].X;
                        vects[i].Y = (basePosition.Y) + stringSize[i].Y * i - stringSize[i].Y / 2f;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Re-centres every entry horizontally on topCentre with the same vertical stacking as
        /// setUp, whatever the alignment. basePosition is left unchanged, so a later setUp call
        /// would not keep this placement.
        /// </summary>
        public void changeStringPos(Vector2 topCentre){
            for (int i = 0; i < vects.Length; i++) {
                vects[i].X = topCentre.X - stringSize[i].X / 2f;
                vects[i].Y = topCentre.Y + stringSize[i].Y * i - stringSize[i].Y / 2f;
            }
        }

        #region Get Menu Bounds
        /// <summary>
        /// Returns a rectangle around all entries, padded by the borders on each side. The left
        /// edge comes from the leftmost entry, the width from the widest one, and the height runs
        /// from the first row's top to the last row's top plus the tallest row. For example, rows
        /// at 90, 110 and 130 with height 20 and borderY 10 give Y 80 and height 80.
        /// </summary>
        public Rectangle getMenuBounds(int borderX, int borderY) {
            int x = (int)vects[0].X;
            Vector2 widthHeight = Vector2.Zero;
            Vector2 newVect = Vector2.Zero;

            for (int i = 0; i < vects.Length; i++) {
                newVect = font.MeasureString(strings[i]) * fontScale;
                if (newVect.X > widthHeight.X) widthHeight.X = newVect.X;
                if (newVect.Y > widthHeight.Y) widthHeight.Y = newVect.Y;
                if (vects[i].X < x) x = (int)vects[i].X;
            }
            return new Rectangle(x - borderX, (int)vects[0].Y - borderY,
                    (int)widthHeight.X + borderX * 2, (int)(vects[vects.Length - 1].Y + widthHeight.Y - vects[0].Y) + borderY * 2);
        }
        #endregion

        #region Update
        //update. returns true if we want to go back
        public bool update(GameTime gameTime, ControllingPlayers controllingPlayers) {

            // Returns true only when B is pressed while browsing; closing credits or catalog just
            // goes back to browse.
            switch (state) {
                case State.browse://when looking at the options
                    // The else-if chain handles at most one button per call, checked in the order
                    // B, A, down, up.
                    if (controllingPlayers.buttonPressed(0, Buttons.B)) {//B for back
                        navigation.Play();
                        return true;
                    }
                    else if (controllingPlayers.buttonPressed(0, Buttons.A)) {//select an option
                        navigation.Play();
                        // Credits and catalog only switch state here; their own update and draw
                        // start on the next call.
                        switch (selection) {
                            case 0://show credits
                                state = State.credits; break;
                            case 1://show catalog
                                state = State.catalog; break;
                            case 2://tell friends of our games
                                // State stays browse, so the entry list is still shown after the
                                // composer call.
                                tellFriends(controllingPlayers); break;
                        }
                    }
                    else if (controllingPlayers.buttonPressed(0, Buttons.DPadDown) || controllingPlayers.buttonPressed(0, Buttons.LeftThumbstickDown)) {
                        // The selection stops at the ends instead of wrapping, and the sound plays
                        // only when it actually moves.
                        if (selection < strings.Length - 1) {
                            selection++; navigation.Play(); }
                    }
                    else if (controllingPlayers.buttonPressed(0, Buttons.DPadUp) || controllingPlayers.buttonPressed(0, Buttons.LeftThumbstickUp)) {
                        if (selection > 0) {
                            selection--; navigation.Play(); }
                    }
                    break;
                case State.credits://looking at our credits
                    // A true result from the sub-menu means it wants to close, so control goes
                    // back to the entry list.
                    if (credits.update(gameTime, controllingPlayers)) { state = State.browse; navigation.Play(); } break;
                case State.catalog://looking at other games
                    if (catalog.update(gameTime, controllingPlayers)) { state = State.browse; navigation.Play(); } break;
            }
            return false;
        }
    
        #endregion

        
        #region Draw
        //standard draw method
        public void draw(SpriteBatch spriteBatch) {
            switch (state) {
                case State.browse:
                    // The batch is begun and ended here, so the caller must not have it open,
                    // because a second Begin on an open SpriteBatch throws.
                    spriteBatch.Begin();
                    for (int i = 0; i < strings.Length; i ++ ) {
                        if (i == selection) { 
                            wordStretcher.draw(spriteBatch, font, strings[i], vects[i], fontScale); }//selected options gets drawn with the word stretcher
                        else {
                            spriteBatch.DrawString(font, strings[i], vects[i], unselectedColor, 0, Vector2.Zero, fontScale, SpriteEffects.None, 0); }
                    }
                    spriteBatch.End();
                    break;
                case State.credits://draw our credits
                    // In the sub-menu states the batch is passed on as received, with no Begin
                    // here.
                    credits.draw(spriteBatch); break;
                case State.catalog://draw our catalog
                    catalog.draw(spriteBatch); break;
            }
        }

        //custom draw method
        public void draw(SpriteBatch spriteBatch, Color selected, Color unSelected) {
            // Works like the first overload but uses the caller's colours, so unselectedColor is
            // ignored here.
            switch (state) {
                case State.browse:
                    spriteBatch.Begin();
                    for (int i = 0; i < strings.Length; i++) {
                        if (i == selection) {
                            wordStretcher.draw(spriteBatch, font, strings[i], vects[i], fontScale, selected);
                        }//selected options gets drawn with the word stretcher
                        else {
                            spriteBatch.DrawString(font, strings[i], vects[i], unSelected, 0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
                        }
                    }
                    spriteBatch.End();
                    break;
                case State.credits://draw our credits
                    credits.draw(spriteBatch); break;
                case State.catalog://draw our catalog
                    catalog.draw(spriteBatch); break;
            }
        }

        /// <summary>
        /// Draws the credits with the given colour whatever the current state, and leaves the
        /// menu's state unchanged.
        /// </summary>
        public void drawCredis(SpriteBatch sb, Color color) {
            credits.draw(sb, color);
        }
        #endregion

        #region Tell friends and change message
        public void setTellFriendsMessage(string message) {
            tellFriendsMessage = message;
        }

        /// <summary>
        /// Guide calls are made only when the Guide is not already showing. The outer catch drops
        /// any exception, so a failure here leaves the menu as it was.
        /// </summary>
        void tellFriends(ControllingPlayers controllingPlayers) {
            if (!Guide.IsVisible) {
                try {
                    // Looks up the signed-in profile for the first controlling player; a null
                    // result means nobody is signed in on that controller.
                    SignedInGamer signedInGamer = Gamer.SignedInGamers[controllingPlayers.returnControllingPlayer[0]];
                    
                    if (signedInGamer != null) {
                        // Any setting other than Blocked, including friends-only, lets the
                        // composer open.
                        if (signedInGamer.Privileges.AllowCommunication != GamerPrivilegeSetting.Blocked) {
                            try {
                                // If reading the friends list or opening the composer throws, the
                                // player gets an error box instead.
                                FriendCollection friends = signedInGamer.GetFriends();
                                Guide.ShowComposeMessage(controllingPlayers.returnControllingPlayer[0], tellFriendsMessage, friends);
                            }
                            catch (Exception) {
                                // The box is shown asynchronously with no callback, so whatever
                                // the player picks is ignored.
                                Guide.BeginShowMessageBox("Error", "Unable to send message.", new string[] { "OK" }, 0, MessageBoxIcon.Error, null, null);
                            }
                        }
                        else {
                            Guide.BeginShowMessageBox("Blocked", "Message privileges are blocked for the selected profile.", new string[] { "OK" }, 0,
                                    MessageBoxIcon.Error, null, null);
                        }
                    }
                    else {
                        Guide.BeginShowMessageBox("Profile Required", "You must be signed in with a profile to tell your friends.", new string[] { "OK" }, 0, 
                                MessageBoxIcon.Error, null, null);
                    }
                }
                catch (Exception) {
                    ;
                }
            }
        }
        #endregion
    }
}
