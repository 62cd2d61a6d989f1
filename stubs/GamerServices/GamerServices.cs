// Stand-in for XNA's GamerServices (Xbox LIVE sign-in profiles, friends lists and the Guide),
// which MonoGame does not have. Profiles are signed in by the caller through SignedInGamer.SignIn;
// what the Guide would show over the game is written to standard output and kept for the caller.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices {
    public enum GamerPrivilegeSetting { Blocked, FriendsOnly, Everyone }

    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public class Gamer {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
        public string Gamertag { get; internal set; }
    }

    public class FriendCollection : ReadOnlyCollection<Gamer> {
        internal FriendCollection(IList<Gamer> friends) : base(friends) { }
    }

    public class GamerPrivileges {
        public GamerPrivilegeSetting AllowCommunication { get; internal set; }
    }

    public class SignedInGamer : Gamer {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
        bool isSignedInToLive;
        string[] friends;

        /// <summary>
        /// Signs a profile in at the given index, replacing whoever was there.
        /// </summary>
        public static SignedInGamer SignIn(PlayerIndex index, string gamertag, GamerPrivilegeSetting allowCommunication,
                bool isSignedInToLive, params string[] friends) {
            SignedInGamer gamer = new SignedInGamer { Gamertag = gamertag, isSignedInToLive = isSignedInToLive, friends = friends };
            gamer.Privileges.AllowCommunication = allowCommunication;
            SignedInGamers.gamers[index] = gamer;
            return gamer;
        }

        public FriendCollection GetFriends() {
            // A local profile has no friends list.
            if (!isSignedInToLive) throw new InvalidOperationException(Gamertag + " is not signed in to LIVE.");
            return new FriendCollection(friends.Select(f => new Gamer { Gamertag = f }).ToList());
        }
    }

    public class SignedInGamerCollection {
        internal readonly Dictionary<PlayerIndex, SignedInGamer> gamers = new Dictionary<PlayerIndex, SignedInGamer>();

        public SignedInGamer this[PlayerIndex index] {
            get { return gamers.TryGetValue(index, out SignedInGamer gamer) ? gamer : null; }
        }
    }

    public static class Guide {
        /// <summary>
        /// Whether the Guide is over the game; nothing here opens or closes it but the caller.
        /// </summary>
        public static bool IsVisible { get; set; }
        public static string LastComposeMessage { get; private set; }
        public static string LastMessageBox { get; private set; }

        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients) {
            LastComposeMessage = "Message from " + Gamer.SignedInGamers[player]?.Gamertag + " to "
                    + string.Join(", ", recipients.Select(r => r.Gamertag)) + ": " + text;
            Console.WriteLine(LastComposeMessage);
        }

        public static void BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton,
                MessageBoxIcon icon, AsyncCallback callback, object state) {
            LastMessageBox = title + ": " + text;
            Console.WriteLine(LastMessageBox);
        }
    }
}
