/*
 ***********************************************************************************
 * HelpMenuState.cs                                                                *
 *                                                                                 *
 * Game state for displaying the help menu.                                        *
 ***********************************************************************************
 */

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    public class HelpMenuState : BaseState
    {
        /// <summary>
        /// Selected topic, kept in 0..menuText.Length-1 by the wrap-around in the Up and Down
        /// handlers; it indexes both menuText and helpText.
        /// </summary>
        private int index;
        /// <summary>
        /// These are parallel arrays: helpText[i] is the page shown while menuText[i] is selected,
        /// so a new topic needs an entry in both, and helpText is sized from menuText to keep their
        /// lengths equal.
        /// </summary>
        private String[] menuText, helpText;
        /// <summary>
        /// The sprite sheet supplies the cursor and the B button icon; the bar is drawn behind the
        /// "Help" heading.
        /// </summary>
        Texture2D sprites, xpBar;

        public HelpMenuState(StateManager newParent)
            : base(newParent)
        {
            index = 0;
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            index = 0;
            menuText = new String[] { "Overview", "Grinding", "Farming", "Trading", "Forging", "Mixing", "Awards" };
            helpText = new String[menuText.Length];
            
            // Each page is wrapped by hand with "\n" because the text is drawn exactly as given,
            // so lines stay under about 40 characters to fit the 360-pixel wide box drawn in Draw,
            // and a page must also fit that box's 345-pixel height.
            helpText[0] = "Tired of RPG's with convoluted plot\n";
            helpText[0] += "lines and hour long cutscenes? Sick\n";
            helpText[0] += "of cutting-edge graphics that just\n";
            helpText[0] += "make your eyes bleed? With the\n";
            helpText[0] += "Optimal Character Development system,\n";
            helpText[0] += "you can focus on what's important:\n";
            helpText[0] += "grinding your characters.\n";
            helpText[0] += "\n";
            helpText[0] += "Choose a name, pick a class and start\n";
            helpText[0] += "grinding, farming and crafting until\n";
            helpText[0] += "you are satisfied.\n";
            
            helpText[1] = "Grinding characters increases their\n";
            helpText[1] += "experience and earns points to spend\n";
            helpText[1] += "on skills (SP) and spells (AP). Gain\n";
            helpText[1] += "points by swapping adjacent symbols\n";
            helpText[1] += "to make a match of 3 or more symbols\n";
            helpText[1] += "of the same type (same color). Those\n";
            helpText[1] += "symbols are removed and the remaining\n";
            helpText[1] += "symbols drop to fill in the gaps.\n";
            helpText[1] += "Cascading matches earn more points.\n";
            helpText[1] += "Increase HP, MP and STR to grind\n";
            helpText[1] += "longer.\n";
            helpText[1] += "\n";
            helpText[1] += "Chaining:\n";
            helpText[1] += "Earn more points by chaining together\n";
            helpText[1] += "matches (swap symbols without moving\n";
            helpText[1] += "from the previous swap position).\n";
            
            helpText[2] = "Farming gathers the raw materials to\n";
            helpText[2] += "trade for crafting items. Select a\n";
            helpText[2] += "symbol to farm it and any adjacent\n";
            helpText[2] += "symbols of the same type (same\n";
            helpText[2] += "color). Farm more symbols at once for\n";
            helpText[2] += "a higher score and to use less ST.\n";
            helpText[2] += "Increase ST to farm longer.";
            
            helpText[3] = "Raw materials earned by farming can\n";
            helpText[3] += "be traded for basic equipment,\n";
            helpText[3] += "forging components and mixing\n";
            helpText[3] += "ingredients.";
            
            helpText[4] = "A piece of equipment and a component\n";
            helpText[4] += "can be forged together to create a\n";
            helpText[4] += "new piece of equipment. Make the\n";
            helpText[4] += "highest score possible by rolling the\n";
            helpText[4] += "dice and assigning the values to a\n";
            helpText[4] += "category (Straight, Flush, etc.). Dice\n";
            helpText[4] += "can be rolled individually or all at\n";
            helpText[4] += "once. When no rolls are left, the value\n";
            helpText[4] += "must be assigned. Higher scores mean\n";
            helpText[4] += "better equipment. Use different\n";
            helpText[4] += "components for a chance at adding\n";
            helpText[4] += "bonus effects to forged equipment.";
            
            helpText[5] = "New potions can be created by mixing\n";
            helpText[5] += "two ingredients together. Experiment\n";
            helpText[5] += "to learn new recipes. Use potions to\n";
            helpText[5] += "permanently increase a character's\n";
            helpText[5] += "stats or skills.";
            
            helpText[6] = "Awards are earned for achieving a\n";
            helpText[6] += "certain goal. Each award earns a trophy\n";
            helpText[6] += "and a unique item.";

            SetPresence((GamerPresenceMode)46);
        }

        public override void Draw()
        {
            // Immediate sort mode draws in call order, so the backdrop goes down first and each
            // outline pass of the text lands over the ones before it.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Help", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));
            // The list border grows with the number of topics, at 36 pixels per entry plus 6, so
            // seven topics give 7 * 36 + 6 = 258 pixels, from y 90 to 348.
            asset.DrawBorder(spriteBatch, 80, 90, 113, menuText.Length * 36 + 6, Color.Blue);
            asset.DrawBorder(spriteBatch, 210, 54, 360, 345, Color.Blue);
            // Every title is drawn, but only the selected one is tinted with glowColor and has its
            // page drawn at a fixed spot inside the right-hand box.
            for (int i = 0; i < menuText.Length; i++)
            {
                if (i == index)
                {
                    // Entry i sits at y = 104 + 36 * i, so the last of seven topics is at 104 +
                    // 216 = 320.
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, menuText[i], false, BaseState.glowColor, Color.Black, Global.AdjustedVector2(100, 104 + i * 36));
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, helpText[i], false, Color.White, Color.Black, Global.AdjustedVector2(226, 65));
                }
                else
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, menuText[i], false, Color.White, Color.Black, Global.AdjustedVector2(100, 104 + i * 36));
                }
            }
            // The cursor sits left of the list at x 50 and moves down TILE_SIZE pixels per index
            // from y 96; this row step is separate from the 36-pixel step used for the entries.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(50, (AssetManager.TILE_SIZE * index) + 96), Global.CURSOR_AREA, Color.White);

            // The B icon is cut from the sprite sheet: BorderMap.Buttons gives its tile column and
            // row, and each is multiplied by TILE_SIZE to form the source rectangle.
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, 402), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].X, AssetManager.TILE_SIZE * BorderMap.Buttons[ButtonType.B].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Back", false, Color.White, Color.Black, Global.AdjustedVector2(515, 410));
            spriteBatch.End();
        }

        public override void Update(GameTime gameTime)
        {
            // The base update runs first, then this screen's input handling.
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        public override void Button_B_Pressed()
        {
            // The cancel sound is played before Pop closes this screen, and the base handler still
            // runs afterwards.
            audio.PlaySound(Sound.MENU_CANCEL);
            parent.Pop();
            base.Button_B_Pressed();
        }

        public override void Button_Up_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // The pre-decrement moves up one topic and wraps from the first topic to the last:
            // index 0 becomes -1, which is replaced by 6 when there are seven topics.
            if (--index < 0)
            {
                index = menuText.Length - 1;
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            audio.PlaySound(Sound.MENU_CHANGE);
            // The pre-increment moves down one topic and wraps from the last to the first: index 6
            // becomes 7, which equals menuText.Length, so it resets to 0.
            if (++index >= menuText.Length)
            {
                index = 0;
            }
            base.Button_Down_Pressed();
        }
    }
}
