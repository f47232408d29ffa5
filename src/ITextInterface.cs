/*
 * Draws text in a chosen font and scale, either plain, with a drop shadow, or with an outline. The
 * second DrawTextOutline overload takes no centered flag; AwardManager and SoundTestState call the
 * one that has it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    public interface ITextInterface
    {
        void DrawText(SpriteBatch spriteBatch, FontType font, float scale, String text, bool centered, Color color, Vector2 position);
        void DrawTextShadow(SpriteBatch spriteBatch, FontType font, Vector2 shadowOffset, float scale, String text, bool centered, Color color, Color shadowColor, Vector2 position);
        void DrawTextOutline(SpriteBatch spriteBatch, FontType font, float outline, float scale, String text, bool centered, Color color, Color outlineColor, Vector2 position);
        void DrawTextOutline(SpriteBatch spriteBatch, FontType font, float outline, float scale, String text, Color color, Color outlineColor, Vector2 position);
    }
}
