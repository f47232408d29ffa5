using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
    /// <summary>
    /// An implementation of the input behavior used by StateManager
    /// </summary>
    public class InputManager : GameComponent, IInputInterface
    {
        /// <summary>
        /// This is the amount of time in milliseconds that the RepeatAction will delay before starting to operate
        /// </summary>
        public static int REPEAT_DELAY = 250;

        /// <summary>
        /// This constant is used to figure the value of the dead zone in the analog sticks of the GamePad
        /// </summary>
        public static float DEAD_ZONE = .25f;

        #region states

        /// <summary>
        /// GamePadState of the first controller from the last frame
        /// </summary>
        GamePadState lastPadState1;

        /// <summary>
        /// GamePadState of the second controller from the last frame
        /// </summary>
        GamePadState lastPadState2;

        /// <summary>
        /// GamePadState of the third controller from the last frame
        /// </summary>
        GamePadState lastPadState3;

        /// <summary>
        /// GamePadState of the fourth controller from the last frame
        /// </summary>
        GamePadState lastPadState4;

        /// <summary>
        /// GamePadState of the first controller from the current frame
        /// </summary>
        GamePadState currentPadState1;

        /// <summary>
        /// GamePadState of the second controller from the current frame
        /// </summary>
        GamePadState currentPadState2;

        /// <summary>
        /// GamePadState of the third controller from the current frame
        /// </summary>
        GamePadState currentPadState3;

        /// <summary>
        /// GamePadState of the fourth controller from the current frame
        /// </summary>
        GamePadState currentPadState4;

        /// <summary>
        /// KeyboardState from the last frame
        /// </summary>
        KeyboardState lastKeyboardState;

        /// <summary>
        /// KeyboardState from the current frame
        /// </summary>
        KeyboardState currentKeyboardState;

        /// <summary>
        /// MouseState from the last frame
        /// </summary>
        MouseState lastMouseState;

        /// <summary>
        /// MouseState from the current frame
        /// </summary>
        MouseState currentMouseState;
        #endregion

        /// <summary>
        /// Constructor for an InputManager object
        /// </summary>
        /// <param name="game">Game object that passes down the game delegate to this component</param>
        public InputManager(Game game)
            : base(game)
        { }

        /// <summary>
        /// Method called every frame
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            //Assign the last frame's controller state
            lastPadState1 = currentPadState1;
            // Copying current into last before polling is what makes last one frame behind. If
            // these copies are swapped with the polls below, last and current hold the same state
            // and no press or release edge is seen.
            lastPadState2 = currentPadState2;
            lastPadState3 = currentPadState3;
            lastPadState4 = currentPadState4;

            //Assign the last frame's keyboard and mouse state
            lastKeyboardState = currentKeyboardState;
            // The mouse and keyboard copies follow the same rule as the pads. Here it is the
            // previous frame's snapshot that is kept, before it gets overwritten.
            lastMouseState = currentMouseState;

            //Get the new states of the GamePad
            currentPadState1 = GamePad.GetState(PlayerIndex.One, GamePadDeadZone.IndependentAxes);
            // IndependentAxes applies the library's own dead zone to each stick axis on its own.
            // The DEAD_ZONE field is not read anywhere in this method.
            currentPadState2 = GamePad.GetState(PlayerIndex.Two, GamePadDeadZone.IndependentAxes);
            currentPadState3 = GamePad.GetState(PlayerIndex.Three, GamePadDeadZone.IndependentAxes);
            currentPadState4 = GamePad.GetState(PlayerIndex.Four, GamePadDeadZone.IndependentAxes);
           
            //Get the new states of the Keyboard and Mouse
            currentKeyboardState = Keyboard.GetState();
            // The mouse is polled in the same frame as the pads and keyboard, so every
            // last/current pair covers the same frame step.
            currentMouseState = Mouse.GetState();

            // The base update runs after all states are refreshed, so anything it triggers sees
            // this frame's input.
            base.Update(gameTime);
        }

        #region Required Methods

        #region Gamepad Methods
        /// <summary>
        /// Returns the GamePadState for the current frame
        /// </summary>
        /// <param name="index">The PlayerIndex of the player controlling the state</param>
        /// <returns>The GamePadState for the current frame</returns>
        public GamePadState GetCurrentGamePadState(PlayerIndex index)
        {
            // Any index not matched here, PlayerIndex.One included, falls through to the first
            // controller.
            switch (index)
            {
                case PlayerIndex.Two: return currentPadState2;
                case PlayerIndex.Three: return currentPadState3;
                case PlayerIndex.Four: return currentPadState4;
                default: return currentPadState1;
            }
        }

        /// <summary>
        /// Returns the GamePadState for the last frame
        /// </summary>
        /// <param name="index">The PlayerIndex of the player controlling the state</param>
        /// <returns>The GamePadState for the last frame</returns>
        public GamePadState GetLastGamePadState(PlayerIndex index)
        {
            // This is the same mapping as GetCurrentGamePadState, so the current and last states
            // for one index always belong to the same controller.
            switch (index)
            {
                case PlayerIndex.Two: return lastPadState2;
                case PlayerIndex.Three: return lastPadState3;
                case PlayerIndex.Four: return lastPadState4;
                default: return lastPadState1;
            }
        }
        #endregion

        #region Keyboard methods
        /// <summary>
        /// Returns the KeyboardState for the current frame
        /// </summary>
        /// <returns>The KeyboardState for the current frame</returns>
        public KeyboardState GetCurrentKeyboardState()
        {
            return currentKeyboardState;
        }

        /// <summary>
        /// Returns the KeyboardState for the last frame
        /// </summary>
        /// <returns>The KeyboardState for the last frame</returns>
        public KeyboardState GetLastKeyboardState()
        {
            return lastKeyboardState;
        }
        #endregion

        #region Mouse methods
        /// <summary>
        /// Returns the MouseState for the current frame
        /// </summary>
        /// <returns>The MouseState for the current frame</returns>
        public MouseState GetCurrentMouseState()
        {
            return currentMouseState;
        }

        /// <summary>
        /// Returns the MouseState for the last frame
        /// </summary>
        /// <returns>The MouseState for the last frame</returns>
        public MouseState GetLastMouseState()
        {
            return lastMouseState;
        }
        #endregion

        /// <summary>
        /// Get the number of connected controllers
        /// </summary>
        /// <returns>The number of connected controllers</returns>
        public int ConnectedControllers()
        {
            int count = 0;
            // The count uses the states from the latest Update. Before the first Update every
            // state is the default one, so the count is zero.
            if (currentPadState1.IsConnected)
                count++;
            if (currentPadState2.IsConnected)
                count++;
            if (currentPadState3.IsConnected)
                count++;
            if (currentPadState4.IsConnected)
                count++;

            return count;
        }
        #endregion
    }
}
