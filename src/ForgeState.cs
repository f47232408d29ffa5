using Microsoft.Xna.Framework;

namespace OCD
{
    public class ForgeState : BaseState
    {
        public ForgeState(StateManager newParent, Equipment newItem, Component newComponent)
            : base(newParent)
        {
        }

        public override void Draw()
        {
        }
    }
}
