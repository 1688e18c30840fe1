// Stand-in for the Xbox-only Microsoft.Xna.Framework.GamerServices: sign-in, Guide, marketplace
// and trial. One local profile (the user's login name) is signed in on pad 1, the other pads have
// nobody, there is no Guide overlay, and the game is never bought: it stays in trial.
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent = true;
    }

    public class Gamer
    {
        public string Gamertag { get; internal set; }
        public static SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public GamerPrivileges Privileges = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        //The local profile on pad 1; null while signed out (only a test signs it out)
        internal SignedInGamer Local = new SignedInGamer { Gamertag = Environment.UserName };
        internal bool SignedIn = true;

        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One && SignedIn ? Local : null; }
        }
    }

    public static class Guide
    {
        //Only a test clears it
        internal static bool SimulateTrialMode = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Gamer.SignedInGamers.SignedIn = true;
        }

        //No marketplace here: nothing is sold
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        //The selector completes at once with the machine's disk
        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageDevice());
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }
}
