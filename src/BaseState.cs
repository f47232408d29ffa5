using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Diagnostics;
#if WINDOWS
using System.Windows.Forms;
#endif
using OCD;

namespace OCD
{
    /// <summary>
    /// A base game state, from which all other states will be derived
    /// </summary>
    public abstract class BaseState
    {
        // Matrices
        protected Matrix projMatrix, viewMatrix;

        // Inherited application services
        protected StateManager parent;
        protected IInputInterface input;
        protected IAudioInterface audio;
        protected IAwardInterface award;
        protected IProfileInterface profile;
        protected IAssetInterface asset;
        protected ITextInterface text;
        protected IGraphicsDeviceService graphics;
        protected GamePadState currentGamepadState, lastGamepadState;
        protected SignedInGamer currentGamer;

        // On-screen button handler
        protected Stopwatch buttonRepeat;

        // Render objects
        protected SpriteBatch spriteBatch;
        protected Texture2D backdrop;

        // Shared menu glow
        protected static bool glowIn = true;
        protected static float glowAmount = 0f;
        protected static Color glowColor = Color.White;

        /// <summary>
        /// Create a new state and fetch the application services
        /// </summary>
        /// <param name="newParent">The owning state manager</param>
        public BaseState(StateManager newParent)
        {
            parent = newParent;

            // Retrieve services
            input = (IInputInterface)parent.Game.Services.GetService(typeof(IInputInterface));
            audio = (IAudioInterface)parent.Game.Services.GetService(typeof(IAudioInterface));
            award = (IAwardInterface)parent.Game.Services.GetService(typeof(IAwardInterface));
            profile = (IProfileInterface)parent.Game.Services.GetService(typeof(IProfileInterface));
            graphics = (IGraphicsDeviceService)parent.Game.Services.GetService(typeof(IGraphicsDeviceService));
            asset = (IAssetInterface)parent.Game.Services.GetService(typeof(IAssetInterface));
            text = (ITextInterface)parent.Game.Services.GetService(typeof(ITextInterface));

            // Render objects
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            backdrop = asset.LoadTexture(AssetManager.TEXTURE_BACKDROP);

            // Current player and input repeat timer
            currentGamer = profile.CurrentPlayer();
            buttonRepeat = new Stopwatch();
        }

        #region Utility

        /// <summary>
        /// Define what happens when the state is updated
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void Update(GameTime gameTime)
        {                        
            // Increment glow factor, 
            if ((glowAmount += Constants.MENU_GLOW_INCREMENT) > Constants.MENU_GLOW_RESET)
            {
                // Reset glow amount
                glowAmount = Constants.MENU_GLOW_MIN;

                // Swap directions on the light
                glowIn = !glowIn;
            }

            // Calculate the glow color
            Vector3 colorScale = Vector3.One;
            if (glowIn)
            {
                colorScale = colorScale * glowAmount;
            }
            else
            {
                colorScale = colorScale * (1 + Constants.MENU_GLOW_MIN - glowAmount);
            }

            // Update menu glow
            glowColor = new Color(colorScale);
        }

        /// <summary>
        /// A routine called when the state is inactive in the state stack
        /// </summary>
        public virtual void LeaveState()
        {
        }

        /// <summary>
        /// A routine called when the state is activated in the state stack
        /// </summary>
        public virtual void EnterState()
        {
        }

