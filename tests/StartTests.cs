using Microsoft.Xna.Framework.Input;
using OCD;
using Xunit;

namespace OCD.Tests
{
    public class StartTests
    {
        private readonly GameHost host = GameHost.Instance;

        [Fact]
        public void StartReachesTheMainMenuWithTheSignedInGamer()
        {
            host.Reset();
            FakeInput pad = new FakeInput();
            IInputInterface real = host.Service<IInputInterface>();
            host.Do(() => { host.Game.Services.RemoveService(typeof(IInputInterface)); host.Game.Services.AddService(typeof(IInputInterface), pad); });
            try
            {
                host.FramesUntil(() => host.Top is SelectState);
                Assert.True(host.Get(() => host.Game.IsActive), "window not active");
                pad.Pressed = new[] { Buttons.Start };
                host.FramesUntil(() => host.Top is MainMenuState, 5);
            }
            finally
            {
                pad.Pressed = new Buttons[0];
                host.Do(() => { host.Game.Services.RemoveService(typeof(IInputInterface)); host.Game.Services.AddService(typeof(IInputInterface), real); });
            }
            Assert.NotNull(host.Get(() => host.Service<IProfileInterface>().CurrentPlayer()));
        }
    }
}
