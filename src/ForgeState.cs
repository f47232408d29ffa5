using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// Forges a piece of equipment with a component. Five dice, each with a value and a colour,
    /// are rolled; they can be rolled again one at a time or all at once while rolls are left,
    /// and are then assigned to a category. The category's score decides how much the attack and
    /// defense grow, and the chance that the component's effect is added.
    /// </summary>
    public class ForgeState : BaseState
    {
        public static int DICE_COUNT = 5;
        public static int BASE_ROLLS = 3;
        public static int FACES = 6;
        public static Color[] DIE_COLORS = { Color.Red, Color.CornflowerBlue, Color.Green, Color.Yellow };
        /// <summary>
        /// Sheet cell drawn under each die, one the other tables leave unused.
        /// </summary>
        public static Sprite DIE_SPRITE = new Sprite(20, 21);

        /// <summary>
        /// Category names and base points, in the same order; a category that the dice meet scores
        /// its points plus the dice values, one that they miss scores 0.
        /// </summary>
        public static string[] CATEGORY_NAME = { "Pair", "Two Pair", "Three of a Kind", "Straight", "Flush", "Full House", "Four of a Kind", "Five of a Kind" };
        public static int[] CATEGORY_POINTS = { 10, 20, 30, 40, 50, 60, 80, 120 };

        private Texture2D sprites, xpBar;
        private Equipment item;
        private Component component;
        private Character character;
        private Inventory inventory;

        public int[] dice, colors;
        public int rollsLeft;
        private int dieIndex, categoryIndex;

        private bool finished;
        private Equipment forged;
        private int bonusExp, bonusAP;

        public ForgeState(StateManager newParent, Equipment newItem, Component newComponent)
            : base(newParent)
        {
            sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);

            item = newItem;
            component = newComponent;
            inventory = profile.GetInventory();
            character = profile.GetCharacters()[profile.GetCurrentCharacter()];

            // PATIENCE gives one more roll for every five levels.
            rollsLeft = BASE_ROLLS + (int)(character.GetAdjustedStatLevel(StatType.PATIENCE) / 5);
            dice = new int[DICE_COUNT];
            colors = new int[DICE_COUNT];
            // The first throw is free.
            RollAll();

            SetPresence(GamerPresenceMode.ScenarioMode);
        }

        /// <summary>
        /// The score of the dice in a category: its points plus the dice values when they meet it,
        /// otherwise 0.
        /// </summary>
        public static int Score(int category, int[] values, int[] dieColors)
        {
            int[] counts = new int[FACES + 1];
            int sum = 0;
            foreach (int value in values)
            {
                counts[value]++;
                sum += value;
            }
            List<int> groups = new List<int>(counts);
            groups.Sort();
            groups.Reverse();
            int most = groups[0], next = groups[1];

            bool met = false;
            switch (category)
            {
                case 0: met = most >= 2; break;
                case 1: met = most >= 2 && next >= 2; break;
                case 2: met = most >= 3; break;
                case 3:
                    met = most == 1 && (counts[1] == 0 || counts[FACES] == 0);
                    break;
                case 4:
                    met = Array.TrueForAll(dieColors, c => c == dieColors[0]);
                    break;
                case 5: met = most == 3 && next == 2; break;
                case 6: met = most >= 4; break;
                case 7: met = most == 5; break;
            }
            return met ? CATEGORY_POINTS[category] + sum : 0;
        }

        private void RollDie(int index)
        {
            dice[index] = Global.RANDOM.Next(1, FACES + 1);
            colors[index] = Global.RANDOM.Next(0, DIE_COLORS.Length);
        }

        private void RollAll()
        {
            for (int i = 0; i < DICE_COUNT; i++)
            {
                RollDie(i);
            }
        }

        /// <summary>
        /// Weighted like FarmState's bonus: the fire and dark spells add AP while forging.
        /// </summary>
        public int GetBonusAP()
        {
            double points = 0;
            for (int i = (int)SpellType.FIRE; i <= (int)SpellType.SHADOWSTRIKE; i++)
            {
                points += character.spells[i].Level;
            }
            return (int)(points / 9);
        }

        /// <summary>
        /// Assigns the dice to the chosen category and adds the forged piece to the inventory.
        /// </summary>
        public void Forge()
        {
            int score = Score(categoryIndex, dice, colors);
            if (score > 0)
            {
                score += (int)character.GetAdjustedStatLevel(StatType.CRAFTSMANSHIP);
            }

            // Every point of score adds a percent, rounded up, to the piece's own values.
            long attack = item.Attack + (item.Attack * score + 99) / 100;
            long defense = item.Defense + (item.Defense * score + 99) / 100;

            // The score is also the percent chance that the component's effect is added.
            ItemEffect effect = item.Effect;
            if (component.Effect != null && Global.RANDOM.Next(0, 100) < score)
            {
                effect = component.Effect;
                profile.UnlockAward(Awards.SHINY);
            }

            // A fresh ID keeps the forged piece from stacking with the catalogue item.
            forged = EquipmentMap.CreateEquipment(inventory.NextID(), effect, item.EquipmentType, attack, defense);
            inventory.AddItem(forged, 1);

            if (score > 0)
            {
                bonusExp = (int)(character.GetAdjustedStatLevel(StatType.CONCENTRATION) * 3);
                bonusAP = GetBonusAP();
                character.IncreaseExperience(bonusExp);
                character.AP += bonusAP;
                if (character.stats[(int)StatType.LEVEL].Level >= 50)
                {
                    profile.UnlockAward(Awards.COMPULSION);
                }
                if (character.stats[(int)StatType.LEVEL].Level >= 10)
                {
                    profile.UnlockAward(Awards.OBSESSION);
                }
            }

            finished = true;
            audio.PlaySound(Sound.FORGE_DONE);
        }

        public override void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);

            asset.DrawBorder(spriteBatch, 80, 090, 390, 36 * 8 + 6, Color.Blue);

            if (!finished)
            {
                DrawItem(item, 96);
                DrawItem(component, 132);

                for (int i = 0; i < DICE_COUNT; i++)
                {
                    spriteBatch.Draw(sprites, Global.AdjustedVector2(126 + i * 54, 180), new Rectangle(AssetManager.TILE_SIZE * DIE_SPRITE.X, AssetManager.TILE_SIZE * DIE_SPRITE.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), DIE_COLORS[colors[i]]);
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "" + dice[i], true, i == dieIndex ? glowColor : Color.White, Color.Black, Global.AdjustedVector2(144 + i * 54, 188));
                }
                text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1, "Rolls left: " + rollsLeft, Color.White, Color.Black, Global.AdjustedVector2(126, 222));

                for (int i = 0; i < CATEGORY_NAME.Length; i++)
                {
                    Vector2 position = Global.AdjustedVector2(126 + (i / 4) * 170, 250 + (i % 4) * 30);
                    text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1, CATEGORY_NAME[i] + ": " + Score(i, dice, colors), i == categoryIndex ? glowColor : Color.White, Color.Black, position);
                }

                DrawButton(ButtonType.A, "Roll", 318);
                DrawButton(ButtonType.X, "Roll All", 346);
                DrawButton(ButtonType.Y, "Forge", 374);
            }
            else
            {
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "You forged a new", Color.White, Color.Black, Global.AdjustedVector2(175, 104 + 36));
                DrawItem(forged, 96 + 108);
                text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Attack " + forged.Attack + "  Defense " + forged.Defense, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + 144));
                if (forged.Effect != null)
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Increases " + Constants.SKILL_NAME[(int)forged.Effect.Stat] + " by " + forged.Effect.Change, Color.White, Color.Black, Global.AdjustedVector2(126, 104 + 180));
                }
                if (bonusExp > 0 || bonusAP > 0)
                {
                    text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Bonus XP: " + bonusExp + "  Bonus AP: " + bonusAP, Color.LimeGreen, Color.Black, Global.AdjustedVector2(126, 104 + 216));
                }
            }

            DrawButton(ButtonType.B, "Back", 402);

            spriteBatch.Draw(xpBar, Global.AdjustedVector2(80, 54), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, "Forge", true, Color.White, Color.Black, Global.AdjustedVector2(141, 58));

            spriteBatch.End();
        }

        private void DrawItem(Item drawn, int y)
        {
            spriteBatch.Draw(sprites, Global.AdjustedVector2(86, y), new Rectangle(AssetManager.TILE_SIZE * drawn.Image.X, AssetManager.TILE_SIZE * drawn.Image.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, drawn.Name, glowColor, Color.Black, Global.AdjustedVector2(126, y + 8));
        }

        private void DrawButton(ButtonType button, string label, int y)
        {
            spriteBatch.Draw(sprites, Global.AdjustedVector2(480, y), new Rectangle(AssetManager.TILE_SIZE * BorderMap.Buttons[button].X, AssetManager.TILE_SIZE * BorderMap.Buttons[button].Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
            text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1, label, Color.White, Color.Black, Global.AdjustedVector2(515, y + 8));
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            HandleInput(gameTime);
        }

        /// <summary>
        /// Rolls the die under the cursor; once forged, leaves for the Craft menu.
        /// </summary>
        public override void Button_A_Pressed()
        {
            if (finished)
            {
                Leave(Sound.MENU_SELECT);
            }
            else if (rollsLeft > 0)
            {
                rollsLeft--;
                RollDie(dieIndex);
                audio.PlaySound(Sound.FORGE_ROLL);
            }
            else
            {
                audio.PlaySound(Sound.ERROR);
            }
            base.Button_A_Pressed();
        }

        public override void Button_X_Pressed()
        {
            if (!finished && rollsLeft > 0)
            {
                rollsLeft--;
                RollAll();
                audio.PlaySound(Sound.FORGE_ROLL_ALL);
            }
            else if (!finished)
            {
                audio.PlaySound(Sound.ERROR);
            }
            base.Button_X_Pressed();
        }

        /// <summary>
        /// Assigns the dice to the chosen category, whether or not rolls are left.
        /// </summary>
        public override void Button_Y_Pressed()
        {
            if (!finished)
            {
                Forge();
            }
            base.Button_Y_Pressed();
        }

        /// <summary>
        /// Leaving before forging gives the equipment and the component back.
        /// </summary>
        public override void Button_B_Pressed()
        {
            if (!finished)
            {
                inventory.AddItem(item, 1);
                inventory.AddItem(component, 1);
            }
            Leave(Sound.MENU_CANCEL);
            base.Button_B_Pressed();
        }

        private void Leave(Sound sound)
        {
            audio.PlaySound(sound);
            audio.PlayMusic(Music.MAIN);
            parent.Pop();
        }

        public override void Button_Up_Pressed()
        {
            if (!finished)
            {
                audio.PlaySound(Sound.MENU_CHANGE);
                if (--categoryIndex < 0)
                {
                    categoryIndex = CATEGORY_NAME.Length - 1;
                }
            }
            base.Button_Up_Pressed();
        }

        public override void Button_Down_Pressed()
        {
            if (!finished)
            {
                audio.PlaySound(Sound.MENU_CHANGE);
                if (++categoryIndex >= CATEGORY_NAME.Length)
                {
                    categoryIndex = 0;
                }
            }
            base.Button_Down_Pressed();
        }

        public override void Button_Left_Pressed()
        {
            if (!finished)
            {
                audio.PlaySound(Sound.MENU_CHANGE);
                if (--dieIndex < 0)
                {
                    dieIndex = DICE_COUNT - 1;
                }
            }
            base.Button_Left_Pressed();
        }

        public override void Button_Right_Pressed()
        {
            if (!finished)
            {
                audio.PlaySound(Sound.MENU_CHANGE);
                if (++dieIndex >= DICE_COUNT)
                {
                    dieIndex = 0;
                }
            }
            base.Button_Right_Pressed();
        }
    }
}
