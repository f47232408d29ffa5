/*
 * Wraps an XACT audio engine, wave bank and sound bank, and plays cues by name, with music and
 * sound enums mapped to cue names in two dictionaries. The constructor fills those dictionaries,
 * and Initialize loads the engine and banks from files under the working directory. Until
 * Initialize has run, the engine field is null, so PlaySound, PlayMusic and Update do nothing.
 * PlayMusic keeps the cue it starts so StopMusic can stop it later, and Update must run each frame
 * to advance the engine.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OCD {
    /// <summary>
    /// Controls the game's sound effects and music.
    /// </summary>
    class AudioManager : GameComponent, IAudioInterface {
        /// <summary>
        /// The audio engine to use.
        /// </summary>
        AudioEngine audio;
        /// <summary>
        /// The wave bank that holds all of the music.
        /// </summary>
        WaveBank waves;
        /// <summary>
        /// The sound bank that holds all of the sounds.
        /// </summary>
        SoundBank sounds;
        /// <summary>
        /// The music track currently playing.
        /// </summary>
        Cue music;
        /// <summary>
        /// The set of sound effects available.
        /// </summary>
        Dictionary<Sound, String> effects;
        /// <summary>
        /// The set of music tracks available.
        /// </summary>
        Dictionary<Music, String> themes;

        /// <summary>
        /// Initializes and creates a new AudioManager.
        /// </summary>
        /// <param name="game"></param>
        public AudioManager(Game game)
            : base(game) 
        {
            // Maps each sound effect to its cue name in the sound bank; the capacity of 29 equals
            // the number of entries added. PlaySound indexes this dictionary directly, so a value
            // missing here makes the lookup throw KeyNotFoundException.
            effects = new Dictionary<Sound, String>(29);
            effects.Add(Sound.STAMP, "Stamp");
            effects.Add(Sound.MENU_CHANGE, "MenuChange");
            effects.Add(Sound.MENU_SELECT, "MenuSelect");
            effects.Add(Sound.MENU_CANCEL, "MenuCancel");
            effects.Add(Sound.PAGE_SWAP, "PageSwap");
            effects.Add(Sound.SAVE, "Save");
            effects.Add(Sound.LEVEL_UP, "LevelUp");
            effects.Add(Sound.ERROR, "Error");
            effects.Add(Sound.GRIND_MOVE, "GrindMove");
            effects.Add(Sound.GRIND_CANCEL_CHAIN, "GrindCancelChain");
            effects.Add(Sound.GRIND_SELECT, "GrindSelect");
            effects.Add(Sound.GRIND_SWAP, "GrindSwap");
            effects.Add(Sound.GRIND_MATCH, "GrindMatch");
            effects.Add(Sound.GRIND_DONE, "GrindDone");
            effects.Add(Sound.GRIND_CLEAR, "GrindClear");
            effects.Add(Sound.FARM_MOVE, "FarmMove");
            effects.Add(Sound.FARM_POP, "FarmPop");
            effects.Add(Sound.FARM_CLEAR, "FarmClear");
            effects.Add(Sound.FARM_DONE, "FarmDone");
            effects.Add(Sound.TRADE_PURCHASE, "TradePurchase");
            effects.Add(Sound.FORGE_ROLL, "ForgeRoll");
            effects.Add(Sound.FORGE_ROLL_ALL, "ForgeRollAll");
            effects.Add(Sound.FORGE_DONE, "ForgeDone");
            effects.Add(Sound.AWARD_UNHIDDEN, "AwardUnhidden");
            effects.Add(Sound.AWARD_UNLOCKED, "AwardUnlocked");
            effects.Add(Sound.CHARACTER_DELETE, "CharacterDelete");
            effects.Add(Sound.DISCARD, "Discard");
            effects.Add(Sound.MIX_DONE, "MixDone");
            effects.Add(Sound.UNEQUIP, "Unequip");
            // Maps each music theme to its cue name; the capacity of 7 equals the entries added
            // below.
            themes = new Dictionary<Music, String>(7);
            
            themes.Add(Music.MAIN, "Main");
            themes.Add(Music.GRIND, "Grind");
            themes.Add(Music.FARM, "Farm");
            themes.Add(Music.FORGE, "Forge");
            themes.Add(Music.MIX, "Mix");
            themes.Add(Music.TRADE, "Trade");
            themes.Add(Music.TITLE, "Title");
        }

        public override void Initialize() 
        {
            // Loads the global settings, then the wave bank and the sound bank, with each bank
            // built on the engine created first. The paths are relative to the process working
            // directory, so the game must run from the folder that holds Content.
            audio = new AudioEngine(".\\Content\\Sounds\\OCD-Xbox.xgs");
            waves = new WaveBank(audio, ".\\Content\\Sounds\\WaveBank-Xbox.xwb");
            sounds = new SoundBank(audio, ".\\Content\\Sounds\\SoundBank-Xbox.xsb");
            
            base.Initialize();
        }

        /// <summary>
        /// Plays the given sound effect.
        /// </summary>
        /// <param name="soundEffect">The sound effect to play</param>
        public void PlaySound(Sound soundEffect) 
        {
            // Checks the engine rather than the sound bank; the two are assigned together in
            // Initialize, so a non-null engine means the banks are loaded too.
            if (audio != null) 
            {
                sounds.PlayCue(effects[soundEffect]);
            }
        }

        public void PlayMusic(Music musicTheme) 
        {
            if (audio != null) 
            {
                // Each call fetches a fresh cue and overwrites the stored one, so only the most
                // recently started theme is held and StopMusic can reach only that one.
                music = sounds.GetCue(themes[musicTheme]);
                music.Play();
            }
        }

        public void StopMusic() 
        {
            if (music != null) 
            {
                // Stopping happens only for a cue that is playing, so calling this before any
                // music has started, or a second time, does nothing.
                if (music.IsPlaying) 
                {
                    // AsAuthored ends the cue as it was authored in the sound bank instead of
                    // cutting it off at once.
                    music.Stop(AudioStopOptions.AsAuthored);
                }
            }
        }

        /// <summary>
        /// The XACT engine has to be updated regularly for its cues to advance, so this runs every
        /// frame once the engine exists.
        /// </summary>
        public override void Update(GameTime gameTime) 
        {
            if (audio != null) 
            {
                audio.Update();
            }

            base.Update(gameTime);
        }
    }
}
