/*
 * Current and previous states of each gamepad, the keyboard and the mouse, for comparing across
 * frames, plus a count of connected controllers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    public interface IInputInterface
    {
        GamePadState GetCurrentGamePadState(PlayerIndex index);
        GamePadState GetLastGamePadState(PlayerIndex index);
        KeyboardState GetCurrentKeyboardState();
        KeyboardState GetLastKeyboardState();
        MouseState GetCurrentMouseState();
        MouseState GetLastMouseState();
        int ConnectedControllers();
    }
}
