/*
 * Shows award, recipe and item notices one at a time in a box near the bottom of the screen.
 * Callers of IAwardInterface push Notification values onto a queue. Update starts a Stopwatch and
 * plays the head notice's sound, and Draw paints that head while the timer runs. After
 * TIMER_LENGTH milliseconds Update drops the head and resets the timer, so a later Update starts
 * the next notice. Initialize must run before Update or Draw, since it fetches the services and
 * sprite sheet they use.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// One queued on-screen notice: its text, the box colour passed to DrawBorder, the sheet tile
    /// for its icon, and the sound played when it first shows.
    /// </summary>
    public struct Notification
    {
        public string Text;
        public Color  Background;
        public Sprite Icon;
        public Sound  SoundEffect;

        public Notification(string newText, Color newColor, Sprite newIcon, Sound newSound) 
        {
            Text        = newText;
            Background  = newColor;
            Icon        = newIcon;
            SoundEffect = newSound;
        }
    }
    public class AwardManager : DrawableGameComponent, IAwardInterface
    {
        private IAssetInterface asset;
        private IProfileInterface profile;
        private IGraphicsDeviceService graphics;
        private ITextInterface text;
        private IAudioInterface audio;
        /// <summary>
        /// Pending notices; the head is the one on screen, and it stays in the queue until its time
        /// is up, so Peek in Draw and Update always sees the notice being shown.
        /// </summary>
        private Queue<Notification> awards;
        /// <summary>
        /// Runs only while the head notice is showing; Reset in Update both stops it and clears the
        /// elapsed time.
        /// </summary>
        private Stopwatch timer;

        /// <summary>
        /// How long each notice stays up, in milliseconds.
        /// </summary>
        private static int TIMER_LENGTH = 3000;

        private Texture2D sprites;
        private SpriteBatch spriteBatch;

        public AwardManager(Game game)
            : base(game)
        {
            this.awards = new Queue<Notification>();
            this.timer  = new Stopwatch();
        }
        public override void Initialize()
        {
            this.asset   = (IAssetInterface)      this.Game.Services.GetService(typeof(IAssetInterface));
            this.profile = (IProfileInterface)    this.Game.Services.GetService(typeof(IProfileInterface));
            this.graphics = (IGraphicsDeviceService)this.Game.Services.GetService(typeof(IGraphicsDeviceService));
            this.text    = (ITextInterface)       this.Game.Services.GetService(typeof(ITextInterface));
            this.audio   = (IAudioInterface)      this.Game.Services.GetService(typeof(IAudioInterface));
            this.sprites = this.asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
            this.spriteBatch = new SpriteBatch(this.graphics.GraphicsDevice);
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            if (this.timer.IsRunning)
            {
                // Reset also stops the timer, so the next notice is started by the following
                // Update; with two queued, the second appears just after the first's 3000 ms.
                if (this.timer.ElapsedMilliseconds >= AwardManager.TIMER_LENGTH)
                {
                    this.awards.Dequeue();
                    this.timer.Reset();
                }
            }
            else if (awards.Count > 0)
            {
                // The notice comes on screen now, so its sound plays now.
                this.timer.Start();
                this.audio.PlaySound(awards.Peek().SoundEffect);
            }

            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // Nothing is drawn between notices, or in the frame after one is dequeued before the
            // next timer starts.
            if (this.timer.IsRunning && awards.Count > 0)
            {
                Notification award = awards.Peek();
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                this.asset.DrawBorder(this.spriteBatch, 216, 390, 200, 40, award.Background);
                // The icon's Sprite X and Y are scaled by TILE_SIZE to pick its source square from
                // the sheet; it sits 6 px in from the border's corner at (216, 390).
                this.spriteBatch.Draw(this.sprites, Global.AdjustedVector2(222f, 396f), 
                    new Rectangle(AssetManager.TILE_SIZE * award.Icon.X, AssetManager.TILE_SIZE * award.Icon.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE),
                    Color.White);
                this.text.DrawTextOutline(this.spriteBatch, FontType.MENU_12, 1.5f, 1f, award.Text, false, Color.White, Color.Black, Global.AdjustedVector2(262f, 404f));
                spriteBatch.End();                    
            }

            base.Draw(gameTime);
        }
        #region Interface Methods
        public void UnhideAward(Awards newAward)
        {
            this.awards.Enqueue(new Notification("Award Revealed", Color.GreenYellow, Constants.AWARD_SPRITE[(int)newAward], Sound.AWARD_UNHIDDEN));
        }
        public void UnlockAward(Awards newAward)
        {
            // Queues two notices, the award and then its reward item, and adds the item to the
            // inventory at once, before either is shown; e.g. FLAME_ON (0) shows "Flame On", then
            // "Cannon Earned" with the image of ItemMap.Items[41].
            this.awards.Enqueue(new Notification(Constants.AWARD_NAME[(int)newAward], Color.DarkSlateGray, Constants.AWARD_SPRITE[(int)newAward], Sound.AWARD_UNLOCKED));
            this.awards.Enqueue(new Notification(Constants.AWARD_ITEM_TEXT[(int)newAward] + " Earned", Color.DarkSlateGray, Constants.AWARD_ITEM[(int)newAward].Image, Sound.TRADE_PURCHASE));
            this.profile.GetInventory().AddItem(Constants.AWARD_ITEM[(int)newAward], 1);
        }
        public void UnlockRecipe(int recipe)
        {
            // recipe is shifted by MixMap.INDEX_OFFSET to find its item, so recipe 0 shows the
            // image of ItemMap.Items[MixMap.INDEX_OFFSET].
            this.awards.Enqueue(new Notification("Recipe Discovered", Color.Firebrick, ItemMap.Items[recipe + MixMap.INDEX_OFFSET].Image, Sound.MIX_DONE));
        }
        #endregion
    }
}
