// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in, the Guide overlay
// and the marketplace), which MonoGame does not have. It holds only the members that src/ calls:
// one local gamer signed in on PlayerIndex.One, Guide dialogs on the terminal, and a marketplace
// that always answers unpaid (trial mode).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum GamerPresenceMode
    {
        AtMenu, AtTitle, Awards, CharacterSelect, CustomizingPlayer, InGameStore, Saving,
        ScenarioMode, SettingUpMatch, TutorialMode, Upgrading, WatchingCredits, WonTheGame
    }

    public enum GamerPrivilegeSetting { Blocked, Everyone }

    public enum MessageBoxIcon { Error, Alert }

    public class GamerPrivilegeException : Exception
    {
        public GamerPrivilegeException() : base("The gamer does not have the privilege for this.") { }
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
        public int PresenceValue { get; set; }
    }

    public class GamerPrivileges
    {
        /// <summary>
        /// These are always Everyone and true here, whatever the account, whereas XNA takes them
        /// from the signed-in gamer's privilege settings.
        /// </summary>
        public GamerPrivilegeSetting AllowCommunication { get { return GamerPrivilegeSetting.Everyone; } }
        public bool AllowPurchaseContent { get { return true; } }
    }

    public class SignedOutEventArgs : EventArgs
    {
    }

    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    /// <summary>The one local gamer of this machine.</summary>
    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        internal SignedInGamer(PlayerIndex index)
        {
            PlayerIndex = index;
            Presence = new GamerPresence();
            Privileges = new GamerPrivileges();
        }

        public PlayerIndex PlayerIndex { get; private set; }
        public GamerPresence Presence { get; private set; }
        public GamerPrivileges Privileges { get; private set; }

        /// <summary>Signs this gamer out and raises SignedOut.</summary>
        public void SignOut()
        {
            if (SignedInGamers.Remove(this) && SignedOut != null)
            {
                SignedOut(this, new SignedOutEventArgs());
            }
        }
    }

    public class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        private readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        internal SignedInGamerCollection()
        {
            SignIn();
        }

        /// <summary>The gamer signed in on that pad, or null.</summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { lock (gamers) { return gamers.Find(g => g.PlayerIndex == index); } }
        }

        internal void SignIn()
        {
            lock (gamers)
            {
                if (gamers.Count == 0)
                {
                    gamers.Add(new SignedInGamer(PlayerIndex.One));
                }
            }
        }

        internal bool Remove(SignedInGamer gamer)
        {
            lock (gamers) { return gamers.Remove(gamer); }
        }

        public IEnumerator<SignedInGamer> GetEnumerator()
        {
            lock (gamers) { return new List<SignedInGamer>(gamers).GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An asynchronous result whose wait handle is really signalled when it completes.</summary>
    internal sealed class StandInAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent done = new ManualResetEvent(false);

        public StandInAsyncResult(AsyncCallback callback, object state)
        {
            Callback = callback;
            AsyncState = state;
        }

        public AsyncCallback Callback { get; private set; }
        public object AsyncState { get; private set; }
        public object Value { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return done; } }
        public bool CompletedSynchronously { get; private set; }
        public bool IsCompleted { get; private set; }

        public void Complete(object value, bool synchronously)
        {
            Value = value;
            CompletedSynchronously = synchronously;
            IsCompleted = true;
            done.Set();
        }
    }

    /// <summary>
    /// The Guide overlay on the terminal: dialogs print there and read their answer from standard
    /// input on a background thread; GamerServicesComponent hands the answers back on the game's
    /// thread.
    /// </summary>
    public static class Guide
    {
        private static readonly ConcurrentQueue<StandInAsyncResult> finished = new ConcurrentQueue<StandInAsyncResult>();
        private static volatile bool isVisible;

        /// <summary>There is no purchase here, so the game stays a trial; only a test sets this.</summary>
        public static bool SimulateTrialMode = true;

        /// <summary>
        /// Trial mode here is only the SimulateTrialMode flag, which starts true. In XNA that flag
        /// starts false, and a purchased license ends trial mode.
        /// </summary>
        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return isVisible; } }

        /// <summary>
        /// Both arguments are ignored and PlayerIndex.One is signed in at once with no dialog,
        /// unlike XNA, which shows the sign-in panes.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Gamer.SignedInGamers.SignIn();
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            // The player and defaultText are ignored here, whereas XNA shows defaultText in the
            // on-screen keyboard.
            return Show(title + Environment.NewLine + description, callback, state, line => line);
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return (string)((StandInAsyncResult)result).Value;
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> options = new List<string>(buttons);
            string prompt = title + Environment.NewLine + text;
            for (int i = 0; i < options.Count; i++)
            {
                prompt += Environment.NewLine + (i + 1) + ") " + options[i];
            }
            return Show(prompt, callback, state, line =>
            {
                int number;
                if (int.TryParse(line, out number) && number >= 1 && number <= options.Count)
                {
                    return (int?)(number - 1);
                }
                return null;
            });
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((StandInAsyncResult)result).Value;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            // Only prints a line, where XNA opens the marketplace.
            Console.WriteLine("Purchasing is not available here.");
        }

        public static void ShowComposeMessage(PlayerIndex player, string text, IEnumerable<Gamer> recipients)
        {
            Console.WriteLine("Message: " + text);
        }

        private static IAsyncResult Show(string prompt, AsyncCallback callback, object state, Func<string, object> answer)
        {
            if (isVisible)
            {
                // XNA throws GuideAlreadyVisibleException in this case, not
                // InvalidOperationException.
                throw new InvalidOperationException("A Guide dialog is already open.");
            }
            isVisible = true;
            StandInAsyncResult result = new StandInAsyncResult(callback, state);
            Console.WriteLine(prompt);
            Thread reader = new Thread(() =>
            {
                string line = Console.In.ReadLine();
                result.Complete(line == null ? null : answer(line), false);
                finished.Enqueue(result);
            });
            reader.IsBackground = true;
            reader.Start();
            return result;
        }

        /// <summary>Closes each answered dialog and runs its callback on the calling thread.</summary>
        internal static void DeliverFinished()
        {
            StandInAsyncResult result;
            while (finished.TryDequeue(out result))
            {
                isVisible = false;
                if (result.Callback != null)
                {
                    result.Callback(result);
                }
            }
        }
    }

    /// <summary>Delivers the Guide's finished dialogs on the game's thread.</summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            Guide.DeliverFinished();
            base.Update(gameTime);
        }
    }
}
