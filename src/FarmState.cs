/*
 * Runs one farming session as a game state: a BOARD_HEIGHT by BOARD_WIDTH board of squares drawn
 * at random from five pools chosen by the farm type. Selecting a square removes its whole
 * connected same-type group, spends stamina and adds to that type's score. Each Update counts down
 * slide animations, then re-marks the group under the cursor so Draw can highlight it and preview
 * its stamina cost. Pressing A removes the group, packs squares toward row 0 and columns toward
 * column 0, and recomputes every border. When energy hits zero after animations settle, or B is
 * pressed, Finish pays out bonuses and scores, and the same buttons then drive a three-item
 * results menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace OCD
{
	public class FarmState : BaseState
	{
		/// <summary>
		/// Count of buffers, pools, scores and descriptions per farm; the constructor fills exactly
		/// five slots of each.
		/// </summary>
		public static int BUFFER_COUNT = 5;
		public static int BOARD_WIDTH = 10;
		public static int BOARD_HEIGHT = 10;
		/// <summary>
		/// Results-menu labels; their order matches the finishIndex cases handled when A is pressed
		/// after finishing.
		/// </summary>
		private static string[] finishString = { "Continue","Trade","Restart" };

		private FarmType farmType;
		private FarmBuffer[] buffers;
		private Character character;

		/// <summary>
		/// Indexed [row][column], which is [indexY][indexX] for the cursor; row 0 is drawn at the
		/// top.
		/// </summary>
		private FarmSquare[][] board;
		/// <summary>
		/// One array of candidate squares per buffer slot; ResetBoard picks a slot, then a square
		/// within it.
		/// </summary>
		private FarmSquare[][] pool;

		private Texture2D sprites,background,energyBar,xpBar;
		private Sprite[] xpSprites;
		private string[] xpStrings;

		private int indexX,indexY;
		private Rectangle cursorArea;

		/// <summary>
		/// Points gained this session per buffer slot, added to the buffers only in Finish.
		/// </summary>
		private int[] score;
		/// <summary>
		/// neededEnergy is the stamina the currently marked group would cost, kept only for the bar
		/// preview.
		/// </summary>
		private long maxEnergy,energy,neededEnergy;
		private FarmSubtype markedType;
		private int bonusExp,bonusAP; //GetBonusAP()
		/// <summary>
		/// Switches Draw and every button handler from the board to the results menu.
		/// </summary>
		private bool finished;
		private int finishIndex;
		/// <summary>
		/// True while any square still has a slide step left; board input is ignored until Update
		/// clears it.
		/// </summary>
		private bool swapping;
		/// <summary>
		/// Pixel offset added to every board square and the cursor when drawing.
		/// </summary>
		private Vector2 offset;

		public FarmState(StateManager newParent,FarmType newType) : base( newParent )
		{
			this.farmType = newType;
			this.finishIndex = 0;
			this.finished = false;
			// Energy starts at the character's adjusted STAMINA, which is also the full height of
			// the energy bar.
			this.character = profile.GetCharacters()[ profile.GetCurrentCharacter() ];
			this.sprites = asset.LoadTexture( AssetManager.TEXTURE_GAME_SPRITES );
			this.background = asset.LoadTexture( AssetManager.TEXTURE_GAME_BACKGROUND );
			this.energyBar = asset.LoadTexture( AssetManager.TEXTURE_VERTICAL_BAR );
			this.xpBar = asset.LoadTexture( AssetManager.TEXTURE_XP_BAR );
			this.offset = new Vector2( AssetManager.TILE_SIZE * 2 - 8,60 );
			this.energy = character.GetAdjustedStatLevel( StatType.STAMINA );
			this.maxEnergy = this.energy;
			this.neededEnergy = 0;
			this.bonusExp = 0;
			this.bonusAP = 0;
			this.markedType = FarmSubtype.NONE;
			this.cursorArea = new Rectangle( AssetManager.TILE_SIZE * BorderMap.Cursor.X,AssetManager.TILE_SIZE * BorderMap.Cursor.Y,AssetManager.TILE_SIZE,AssetManager.TILE_SIZE );
			this.swapping = false;
			this.buffers = new FarmBuffer[BUFFER_COUNT];
			this.pool = new FarmSquare[BUFFER_COUNT][];
			this.score = new int[BUFFER_COUNT];
			this.xpStrings = new string[BUFFER_COUNT];
			this.xpSprites = FarmMap.IconPool[ farmType ];
			// Each farm type takes a block of five consecutive character buffers and descriptions
			// (0-4, 5-9, 10-14, 15-19), so slot i of buffers, pool and xpStrings refer to the same
			// kind of square.
			switch( farmType ) {
				case FarmType.MATERIAL:
					buffers[0] = character.buffers[0];
					buffers[1] = character.buffers[1];
					buffers[2] = character.buffers[2];
					buffers[3] = character.buffers[3];
					buffers[4] = character.buffers[4];
					pool[0] = FarmMap.SquarePool[FarmSubtype.MATERIAL_COPPER];
					pool[1] = FarmMap.SquarePool[FarmSubtype.MATERIAL_SILVER];
					pool[2] = FarmMap.SquarePool[FarmSubtype.MATERIAL_GOLD];
					pool[3] = FarmMap.SquarePool[FarmSubtype.MATERIAL_PLATINUM];
					pool[4] = FarmMap.SquarePool[FarmSubtype.MATERIAL_MYTHRIL];
					xpStrings[0] = Constants.FARM_DESCRIPTION[0];
					xpStrings[1] = Constants.FARM_DESCRIPTION[1];
					xpStrings[2] = Constants.FARM_DESCRIPTION[2];
					xpStrings[3] = Constants.FARM_DESCRIPTION[3];
					xpStrings[4] = Constants.FARM_DESCRIPTION[4];
					break;
				case FarmType.GEMS:
					buffers[0] = character.buffers[5];
					buffers[1] = character.buffers[6];
					buffers[2] = character.buffers[7];
					buffers[3] = character.buffers[8];
					buffers[4] = character.buffers[9];
					pool[0] = FarmMap.SquarePool[FarmSubtype.GEMSTONES_RUBY];
					pool[1] = FarmMap.SquarePool[FarmSubtype.GEMSTONES_DIAMOND];
					pool[2] = FarmMap.SquarePool[FarmSubtype.GEMSTONES_EMERALD];
					pool[3] = FarmMap.SquarePool[FarmSubtype.GEMSTONES_AMBER];
					pool[4] = FarmMap.SquarePool[FarmSubtype.GEMSTONES_AMETHYST];
					xpStrings[0] = Constants.FARM_DESCRIPTION[5];
					xpStrings[1] = Constants.FARM_DESCRIPTION[6];
					xpStrings[2] = Constants.FARM_DESCRIPTION[7];
					xpStrings[3] = Constants.FARM_DESCRIPTION[8];
					xpStrings[4] = Constants.FARM_DESCRIPTION[9];
					break;
				case FarmType.FOOD:
					buffers[0] = character.buffers[10];
					buffers[1] = character.buffers[11];
					buffers[2] = character.buffers[12];
					buffers[3] = character.buffers[13];
					buffers[4] = character.buffers[14];
					pool[0] = FarmMap.SquarePool[FarmSubtype.FOOD_MEAT];
					pool[1] = FarmMap.SquarePool[FarmSubtype.FOOD_FISH];
					pool[2] = FarmMap.SquarePool[FarmSubtype.FOOD_FRUIT];
					pool[3] = FarmMap.SquarePool[FarmSubtype.FOOD_VEGETABLE];
					pool[4] = FarmMap.SquarePool[FarmSubtype.FOOD_TREATS];
					xpStrings[0] = Constants.FARM_DESCRIPTION[10];
					xpStrings[1] = Constants.FARM_DESCRIPTION[11];
					xpStrings[2] = Constants.FARM_DESCRIPTION[12];
					xpStrings[3] = Constants.FARM_DESCRIPTION[13];
					xpStrings[4] = Constants.FARM_DESCRIPTION[14];
					break;
				case FarmType.LOOT:
					buffers[0] = character.buffers[15];
					buffers[1] = character.buffers[16];
					buffers[2] = character.buffers[17];
					buffers[3] = character.buffers[18];
					buffers[4] = character.buffers[19];
					pool[0] = FarmMap.SquarePool[FarmSubtype.LOOT_WEAPON];
					pool[1] = FarmMap.SquarePool[FarmSubtype.LOOT_ARMOR];
					pool[2] = FarmMap.SquarePool[FarmSubtype.LOOT_INGREDIENT];
					pool[3] = FarmMap.SquarePool[FarmSubtype.LOOT_ITEM];
					pool[4] = FarmMap.SquarePool[FarmSubtype.LOOT_ACCESSORY];
					xpStrings[0] = Constants.FARM_DESCRIPTION[15];
					xpStrings[1] = Constants.FARM_DESCRIPTION[16];
					xpStrings[2] = Constants.FARM_DESCRIPTION[17];
					xpStrings[3] = Constants.FARM_DESCRIPTION[18];
					xpStrings[4] = Constants.FARM_DESCRIPTION[19];
					break;
			}
			// ResetBoard reads pool, so it must run after the switch; borders are computed only
			// once every cell exists, because SetBorder compares each cell with its neighbours.
			ResetBoard();
			for( int j = 0; j < FarmState.BOARD_WIDTH; j++ ) {
				for( int i = 0; i < FarmState.BOARD_HEIGHT; i++ ) {
					board[i][j].border = SetBorder( i,j,board[i][j].type );
				}
			}
			SetPresence( (GamerPresenceMode)57 );
		}

		/// <summary>
		/// Sums the levels of the spells tied to this farm type, most weighted a little above one,
		/// divides by a per-type constant and truncates. Example for MATERIAL with only EARTHQUAKE
		/// at level 10: 10 × 1.025 = 10.25, divided by 9 is about 1.14, returned as 1. With no such
		/// levels the result is 0.
		/// </summary>
		public int GetBonusAP()
		{
			double points = 0;
			switch( farmType ) {
				case FarmType.MATERIAL:
					points += character.spells[(int)SpellType.UPHEAVAL].Level;
					points += character.spells[(int)SpellType.EARTHQUAKE].Level * 1.025;
					points += character.spells[(int)SpellType.BOULDER].Level * 1.05;
					points += character.spells[(int)SpellType.STONE_PALM].Level;
					points += character.spells[(int)SpellType.STONE_FIST].Level * 1.06;
					points += character.spells[(int)SpellType.SUDDEN_IMPACT].Level * 1.03;
					points += character.spells[(int)SpellType.ROCK_SLIDE].Level * 1.05;
					points += character.spells[(int)SpellType.LUNAR_COLLAPSE].Level * 1.075;
					points += character.spells[(int)SpellType.POISON_OAK].Level;
					points += character.spells[(int)SpellType.SLUDGE].Level;
					points += character.spells[(int)SpellType.BOILS].Level * 1.05;
					points += character.spells[(int)SpellType.POISON_TIP].Level * 1.03;
					points += character.spells[(int)SpellType.ACID_BALL].Level * 1.025;
					points += character.spells[(int)SpellType.CONTAMINATE].Level * 1.05;
					points += character.spells[(int)SpellType.INFECT].Level * 1.06;
					points += character.spells[(int)SpellType.PLAGUE].Level * 1.075;
					break;
				case FarmType.GEMS:
					points += character.spells[(int)SpellType.ASCENSION].Level;
					points += character.spells[(int)SpellType.HEAL].Level * 1.025;
					points += character.spells[(int)SpellType.CURE].Level;
					points += character.spells[(int)SpellType.RESURRECTION].Level * 1.05;
					points += character.spells[(int)SpellType.ANGELIC_CHORUS].Level * 1.06;
					points += character.spells[(int)SpellType.ANGELIC_SPIRIT].Level * 1.03;
					points += character.spells[(int)SpellType.SERAPHIM_PROTECTION].Level * 1.075;
					points += character.spells[(int)SpellType.SERAPHIM_RETAILIATION].Level * 1.05;
					points += character.spells[(int)SpellType.DIVINE_INTERVENTION].Level * 1.085;
					points += character.spells[(int)SpellType.ENFLAME].Level;
					points += character.spells[(int)SpellType.FROSTBITE].Level;
					points += character.spells[(int)SpellType.ENVIGORATE].Level * 1.05;
					points += character.spells[(int)SpellType.CORRUPT].Level * 1.03;
					points += character.spells[(int)SpellType.DECAY].Level * 1.075;
					points += character.spells[(int)SpellType.RADIATE].Level * 1.025;
					points += character.spells[(int)SpellType.BLOODLUST].Level * 1.04;
					points += character.spells[(int)SpellType.ENCASE].Level * 1.03;
					points += character.spells[(int)SpellType.SHARPEN].Level * 1.025;
					points += character.spells[(int)SpellType.INFUSION].Level * 1.025;
					break;
				case FarmType.FOOD:
					points += character.spells[(int)SpellType.HYDROSPHERE].Level;
					points += character.spells[(int)SpellType.SPLASH].Level * 1.025;
					points += character.spells[(int)SpellType.TIDAL_WAVE].Level * 1.05;
					points += character.spells[(int)SpellType.WATER_PLUME].Level;
					points += character.spells[(int)SpellType.WATER_SPOUT].Level * 1.06;
					points += character.spells[(int)SpellType.SPRAY].Level * 1.03;
					points += character.spells[(int)SpellType.DROPLET].Level * 1.05;
					points += character.spells[(int)SpellType.EVAPORITION].Level * 1.075;
					points += character.spells[(int)SpellType.ICE].Level;
					points += character.spells[(int)SpellType.ICE_CRYSTAL].Level;
					points += character.spells[(int)SpellType.ICE_SHARDS].Level * 1.05;
					points += character.spells[(int)SpellType.SNOWSTORM].Level * 1.03;
					points += character.spells[(int)SpellType.FLASH_FREEZE].Level * 1.075;
					points += character.spells[(int)SpellType.SOLIDIFY].Level * 1.025;
					points += character.spells[(int)SpellType.ICEQUAKE].Level * 1.05;
					points += character.spells[(int)SpellType.ABSOLUTE_ZERO].Level * 1.09;
					break;
				case FarmType.LOOT:
					points += character.spells[(int)SpellType.SWIRL].Level;
					points += character.spells[(int)SpellType.FOG].Level * 1.025;
					points += character.spells[(int)SpellType.TORNADO].Level * 1.05;
					points += character.spells[(int)SpellType.TURBULANCE].Level;
					points += character.spells[(int)SpellType.WIND_SHEAR].Level * 1.06;
					points += character.spells[(int)SpellType.FLIGHT].Level * 1.03;
					points += character.spells[(int)SpellType.LAUNCH].Level * 1.04;
					points += character.spells[(int)SpellType.SUPERSONIC].Level * 1.05;
					points += character.spells[(int)SpellType.SPARK].Level;
					points += character.spells[(int)SpellType.ELECTROCUTE].Level;
					points += character.spells[(int)SpellType.LIGHTNING_BOLT].Level * 1.025;
					points += character.spells[(int)SpellType.DOUBLE_STRIKE].Level * 1.035;
					points += character.spells[(int)SpellType.TRIPLE_STRIKE].Level * 1.05;
					points += character.spells[(int)SpellType.ELECTRON_CHARGE].Level * 1.025;
					points += character.spells[(int)SpellType.BALL_LIGHTNING].Level * 1.075;
					points += character.spells[(int)SpellType.STARBURST].Level * 1.07;
					break;
			}
			if( points > 0 ) {
				switch( farmType ) {
					case FarmType.MATERIAL:
						points /= 9;
						break;
					case FarmType.GEMS:
						points /= 11;
						break;
					case FarmType.FOOD:
						points /= 8;
						break;
					case FarmType.LOOT:
						points /= 8;
						break;
				}
			}
			return (int) points;
		}

		/// <summary>
		/// Returns the slot whose buffer holds this subtype, or 0 when none matches, so an
		/// unmatched subtype scores into the first slot.
		/// </summary>
		public int BufferIndex( FarmSubtype type )
		{
			for( int i = 0; i < buffers.Length; i++ ) {
				if( buffers[i].Type == type ) {
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// The finished check keeps Finish from running twice once energy stays at zero on later
		/// updates.
		/// </summary>
		public bool CheckForGameover()
		{
			if( !finished && energy <= 0 ) {
				Finish();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The first loop only asks whether any score is positive: on the first one it grants bonus
		/// experience (three times the adjusted MULTITASKING level) and the spell-based AP once,
		/// then breaks. A session that scored nothing gets no bonus.
		/// </summary>
		public void Finish()
		{
			for( int i = 0; i < score.Length; i++ ) {
				if( score[i] > 0 ) {
					bonusExp += (int)( character.GetAdjustedStatLevel( StatType.MULTITASKING ) * 3 );
					bonusAP += GetBonusAP();
					character.IncreaseExperience( bonusExp );
					character.AP += bonusAP;
					// Both award checks read the LEVEL stat after the experience has been added, so a
					// level reached by this bonus counts.
					if( character.stats[(int)StatType.LEVEL].Level >= 50 ) {
						profile.UnlockAward( Awards.COMPULSION );
					}
					if( character.stats[(int)StatType.LEVEL].Level >= 10 ) {
						profile.UnlockAward( Awards.OBSESSION );
					}
					break;
				}
			}
			// Score slot i goes to buffer i, which holds the subtype that BufferIndex matched when
			// the score was earned.
			for( int i = 0; i < buffers.Length; i++ ) {
				buffers[i].Amount += score[i];
			}
			finished = true;
			audio.PlaySound( Sound.FARM_DONE );
		}

		/// <summary>
		/// Builds a fresh board; each pool is equally likely regardless of its length, then a
		/// square is picked uniformly from that pool. Borders are not set here, so callers
		/// recompute them afterwards.
		/// </summary>
		public void ResetBoard()
		{
			Random r = Global.RANDOM;
			this.board = new FarmSquare[BOARD_HEIGHT][];
			for( int i = 0; i < board.Length; i++ ) {
				board[i] = new FarmSquare[BOARD_WIDTH];
				for( int j = 0; j < board[i].Length; j++ ) {
					int index = r.Next( 0,pool.Length );
					board[i][j] = pool[index][r.Next( 0,pool[index].Length )];
				}
			}
		}

		public override void Draw()
		{
			spriteBatch.Begin( SpriteSortMode.Immediate,BlendState.AlphaBlend );
			Rectangle src = new Rectangle( 0,0,AssetManager.TILE_SIZE,AssetManager.TILE_SIZE );
			Rectangle bord = new Rectangle( 0,0,AssetManager.TILE_SIZE,AssetManager.TILE_SIZE );

			//DRAW BORDERS
			spriteBatch.Draw( backdrop,Vector2.Zero,Color.White );
			spriteBatch.Draw( background,Global.AdjustedVector2( AssetManager.TILE_SIZE - 8,24 ),Color.White );

			//IF FARMING IS IN PROGRESS
			if( !finished ) {
				Sprite tempBorder;
				Vector2 loc = Vector2.Zero;
				Color final = glowColor;

				// The bar is 386 pixels tall. Example: energy 30 of 60 gives fill 193, so the
				// source starts 193 pixels down and is drawn that far down, leaving the bar's
				// bottom fixed as it shrinks.
				int fill = (int)( (float) energy / maxEnergy * 386 );
				Rectangle barSrc = new Rectangle( 0,386 - fill,16,fill );
				spriteBatch.Draw( energyBar,Global.AdjustedVector2( AssetManager.TILE_SIZE * ( BOARD_WIDTH + 3 ) - 8,AssetManager.TILE_SIZE + barSrc.Top ),barSrc,Color.Green );

				// The cost overlay starts at the top of the green fill and covers the share the
				// marked group would spend, tinted with glowColor.
				int bonus = (int)( (float) neededEnergy / maxEnergy * 386 );
				Rectangle cost = new Rectangle( 0,barSrc.Top,16,bonus );
				spriteBatch.Draw( energyBar,Global.AdjustedVector2( AssetManager.TILE_SIZE * ( BOARD_WIDTH + 3 ) - 8,AssetManager.TILE_SIZE + cost.Top ),cost,glowColor );
				text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,"ST",true,Color.White,Color.Black,Global.AdjustedVector2( AssetManager.TILE_SIZE * ( BOARD_WIDTH + 3 ),423 ) );

				//DRAW BOARD
				for( int i = 0; i < board.Length; i++ ) {
					for( int j = 0; j < board[i].Length; j++ ) {
						loc = Global.AdjustedVector2( AssetManager.TILE_SIZE * j,AssetManager.TILE_SIZE * i );
						if( board[i][j].type != FarmSubtype.NONE ) {
							tempBorder = BorderMap.Borders[board[i][j].border];
							src.Y = AssetManager.TILE_SIZE * board[i][j].sprite.Y;
							src.X = AssetManager.TILE_SIZE * board[i][j].sprite.X;
							bord.Y = AssetManager.TILE_SIZE * tempBorder.Y;
							bord.X = AssetManager.TILE_SIZE * tempBorder.X;
							// stepX and stepY count down by one per Update and each step is 6
							// pixels. A square that moved two rows starts with stepY 12, so it is
							// drawn 72 pixels toward its old row and slides back over 12 updates.
							loc.Y += board[i][j].stepY * 6;
							loc.X += board[i][j].stepX * 6;

							// The border tile takes the glow colour when the square belongs to the
							// group under the cursor, otherwise the square's own colour.
							if( board[i][j].marked ) {
								final = glowColor;
							} else {
								final = board[i][j].color;
							}

							spriteBatch.Draw( sprites,loc + offset,bord,final );
							// An inner corner is drawn where this square joins the one above but
							// that neighbour has a side edge this square lacks. The top bit is
							// always set on row 0, so board[i - 1] is read only when a row above
							// exists.
							if( (board[i][j].border & BorderType.TOP) == 0 ) {
								if( ( board[i][j].border & BorderType.LEFT ) == 0 && ( board[i - 1][j].border & BorderType.LEFT ) == BorderType.LEFT ) {
									bord.Y = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_TOP_LEFT].Y;
									bord.X = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_TOP_LEFT].X;
									spriteBatch.Draw( sprites,loc + offset,bord,final );
								}
								if( ( board[i][j].border & BorderType.RIGHT ) == 0 && ( board[i - 1][j].border & BorderType.RIGHT ) == BorderType.RIGHT ) {
									bord.Y = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_TOP_RIGHT].Y;
									bord.X = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_TOP_RIGHT].X;
									spriteBatch.Draw( sprites,loc + offset,bord,final );
								}
							}
							// Same inner-corner rule for the square below; the bottom bit is
							// always set on the last row, which keeps board[i + 1] in range.
							if( (board[i][j].border & BorderType.BOTTOM) == 0 ) {
								if( ( board[i][j].border & BorderType.LEFT ) == 0 && ( board[i + 1][j].border & BorderType.LEFT ) == BorderType.LEFT ) {
									bord.Y = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_BOTTOM_LEFT].Y;
									bord.X = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_BOTTOM_LEFT].X;
									spriteBatch.Draw( sprites,loc + offset,bord,final );
								}
								if( ( board[i][j].border & BorderType.RIGHT ) == 0 && ( board[i + 1][j].border & BorderType.RIGHT ) == BorderType.RIGHT ) {
									bord.Y = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_BOTTOM_RIGHT].Y;
									bord.X = AssetManager.TILE_SIZE * BorderMap.Borders[BorderType.CORNER_BOTTOM_RIGHT].X;
									spriteBatch.Draw( sprites,loc + offset,bord,final );
								}
							}
							// The square's own sprite goes last, untinted, on top of its border
							// pieces.
							spriteBatch.Draw( sprites,loc + offset,src,Color.White );
						}
					}
				}
				// The cursor is drawn at the plain grid position, without the slide offset of the
				// square beneath it.
				spriteBatch.Draw( sprites,Global.AdjustedVector2( AssetManager.TILE_SIZE * indexX,AssetManager.TILE_SIZE * indexY ) + offset,cursorArea,glowColor );
			} else {
				//LIST BONUSES
				asset.DrawBorder( spriteBatch,(int) offset.X,(int) offset.Y,BOARD_WIDTH * AssetManager.TILE_SIZE - 8,BOARD_HEIGHT * AssetManager.TILE_SIZE - 8,Color.Blue );
				text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,"Farming Complete",false,Color.White,Color.Black,Global.AdjustedVector2( 175,176 ) );
				// When there is no XP bonus, the AP line moves up into the XP line's position so
				// the list has no gap.
				if( bonusExp > 0 ) {
					text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,"Bonus XP: " + bonusExp,false,Color.LimeGreen,Color.Black,Global.AdjustedVector2( 175,356 ) );
					if( bonusAP > 0 ) {
						text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,"Bonus AP: " + bonusAP,false,Color.LimeGreen,Color.Black,Global.AdjustedVector2( 175,392 ) );
					}
				} else if( bonusAP > 0 ) {
					text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,"Bonus AP: " + bonusAP,false,Color.LimeGreen,Color.Black,Global.AdjustedVector2( 175,356 ) );
				}
				// The menu cursor moves 36 pixels per entry, the same spacing as the labels.
				spriteBatch.Draw( sprites,Global.AdjustedVector2( 100,220 + ( finishIndex * 36 ) ),Global.CURSOR_AREA,Color.White );
				for( int i = 0; i < finishString.Length; i++ ) {
					if( i == finishIndex ) {
						text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,finishString[i],false,glowColor,Color.Black,Global.AdjustedVector2( 150,228 + 36 * i ) );
					} else {
						text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,finishString[i],false,Color.White,Color.Black,Global.AdjustedVector2( 150,228 + 36 * i ) );
					}
				}
			}

			//DRAW BUFFERS
			for( int i = 0; i < buffers.Length; i++ ) {
				spriteBatch.Draw( sprites,Global.AdjustedVector2( 485,35 + ( 75 * i ) ),new Rectangle( AssetManager.TILE_SIZE * xpSprites[i].X,AssetManager.TILE_SIZE * xpSprites[i].Y,AssetManager.TILE_SIZE,AssetManager.TILE_SIZE ),Color.White );
				text.DrawTextOutline( spriteBatch,FontType.MENU_12,1.5f,1.0f,xpStrings[i],false,Color.White,Color.Black,Global.AdjustedVector2( 525,45 + ( 75 * i ) ) );
				// A buffer's bar glows while the group under the cursor is of that buffer's type,
				// showing where its score would go.
				if( !finished && markedType == buffers[i].Type ) {
					spriteBatch.Draw( xpBar,Global.AdjustedVector2( 484,70 + ( 75 * i ) ),glowColor );
				} else {
					spriteBatch.Draw( xpBar,Global.AdjustedVector2( 484,70 + ( 75 * i ) ),Color.White );
				}
				text.DrawTextOutline( spriteBatch,FontType.MENU_10,1.5f,1.0f,"" + score[i],true,Color.White,Color.Black,Global.AdjustedVector2( 545,75 + ( 75 * i ) ) );
			}
			spriteBatch.End();
		}

		/// <summary>
		/// Sets one bit for each side facing the board edge or a square of a different type.
		/// Example: a square at row 0, column 0 with same-type squares below and to the right gets
		/// TOP and LEFT only. NONE cells are compared too, so borders depend on the board being
		/// fully populated.
		/// </summary>
		public BorderType SetBorder( int row,int column,FarmSubtype type )
		{
			BorderType value = BorderType.NONE;
			if( row - 1 < 0 || board[row - 1][column].type != type ) {
				value |= BorderType.TOP;
			}
			if( row + 1 >= FarmState.BOARD_HEIGHT || board[row + 1][column].type != type ) {
				value |= BorderType.BOTTOM;
			}
			if( column - 1 < 0 || board[row][column - 1].type != type ) {
				value |= BorderType.LEFT;
			}
			if( column + 1 >= FarmState.BOARD_WIDTH || board[row][column + 1].type != type ) {
				value |= BorderType.RIGHT;
			}
			return value;
		}

		/// <summary>
		/// Input is handled before the step countdown, so a press in the same frame that animation
		/// ends still sees swapping set.
		/// </summary>
		public override void Update( GameTime gameTime )
		{
			base.Update( gameTime );
			HandleInput( gameTime );

			//STEP ANIMATIONS
			bool doStep = false;
			for( int i = 0; i < board.Length; i++ ) {
				for( int j = 0; j < board[i].Length; j++ ) {
					if( board[i][j].stepY > 0 ) {
						doStep = true;
						board[i][j].stepY--;
					}
					if( board[i][j].stepX > 0 ) {
						doStep = true;
						board[i][j].stepX--;
					}
				}
			}
			// Game over is checked only once no square is sliding, so the board settles before the
			// results screen appears.
			if( !doStep ) {
				swapping = false;
				CheckForGameover();
			}

			//MARK SQUARES
			MarkSquares();
		}

		public void ClearMarks()
		{
			for( int i = 0; i < board.Length; i++ ) {
				for( int j = 0; j < board[i].Length; j++ ) {
					board[i][j].marked = false;
				}
			}
		}

		/// <summary>
		/// Breadth-first flood fill over the four direct neighbours from the cursor cell. The
		/// marked flag stops revisits, so cells enqueued twice are skipped. sum is at least 1
		/// because the start cell always matches.
		/// </summary>
		public void MarkSquares()
		{
			ClearMarks();
			this.neededEnergy = 0;
			this.markedType = board[indexY][indexX].type;
			if( board[indexY][indexX].type != FarmSubtype.NONE ) {
				Queue<IntPair> pairQueue = new Queue<IntPair>();
				pairQueue.Enqueue( new IntPair( indexX,indexY ) );

				int sum = 0;
				IntPair current;
				while( pairQueue.Count > 0 ) {
					current = pairQueue.Dequeue();
					if( board[current.Y][current.X].type == markedType && !board[current.Y][current.X].marked ) {
						board[current.Y][current.X].marked = true;
						sum++;
						if( current.Y - 1 >= 0 ) {
							pairQueue.Enqueue( new IntPair( current.X,current.Y - 1 ) );
						}
						if( current.Y + 1 < BOARD_HEIGHT ) {
							pairQueue.Enqueue( new IntPair( current.X,current.Y + 1 ) );
						}
						if( current.X - 1 >= 0 ) {
							pairQueue.Enqueue( new IntPair( current.X - 1,current.Y ) );
						}
						if( current.X + 1 < BOARD_WIDTH ) {
							pairQueue.Enqueue( new IntPair( current.X + 1,current.Y ) );
						}
					}
				}

				// Cost mirrors the energy charged in Button_A_Pressed: one square costs 4, two
				// cost 3, three cost 2, four or more cost 1.
				switch( sum ) {
					case 3:
						this.neededEnergy = 2;
						break;
					case 2:
						this.neededEnergy = 3;
						break;
					case 1:
						this.neededEnergy = 4;
						break;
					default:
						this.neededEnergy = 1;
						break;
				}
				// Capped at the energy left, so the preview never reaches past the top of the
				// green fill.
				if( neededEnergy > energy ) {
					neededEnergy = energy;
				}
			}
		}

		public override void Button_A_Pressed()
		{
			if( !finished ) {
				//DO SELECT
				if( !swapping ) {
					// Empty cells give an error sound, while a press during animation does nothing
					// at all.
					if( board[indexY][indexX].type != FarmSubtype.NONE ) {
						audio.PlaySound( Sound.FARM_POP );
						FarmSubtype type = board[indexY][indexX].type;
						Queue<IntPair> pairQueue = new Queue<IntPair>();
						pairQueue.Enqueue( new IntPair( indexX,indexY ) );

						int sum = 0;
						IntPair current;
						// Same flood fill as MarkSquares, but clearing each cell's type to NONE; a
						// cleared cell no longer matches type, which keeps cells from being
						// counted twice.
						while( pairQueue.Count > 0 ) {
							current = pairQueue.Dequeue();
							if( board[current.Y][current.X].type == type ) {
								board[current.Y][current.X].type = FarmSubtype.NONE;
								sum++;
								if( current.Y - 1 >= 0 ) {
									pairQueue.Enqueue( new IntPair( current.X,current.Y - 1 ) );
								}
								if( current.Y + 1 < BOARD_HEIGHT ) {
									pairQueue.Enqueue( new IntPair( current.X,current.Y + 1 ) );
								}
								if( current.X - 1 >= 0 ) {
									pairQueue.Enqueue( new IntPair( current.X - 1,current.Y ) );
								}
								if( current.X + 1 < BOARD_WIDTH ) {
									pairQueue.Enqueue( new IntPair( current.X + 1,current.Y ) );
								}
							}
						}


						//MOVEMENT

						for( int j = 0; j < BOARD_WIDTH; j++ ) {
							for( int i = 0; i < BOARD_HEIGHT - 1; i++ ) {
								if( board[i][j].type == FarmSubtype.NONE ) {
									for( int k = i + 1; k < BOARD_HEIGHT; k++ ) {
										if( board[k][j].type != FarmSubtype.NONE ) {
											swapping = true;
											board[i][j] = board[k][j];
											board[i][j].stepY = 6 * ( k - i );
											board[k][j].type = FarmSubtype.NONE;
											break;
										}
									}
								}
							}
						}
						// After packing, an empty row 0 means the whole column is empty, so the
						// next non-empty column is moved into it with stepX recording the
						// distance.
						for( int j = 0; j < BOARD_WIDTH - 1; j++ ) {
							if( board[0][j].type == FarmSubtype.NONE ) {
								for( int k = j + 1; k < BOARD_WIDTH; k++ ) {
									if( board[0][k].type != FarmSubtype.NONE ) {
										for( int w = 0; w < BOARD_HEIGHT; w++ ) {
											swapping = true;
											board[w][j] = board[w][k];
											board[w][j].stepX = 6 * ( k - j );
											board[w][k].type = FarmSubtype.NONE;
										}
										break;
									}
								}
							}
						}

						//CLEAR BOARD
						if( board[0][0].type == FarmSubtype.NONE ) {
							profile.UnlockAward( Awards.CLEAR );
							ResetBoard();
							audio.PlaySound( Sound.FARM_CLEAR );
						}

						//SET SCORE
						float increment = sum;
						switch( sum ) {
							case 4:
								this.energy -= 1;
								increment *= 1.25f;
								break;
							case 3:
								this.energy -= 2;
								increment *= 1.10f;
								break;
							case 2:
								this.energy -= 3;
								break;
							case 1:
								this.energy -= 4;
								break;
							default:
								this.energy -= 1;
								increment *= 1.50f;
								break;
						}

						// type was captured before removal, so BufferIndex still finds the slot of
						// the removed group.
						switch( farmType ) {
							case FarmType.MATERIAL:
								score[BufferIndex( type )] += (int)( increment + character.GetAdjustedStatLevel( StatType.GEOLOGY ) );
								break;
							case FarmType.GEMS:
								score[BufferIndex( type )] += (int)( increment + character.GetAdjustedStatLevel( StatType.APPRAISAL ) );
								break;
							case FarmType.FOOD:
								score[BufferIndex( type )] += (int)( increment + character.GetAdjustedStatLevel( StatType.SURVIVALIST ) );
								break;
							case FarmType.LOOT:
								score[BufferIndex( type )] += (int)( increment + character.GetAdjustedStatLevel( StatType.SCAVENGER ) );
								break;
						}
						// Energy is clamped at zero; CheckForGameover in Update then ends the
						// session once sliding stops.
						if( energy < 0 ) {
							energy = 0;
						}

						//RESET BORDERS
						for( int j = 0; j < FarmState.BOARD_WIDTH; j++ ) {
							for( int i = 0; i < FarmState.BOARD_HEIGHT; i++ ) {
								board[i][j].border = SetBorder( i,j,board[i][j].type );
							}
						}
					} else {
						audio.PlaySound( Sound.ERROR );
					}
				}
			} else {
				audio.PlaySound( Sound.MENU_SELECT );
				// This state is popped before any push, so Trade or Restart replaces it rather
				// than stacking above it.
				parent.Pop();
				switch( finishIndex ) {
					case 0:
						audio.PlayMusic( Music.MAIN );
						break;
					case 1:
						parent.Push( new TradeState( parent,farmType ) );
						break;
					case 2:
						parent.Push( new FarmState( parent,farmType ) );
						break;
					default:
						break;
				}
			}
			base.Button_A_Pressed();
		}

		/// <summary>
		/// While playing, B ends the session early and pays out the current scores; on the results
		/// screen it leaves like Continue.
		/// </summary>
		public override void Button_B_Pressed()
		{
			if( finished ) {
				audio.PlaySound( Sound.MENU_CANCEL );
				audio.PlayMusic( Music.MAIN );
				parent.Pop();
			} else {
				Finish();
			}
			base.Button_B_Pressed();
		}

		public override void Button_Up_Pressed()
		{
			// The cursor wraps around the board; on the results screen the same buttons cycle the
			// menu entry.
			if( !finished && !swapping ) {
				audio.PlaySound( Sound.FARM_MOVE );
				if( --indexY < 0 ) {
					indexY = BOARD_HEIGHT - 1;
				}
			} else if( finished ) {
				audio.PlaySound( Sound.MENU_CHANGE );
				if( --finishIndex < 0 ) {
					finishIndex = finishString.Length - 1;
				}
			}
			base.Button_Up_Pressed();
		}

		public override void Button_Down_Pressed()
		{
			if( !finished && !swapping ) {
				audio.PlaySound( Sound.FARM_MOVE );
				if( ++indexY >= BOARD_HEIGHT ) {
					indexY = 0;
				}
			} else if( finished ) {
				audio.PlaySound( Sound.MENU_CHANGE );
				if( ++finishIndex > finishString.Length - 1 ) {
					finishIndex = 0;
				}
			}
			base.Button_Down_Pressed();
		}

		public override void Button_Left_Pressed()
		{
			// Left and right move only the board cursor and do nothing on the results screen.
			if( !finished && !swapping ) {
				audio.PlaySound( Sound.FARM_MOVE );
				if( --indexX < 0 ) {
					indexX = BOARD_WIDTH - 1;
				}
			}
			base.Button_Left_Pressed();
		}

		public override void Button_Right_Pressed()
		{
			if( !finished && !swapping ) {
				audio.PlaySound( Sound.FARM_MOVE );
				if( ++indexX >= BOARD_WIDTH ) {
					indexX = 0;
				}
			}
			base.Button_Right_Pressed();
		}


	}
}
