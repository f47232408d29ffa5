/*
 * Builds the window at the resolution AssetManager names and creates the seven managers. Six of
 * them are made reachable through Services by interface, and all of them, plus the gamer-services
 * component, go into Components. Draw only clears the screen before the components draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// The game itself: registers the services under their interfaces and adds the components in
    /// the order their Initialize methods need them.
    /// </summary>
    public class Game1 : Game
    {
        private GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = AssetManager.RES_WIDTH;
            graphics.PreferredBackBufferHeight = AssetManager.RES_HEIGHT;
            Content.RootDirectory = "Content";

            InputManager input = new InputManager(this);
            AssetManager asset = new AssetManager(this);
            TextManager text = new TextManager(this);
            AudioManager audio = new AudioManager(this);
            ProfileManager profile = new ProfileManager(this);
            AwardManager award = new AwardManager(this);
            StateManager state = new StateManager(this);

            // Services are keyed by interface type, so a lookup must ask for the interface, not
            // the concrete manager. StateManager is not registered here and is reachable only as a
            // component.
            Services.AddService(typeof(IInputInterface), input);
            Services.AddService(typeof(IAudioInterface), audio);
            Services.AddService(typeof(IAssetInterface), asset);
            Services.AddService(typeof(ITextInterface), text);
            Services.AddService(typeof(IProfileInterface), profile);
            Services.AddService(typeof(IAwardInterface), award);

            Components.Add(input);
            Components.Add(asset);
            Components.Add(text);
            Components.Add(audio);
            Components.Add(profile);
            Components.Add(new GamerServicesComponent(this));
            Components.Add(state);
            // Added last, so award notices are drawn after the screens and sit on top.
            Components.Add(award);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clearing first gives every frame a black background under whatever the drawable
            // components draw in base.Draw.
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }
    }
}
