using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstLibrary {
    /// <summary>
    /// The players in control, first one first, with this frame's and last frame's pad state
    /// of each, so a button counts as pressed only in the frame it goes down.
    /// </summary>
    public class ControllingPlayers {//handles the input of the players in control
        #region Private Fields
        PlayerIndex[] players;
        GamePadState[] current;//this frame's states
        GamePadState[] previous;//last frame's states
        #endregion

        #region Public Fields
        public PlayerIndex[] returnControllingPlayer { get { return players; } }
        #endregion

        #region Constructor
        public ControllingPlayers(params PlayerIndex[] Players) {
            players = Players;
            current = new GamePadState[players.Length]; previous = new GamePadState[players.Length];
        }
        #endregion

        #region Update
        //reads every controlling player's game pad, once a frame
        public void update() {
            for (int i = 0; i < players.Length; i++) {
                update(i, GamePad.GetState(players[i]));
            }
        }

        //takes this frame's state of one player from elsewhere, such as a keyboard
        public void update(int player, GamePadState state) {
            previous[player] = current[player];
            current[player] = state;
        }
        #endregion

        #region Buttons
        //true only in the frame the button went down
        public bool buttonPressed(int player, Buttons button) {
            return current[player].IsButtonDown(button) && previous[player].IsButtonUp(button);
        }
        #endregion
    }
}