        /// <summary>
        /// Check for Input events
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void HandleInput(GameTime gameTime)
        {
            // Get current active status
            if (parent.Game.IsActive == false || Guide.IsVisible)
                return;

            // Check current gamer
            if (currentGamer == null)
            {
                return;
            }

            // Update local variables
            currentGamepadState = input.GetCurrentGamePadState(currentGamer.PlayerIndex);
            lastGamepadState = input.GetLastGamePadState(currentGamer.PlayerIndex);

            // Check Button inputsets
            if (currentGamepadState.IsButtonDown(Buttons.A) && lastGamepadState.IsButtonUp(Buttons.A))
            {
                Button_A_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.B) && lastGamepadState.IsButtonUp(Buttons.B))
            {
                Button_B_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.X) && lastGamepadState.IsButtonUp(Buttons.X))
            {
                Button_X_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.Y) && lastGamepadState.IsButtonUp(Buttons.Y))
            {
                Button_Y_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.Start) && lastGamepadState.IsButtonUp(Buttons.Start))
            {
                Button_Start_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.Back) && lastGamepadState.IsButtonUp(Buttons.Back))
            {
                Button_Back_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.LeftStick) && lastGamepadState.IsButtonUp(Buttons.LeftStick))
            {
                Button_Left_Stick_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.RightStick) && lastGamepadState.IsButtonUp(Buttons.RightStick))
            {
                Button_Right_Stick_Pressed();
            }

            // Triggers
            else if ((currentGamepadState.IsButtonDown(Buttons.LeftTrigger) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY) || (currentGamepadState.IsButtonDown(Buttons.LeftTrigger) && lastGamepadState.IsButtonUp(Buttons.LeftTrigger)))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Left_Trigger_Pressed();
            }
            else if ((currentGamepadState.IsButtonDown(Buttons.RightTrigger) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY) || (currentGamepadState.IsButtonDown(Buttons.RightTrigger) && lastGamepadState.IsButtonUp(Buttons.RightTrigger)))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Right_Trigger_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.LeftShoulder) && lastGamepadState.IsButtonUp(Buttons.LeftShoulder))
            {
                Button_Left_Bumper_Pressed();
            }
            else if (currentGamepadState.IsButtonDown(Buttons.RightShoulder) && lastGamepadState.IsButtonUp(Buttons.RightShoulder))
            {
                Button_Right_Bumper_Pressed();
            }

            // Check DPad input vs. buttons
            else if ((currentGamepadState.ThumbSticks.Left.Y < -InputManager.DEAD_ZONE || currentGamepadState.IsButtonDown(Buttons.DPadDown)) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY)
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Down_Pressed();
            }
            else if ((currentGamepadState.IsButtonDown(Buttons.DPadDown) && lastGamepadState.IsButtonUp(Buttons.DPadDown)) || (currentGamepadState.ThumbSticks.Left.Y < -InputManager.DEAD_ZONE && lastGamepadState.ThumbSticks.Left.Y >= -InputManager.DEAD_ZONE))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Down_Pressed();
            }
            else if ((currentGamepadState.ThumbSticks.Left.Y > InputManager.DEAD_ZONE || currentGamepadState.IsButtonDown(Buttons.DPadUp)) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY)
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Up_Pressed();
            }
            else if ((currentGamepadState.IsButtonDown(Buttons.DPadUp) && lastGamepadState.IsButtonUp(Buttons.DPadUp)) || (currentGamepadState.ThumbSticks.Left.Y > InputManager.DEAD_ZONE && lastGamepadState.ThumbSticks.Left.Y <= InputManager.DEAD_ZONE))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Up_Pressed();
            }
            else if ((currentGamepadState.ThumbSticks.Left.X < -InputManager.DEAD_ZONE || currentGamepadState.IsButtonDown(Buttons.DPadLeft)) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY)
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Left_Pressed();
            }
            else if ((currentGamepadState.IsButtonDown(Buttons.DPadLeft) && lastGamepadState.IsButtonUp(Buttons.DPadLeft)) || (currentGamepadState.ThumbSticks.Left.X < -InputManager.DEAD_ZONE && lastGamepadState.ThumbSticks.Left.X >= -InputManager.DEAD_ZONE))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Left_Pressed();
            }
            else if ((currentGamepadState.ThumbSticks.Left.X > InputManager.DEAD_ZONE || currentGamepadState.IsButtonDown(Buttons.DPadRight)) && buttonRepeat.ElapsedMilliseconds >= InputManager.REPEAT_DELAY)
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Right_Pressed();
            }
            else if ((currentGamepadState.IsButtonDown(Buttons.DPadRight) && lastGamepadState.IsButtonUp(Buttons.DPadRight)) || (currentGamepadState.ThumbSticks.Left.X > InputManager.DEAD_ZONE && lastGamepadState.ThumbSticks.Left.X <= InputManager.DEAD_ZONE))
            {
                buttonRepeat.Reset();
                buttonRepeat.Start();
                Button_Right_Pressed();
            }
        }

        #endregion

        #region Input methods
        /// <summary>
        /// Define what happens when the A button is pressed
        /// </summary>
        public virtual void Button_A_Pressed() { }

        /// <summary>
        /// Define what happens when the B button is pressed
        /// </summary>
        public virtual void Button_B_Pressed() { }

        /// <summary>
        /// Define what happens when the X button is pressed
        /// </summary>
        public virtual void Button_X_Pressed() { }

        /// <summary>
        /// Define what happens when the Y button is pressed
        /// </summary>
        public virtual void Button_Y_Pressed() { }

        /// <summary>
        /// Define what happens when the Start button is pressed
        /// </summary>
        public virtual void Button_Start_Pressed() { }

        /// <summary>
        /// Define what happens when the Back button is pressed
        /// </summary>
        public virtual void Button_Back_Pressed() { }

        /// <summary>
        /// Define what happens when the Left Trigger button is pressed
        /// </summary>
        public virtual void Button_Left_Trigger_Pressed() { }

        /// <summary>
        /// Define what happens when the Right Trigger button is pressed
        /// </summary>
        public virtual void Button_Right_Trigger_Pressed() { }

        /// <summary>
        /// Define what happens when the Left Stick is pressed
        /// </summary>
        public virtual void Button_Left_Stick_Pressed() { }

        /// <summary>
        /// Define what happens when the Right Stick is pressed
        /// </summary>
        public virtual void Button_Right_Stick_Pressed() { }

        /// <summary>
        /// Define what happens when the Left Bumper button is pressed
        /// </summary>
        public virtual void Button_Left_Bumper_Pressed() { }

        /// <summary>
        /// Define what happens when the Right Bumper button is pressed
        /// </summary>
        public virtual void Button_Right_Bumper_Pressed() { }

        /// <summary>
        /// Define what happens when the DPad Up is pressed
        /// </summary>
        public virtual void Button_Up_Pressed() { }

        /// <summary>
        /// Define what happens when the DPad Down is pressed
        /// </summary>
        public virtual void Button_Down_Pressed() { }

        /// <summary>
        /// Define what happens when the DPad Left button is pressed
        /// </summary>
        public virtual void Button_Left_Pressed() { }

        /// <summary>
        /// Define what happens when the DPad Right button is pressed
        /// </summary>
        public virtual void Button_Right_Pressed() { }
        #endregion

        #region Rich Presence

        /// <summary>
        /// Set the rich presence mode on all local players
        /// </summary>
        /// <param name="newMode">The new display mode</param>
        public void SetPresence(GamerPresenceMode newMode)
        {
            // Set presence mode on local players
            foreach (SignedInGamer player in Gamer.SignedInGamers)
            {
                player.Presence.PresenceMode = newMode;
            }
        }

        /// <summary>
        /// Set the rich presence mode on all local players
        /// </summary>
        /// <param name="newMode">The new display mode</param>
        /// <param name="newValue">The new display value</param>
        public void SetPresence(GamerPresenceMode newMode, int newValue)
        {
            // Set presence mode on local players
            foreach (SignedInGamer player in Gamer.SignedInGamers)
            {
                player.Presence.PresenceMode = newMode;
                player.Presence.PresenceValue = newValue;
            }
        }
        #endregion

        #region Clean-up

        /// <summary>
        /// Define disposal on state removal
        /// </summary>
        public virtual void Dispose()
        {
        }
        
        /// <summary>
        /// Define what happens when the state is drawn
        /// </summary>
        public abstract void Draw();
        #endregion
    }
}
