using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using OCD;

namespace OCD.Tests
{
    /// <summary>Input service for tests: the buttons given are down on pad one this frame and were up the last.</summary>
    public class FakeInput : IInputInterface
    {
        public Buttons[] Pressed = new Buttons[0];

        public GamePadState GetCurrentGamePadState(PlayerIndex index)
        {
            return index == PlayerIndex.One ? new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Pressed) : new GamePadState();
        }

        public GamePadState GetLastGamePadState(PlayerIndex index) { return new GamePadState(); }
        public KeyboardState GetCurrentKeyboardState() { return new KeyboardState(); }
        public KeyboardState GetLastKeyboardState() { return new KeyboardState(); }
        public MouseState GetCurrentMouseState() { return new MouseState(); }
        public MouseState GetLastMouseState() { return new MouseState(); }
        public int ConnectedControllers() { return 1; }
    }
}
