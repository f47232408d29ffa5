/*
 * Sets the gamer presence, draws nothing, and on each Update pushes a new TitleState onto the
 * state manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    public class StartState : BaseState
    {
        public StartState(StateManager newParent) : base(newParent)
        {
            SetPresence(GamerPresenceMode.TutorialMode);
        }
        public override void Draw()
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            parent.Push(new TitleState(parent));
        }
    }
}
