/*
 ***********************************************************************************
 * TextManager.cs                                                                  *
 *                                                                                 *
 * Class implementing text rendering API.                                          *
 ***********************************************************************************
 */

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// Text rendering service that keeps one sprite font per FontType value and draws plain,
    /// drop-shadowed or outlined strings into a sprite batch the caller has already begun.
    /// </summary>
    class TextManager : GameComponent, ITextInterface
    {
        private SpriteFont[] fonts;

        //
        ///<summary>Constructor.</summary>
        //
        public TextManager(Game game)
            : base(game)
        {
        }

        //
        ///<summary>Initializes the service.</summary>
        //
        public override void Initialize()
        {
            // The FontType value is cast straight to an index into this array, so the load order
            // here must match the enum order: index 0 is the 10-point menu font and index 1 the
            // 12-point one.
            fonts = new SpriteFont[2];
            fonts[0] = Game.Content.Load<SpriteFont>(@".\Fonts\menu-10");
            fonts[1] = Game.Content.Load<SpriteFont>(@".\Fonts\menu-12");
            base.Initialize();
        }

        //
        ///<summary>Allows the game component to update itself.</summary>
        ///<param name="gameTime">Snapshot of the game's timing.</param>
        //
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        //
        ///<summary>Draws the specified text.</summary>
        ///<param name="spriteBatch">Sprite batch to render the text with.</param>
        ///<param name="font">Font type.</param>
        ///<param name="scale">Font scale.</param>
        ///<param name="text">The text to draw.</param>
        ///<param name="centered">Indicates if the text is centered horizontally on the position.</param>
        ///<param name="color">Color to draw the text with.</param>
        ///<param name="position">Position to draw text at.</param>
        //
        public void DrawText(SpriteBatch spriteBatch, FontType font, float scale, string text, bool centered, Color color, Vector2 position)
        {
            Vector2 offset = Vector2.Zero;

            if (centered)
            {
                // Centering is done through the DrawString origin rather than by moving the
                // position, so it also holds when scale is not 1. The half width is floored to
                // keep glyphs on whole pixels, e.g. a width of 75 gives an origin of 37 rather
                // than 37.5.
                offset = new Vector2((float)Math.Floor(fonts[(int)font].MeasureString(text).X / 2.0f), 0);
            }

            // Only the horizontal origin is shifted, so the position is still the top edge of the
            // text, not its vertical center.
            spriteBatch.DrawString(fonts[(int)font], text, position, color, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
        }

        //
        ///<summary>Draws the specified text and its drop shadow.</summary>
        ///<param name="spriteBatch">Sprite batch to render the text with.</param>
        ///<param name="font">Font type.</param>
        ///<param name="shadowOffset">Shadow offset.</param>
        ///<param name="scale">Font scale.</param>
        ///<param name="text">The text to draw.</param>
        ///<param name="centered">Indicates if the text is centered horizontally on the position.</param>
        ///<param name="color">Color to draw the text with.</param>
        ///<param name="shadowColor">Color to draw the drop shadow with.</param>
        ///<param name="position">Position to draw text at.</param>
        //
        public void DrawTextShadow(SpriteBatch spriteBatch, FontType font, Vector2 shadowOffset, float scale, string text, bool centered, Color color, Color shadowColor, Vector2 position)
        {
            Vector2 offset = Vector2.Zero;

            if (centered)
            {
                offset = new Vector2((float)Math.Floor(fonts[(int)font].MeasureString(text).X / 2.0f), 0);
            }

            // The shadow is drawn before the text so the text covers it; this relies on the
            // caller's sprite batch drawing in submission order.
            spriteBatch.DrawString(fonts[(int)font], text, position + shadowOffset, shadowColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position, color, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
        }

        //
        ///<summary>Draws the specified text and its outline.</summary>
        ///<param name="spriteBatch">Sprite batch to render the text with.</param>
        ///<param name="font">Font type.</param>
        ///<param name="outline">Outline radius.</param>
        ///<param name="centered">Indicates if the text is centered horizontally on the position.</param>
        ///<param name="scale">Font scale.</param>
        ///<param name="text">The text to draw.</param>
        ///<param name="color">Color to draw the text with.</param>
        ///<param name="outlineColor">Color to draw the outline with.</param>
        ///<param name="position">Position to draw text at.</param>
        //
        public void DrawTextOutline(SpriteBatch spriteBatch, FontType font, float outline, float scale, string text, bool centered, Color color, Color outlineColor, Vector2 position)
        {
            // The four diagonal copies sit on the same circle as the axis copies: 0.707 is about
            // 1/sqrt(2). With outline = 1.5, the diagonal offsets are about 1.06 on each axis.
            float outline2 = outline * 0.707f; // Outline / Sqrt(2)
            Vector2 offset = Vector2.Zero;

            if (centered)
            {
                offset = new Vector2((float)Math.Floor(fonts[(int)font].MeasureString(text).X / 2.0f), 0);
            }
            // Eight outline copies, four on the axes and four on the diagonals, all share the same
            // origin and scale so the ring lines up with the text. They must be drawn before the
            // text itself.
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(-outline, 0), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(0, outline), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(outline, 0), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(0, -outline), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(-outline2, outline2), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(-outline2, -outline2), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(outline2, outline2), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(fonts[(int)font], text, position + new Vector2(outline2, -outline2), outlineColor, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
            // The text is drawn last so it stays on top of the outline ring.
            spriteBatch.DrawString(fonts[(int)font], text, position, color, 0.0f, offset, scale, SpriteEffects.None, 0.0f);
        }

        //
        ///<summary>Draws the specified text and its outline, left-aligned on the position.</summary>
        //
        public void DrawTextOutline(SpriteBatch spriteBatch, FontType font, float outline, float scale, string text, Color color, Color outlineColor, Vector2 position)
        {
            DrawTextOutline(spriteBatch, font, outline, scale, text, false, color, outlineColor, position);
        }
    }
}
