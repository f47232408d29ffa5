using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using OCD;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OCD.Tests
{
    /// <summary>
    /// Runs the one Game1 of the test run on a thread of its own (its window and GL context belong
    /// to that thread) and lets tests step it a frame at a time.
    /// </summary>
    public sealed class GameHost
    {
        private static readonly Lazy<GameHost> instance = new Lazy<GameHost>(() => new GameHost());
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        public static GameHost Instance { get { return instance.Value; } }

        public Game1 Game { get; private set; }

        private GameHost()
        {
            Environment.SetEnvironmentVariable("OCD_SAVE_DIR", Path.Combine(Path.GetTempPath(), "ocd-tests-" + Guid.NewGuid()));
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            Do(() => { Game = new Game1(); Game.RunOneFrame(); });
        }

        /// <summary>Runs the action on the game's thread and waits for it.</summary>
        public void Do(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new Exception("On the game's thread: " + error.Message, error);
            }
        }

        public T Get<T>(Func<T> get)
        {
            T value = default(T);
            Do(() => value = get());
            return value;
        }

        public void Frames(int count)
        {
            Do(() => { for (int i = 0; i < count; i++) Game.RunOneFrame(); });
        }

        /// <summary>Steps the game until the condition holds, at most for the given seconds.</summary>
        public void FramesUntil(Func<bool> condition, double seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Get(condition))
            {
                Assert.True(DateTime.Now < end, "the game did not reach the expected state in time");
                Frames(1);
            }
        }

        public T Service<T>()
        {
            return (T)Game.Services.GetService(typeof(T));
        }

        /// <summary>Puts the given input service in place of the game's, and returns the one it replaced.</summary>
        public IInputInterface UseInput(IInputInterface input)
        {
            IInputInterface replaced = null;
            Do(() =>
            {
                replaced = Service<IInputInterface>();
                Game.Services.RemoveService(typeof(IInputInterface));
                Game.Services.AddService(typeof(IInputInterface), input);
            });
            return replaced;
        }

        public StateManager States
        {
            get
            {
                foreach (IGameComponent component in Game.Components)
                {
                    if (component is StateManager) return (StateManager)component;
                }
                return null;
            }
        }

        public List<BaseState> Stack
        {
            get { return (List<BaseState>)typeof(StateManager).GetField("stateList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(States); }
        }

        public BaseState Top
        {
            get { List<BaseState> stack = Stack; return stack[stack.Count - 1]; }
        }

        /// <summary>
        /// Starts over as signing out does, with a cleared profile, trial mode set as asked and a
        /// signed-in gamer.
        /// </summary>
        public void Reset(bool trial = true)
        {
            Do(() =>
            {
                Guide.SimulateTrialMode = trial;
                SignedInGamer gamer = Gamer.SignedInGamers[PlayerIndex.One];
                if (gamer != null) gamer.SignOut();
                Guide.ShowSignIn(1, false);
                Service<IProfileInterface>().ClearProfile();
            });
        }

        /// <summary>
        /// Starts over and loads the profile through the storage step as the title does, then
        /// waits for the main menu.
        /// </summary>
        public void StartAtMainMenu(bool trial = true)
        {
            Reset(trial);
            Push(states => new StorageState(states, Gamer.SignedInGamers[PlayerIndex.One], true));
            FramesUntil(() => Top is MainMenuState);
        }

        /// <summary>Puts a new character in the first slot and makes it the current one.</summary>
        public Character AddCharacter(CharacterClass characterClass = CharacterClass.WARRIOR)
        {
            Character character = new Character(characterClass, "Tester");
            IProfileInterface profile = Service<IProfileInterface>();
            profile.GetCharacters()[0] = character;
            profile.SetCurrentCharacter(0);
            return character;
        }

        /// <summary>Pushes a state built on the game's thread, as a menu does.</summary>
        public T Push<T>(Func<StateManager, T> create) where T : BaseState
        {
            T state = null;
            Do(() => { state = create(States); States.Push(state); });
            return state;
        }
    }
}
