/*
 * Runs a match-three board on which each swap costs one unit of energy drawn from a character
 * stat, and cleared squares add to the character's experience, AP or SP when the run ends. The
 * direction handlers either move the cursor or swap the selected square with a neighbour. A swap
 * sets per-square slide steps and a board-wide pending movement, and raises the swapping flag that
 * blocks more input. Update counts the steps down and, once none remain, resolves the movement: a
 * matching swap clears squares and refills columns, a non-matching one is swapped back, and falls
 * repeat until nothing matches. When energy runs out or B is pressed, Finish banks the score, and
 * Draw switches to a results menu offering continue or restart.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD {
	
	/// <summary>
	/// The board is indexed board[y][x], with y counting down the screen. Each pool slot is one
	/// colour group of squares that can be dealt for the current grind type.
	/// </summary>
	public class GrindState : BaseState {
		/// <summary>
		/// Sizes pool. The constructor fills five slots, and ResetBoard and RemoveSquares pick a
		/// slot uniformly from pool.Length before picking a square inside it.
		/// </summary>
		public static int BUFFER_COUNT = 5;
		public static int BOARD_WIDTH = 10;
		public static int BOARD_HEIGHT = 10;
		/// <summary>
		/// A square's step counts down by one per Update, and the square is drawn step*DROP_SPEED
		/// pixels short of its cell. A swap sets step to DROP_SPEED, so it starts 36 pixels off and
		/// settles after six updates.
		/// </summary>
		public static int DROP_SPEED = 6;
		
		private GrindType grindType;
		
		private Character character;
		private GrindSquare[][] board;
		private GrindSquare[][] pool;
		
		private Texture2D sprites;
		private Texture2D background;
        private Texture2D energyBar;
        private Texture2D xpBar;
		
		/// <summary>
		/// Cursor cell. It wraps at the board edges when moved without a selection, and it follows
		/// the moved square after a swap.
		/// </summary>
		private int indexX;
		private int indexY;
		private Rectangle cursorArea;
		
		private long score;
		/// <summary>
		/// Counts fall rounds since the last player swap. It is zeroed once a fall produces no
		/// further match.
		/// </summary>
		private int drops;
		
		/// <summary>
		/// chain rises by one per matching swap and scales the score of every square cleared. A bad
		/// swap or a cursor move without a selection zeroes it. maxChain keeps the highest value
		/// reached, for the results screen.
		/// </summary>
		private int chain;
		private int maxChain;
		
		/// <summary>
		/// Results-menu option: 0 is Continue (shown as Level Up when levelUp is set) and 1 is
		/// Restart.
		/// </summary>
		private int finishIndex;
		private int bonusLP;
		private bool hasSelection;
		/// <summary>
		/// While set, swap and cursor input is ignored. Update clears it only on an update where no
		/// square had a step left.
		/// </summary>
		private bool swapping;
		
		/// <summary>
		/// Board-wide action waiting for the animation to end; Update resolves it once every step
		/// is zero.
		/// </summary>
		private Movement movement;
		
		/// <summary>
		/// Energy left. Every swap, matching or not, costs one, and maxMoves fixes the full height
		/// of the energy bar.
		/// </summary>
		private long moves;
		private long maxMoves;
		private String energyType;
		private Color energyColor;
		
		private String expType;
		private Sprite xpSprite;
		
		private bool finished;
		private bool levelUp;
		
		// Adjusted to account for Energy Bar
		private Vector2 offset = new Vector2(AssetManager.TILE_SIZE * 2-8, 60);
		
		public GrindState(StateManager newParent, GrindType newType): base(newParent) {
			finishIndex = 0;
			finished = false;
			levelUp = false;
			grindType = newType;
			
			// The active character supplies the stats that set the energy budget, the scoring
			// bonuses and the end-of-run bonus LP.
			character = profile.GetCharacters()[profile.GetCurrentCharacter()];
			sprites = asset.LoadTexture(AssetManager.TEXTURE_GAME_SPRITES);
			background = asset.LoadTexture(AssetManager.TEXTURE_GAME_BACKGROUND_2);
			spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            energyBar = asset.LoadTexture(AssetManager.TEXTURE_VERTICAL_BAR);
            xpBar = asset.LoadTexture(AssetManager.TEXTURE_XP_BAR);
			
			bonusLP = 0;
			drops = 0;
			cursorArea = new Rectangle(AssetManager.TILE_SIZE*BorderMap.Cursor.X, AssetManager.TILE_SIZE*BorderMap.Cursor.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE);
			hasSelection = false;
			swapping = false;
			movement = Movement.NONE;
			// Only the outer array is created here; each slot then points at a square group from
			// GrindMap.SquarePool.
			pool = new GrindSquare[BUFFER_COUNT][];
			score = 0;
			chain = 0;
			
			xpSprite = GrindMap.IconPool[grindType];
			
			// Each grind type picks its five square groups, the stat that sets its energy, and the
			// bar label, bar colour and currency label.
			switch(grindType) {
			case GrindType.LEVEL:
				pool[0] = GrindMap.SquarePool[GrindSquareType.LEVEL_ATTACK];
				pool[1] = GrindMap.SquarePool[GrindSquareType.LEVEL_DEFENSE];
				pool[2] = GrindMap.SquarePool[GrindSquareType.LEVEL_MAGIC];
				pool[3] = GrindMap.SquarePool[GrindSquareType.LEVEL_SKILL];
				pool[4] = GrindMap.SquarePool[GrindSquareType.LEVEL_ITEM];
				moves = character.GetAdjustedStatLevel(StatType.HEALTH);
				energyType = "HP";
				energyColor = Color.Red;
				expType = "XP";
				break;
			case GrindType.MAGIC:
				pool[0] = GrindMap.SquarePool[GrindSquareType.MAGIC_FIRE];
				pool[1] = GrindMap.SquarePool[GrindSquareType.MAGIC_EARTH];
				pool[2] = GrindMap.SquarePool[GrindSquareType.MAGIC_WATER];
				pool[3] = GrindMap.SquarePool[GrindSquareType.MAGIC_WIND];
				pool[4] = GrindMap.SquarePool[GrindSquareType.MAGIC_POISON];
				moves = character.GetAdjustedStatLevel(StatType.MAGIC);
				energyType = "MP";
				energyColor = Color.Magenta;
				expType = "AP";
				break;
			case GrindType.SKILL:
				pool[0] = GrindMap.SquarePool[GrindSquareType.SKILL_PHYSICAL];
				pool[1] = GrindMap.SquarePool[GrindSquareType.SKILL_MENTAL];
				pool[2] = GrindMap.SquarePool[GrindSquareType.SKILL_BODY];
				pool[3] = GrindMap.SquarePool[GrindSquareType.SKILL_SPEED];
				pool[4] = GrindMap.SquarePool[GrindSquareType.SKILL_OTHER];
				moves = character.GetAdjustedStatLevel(StatType.STRENGTH);
				energyType = "STR";
				energyColor = Color.Green;
				expType = "SP";
				break;
			}
			
			// Keeps the starting energy so Draw can show the remaining fraction.
			maxMoves = moves;
			ResetBoard();
			// CheckForLockedBoard returns true when no single swap can make a line, so the board
			// is dealt again until at least one move exists.
			while(CheckForLockedBoard()) {
				ResetBoard();
			}
			
			SetPresence((GamerPresenceMode)57);
		}
		
        /// <summary>
        /// Banks the run; called when energy runs out or on B. Bonus LP is half the character's
        /// defence and is granted only if something was scored, e.g. defence 25 gives 12.
        /// </summary>
        public void Finish() {
			if(score > 0) {
				bonusLP = (int)(character.GetDefense()/2);
				character.LP += bonusLP;
			}
			finished = true;
			// Each type credits the whole score to a different currency; only LEVEL can flag a
			// level-up for the results menu.
			switch(grindType) {
			case GrindType.LEVEL:
				expType = "XP";
				// Level-up is decided against the level stat's Next before the experience is
				// added, so it compares the whole run's score to the threshold as it stood going
				// in.
				if(score >= character.stats[(int)StatType.LEVEL].Next) {
					levelUp = true;
				}
				character.IncreaseExperience(score);
				// Both level awards are tested on every LEVEL finish, so a character already past
				// a threshold gets the unlock call again.
				if(character.stats[(int)StatType.LEVEL].Level >= 50) {
					profile.UnlockAward(Awards.COMPULSION);
				}
				if(character.stats[(int)StatType.LEVEL].Level >= 10) {
					profile.UnlockAward(Awards.OBSESSION);
				}
				break;
			case GrindType.MAGIC:
				expType = "AP";
				character.AP += score;
				break;
			case GrindType.SKILL:
				expType = "SP";
				character.SP += score;
				break;
			}
			audio.PlaySound(Sound.GRIND_DONE);
        }
		
		public void ResetBoard() {
			// The board is rebuilt from new row arrays rather than cleared, so nothing from the
			// previous deal survives.
			Random random = Global.RANDOM;
			board = new GrindSquare[BOARD_HEIGHT][];
			for(int i = 0; i < BOARD_HEIGHT; i++) {
				board[i] = new GrindSquare[BOARD_WIDTH];
			}
			for(int y = 0; y < BOARD_HEIGHT; y++) {
				for(int x = 0; x < BOARD_WIDTH; x++) {
					// A random slot is chosen first and then a random square in it, so each slot
					// is equally likely whatever its size.
					int z = random.Next(0, pool.Length);
					board[y][x] = pool[z][random.Next(0, pool[z].Length)];
					// If the square just dealt completes a line with cells already placed, the
					// slots are tried in order and the first that makes no line is kept. If every
					// slot makes a line, the last one tried stays.
					if(CheckMovement(x, y)) {
						for(int a = 0; a < pool.Length; a++) {
							board[y][x] = pool[a][random.Next(0, pool[a].Length)];
							if(!CheckMovement(x, y)) {
								break;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Shows the live board, energy bar, score and chain while the run lasts, and the results
		/// menu once finished is set.
		/// </summary>
		public override void Draw() {
			spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
			Rectangle r = new Rectangle(0, 0, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE);
			Rectangle c = new Rectangle(AssetManager.TILE_SIZE*BorderMap.GrindBorder.X, AssetManager.TILE_SIZE*BorderMap.GrindBorder.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE);
			
			spriteBatch.Draw(backdrop, Vector2.Zero, Color.White);
			spriteBatch.Draw(background, Global.AdjustedVector2(AssetManager.TILE_SIZE-8, 24), Color.White);
			
			if(!finished) {
				//Draw Energy Bar
				int height = (int)(((float)moves/maxMoves)*386);
				Rectangle e = new Rectangle(0, 386-height, 16, height);
				spriteBatch.Draw(energyBar, Global.AdjustedVector2(AssetManager.TILE_SIZE*(BOARD_WIDTH+3)-8, AssetManager.TILE_SIZE+e.Top), e, energyColor);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, energyType, true, Color.White, Color.Black, Global.AdjustedVector2(AssetManager.TILE_SIZE*(BOARD_WIDTH+3), 423));
				
				//Draw Board
				Vector2 pos = Vector2.Zero;
				for(int y = 0; y < board.Length; y++) {
					for(int x = 0; x < board[y].Length; x++) {
						pos = Global.AdjustedVector2(AssetManager.TILE_SIZE*x, AssetManager.TILE_SIZE*y);
						// Empty cells are skipped, so squares cleared by RemoveSquares vanish
						// until the refill places new ones.
						if(board[y][x].type != GrindSquareType.NONE) {
							r.Y = AssetManager.TILE_SIZE*board[y][x].sprite.Y;
							r.X = AssetManager.TILE_SIZE*board[y][x].sprite.X;

							// The offset points back toward where the square came from and shrinks
							// as step counts down. A square that moved up is drawn lower, one that
							// moved down is drawn higher, and so on.
							switch(board[y][x].direction) {
							case Direction.UP:
								pos.Y += board[y][x].step*DROP_SPEED;
								break;
							case Direction.DOWN:
								pos.Y -= board[y][x].step*DROP_SPEED;
								break;
							case Direction.LEFT:
								pos.X += board[y][x].step*DROP_SPEED;
								break;
							case Direction.RIGHT:
								pos.X -= board[y][x].step*DROP_SPEED;
								break;
							}
							
							// The selected cell's backing tile glows; other cells use their
							// square's own colour, and the square sprite is drawn over the
							// backing.
							if(x == indexX && y == indexY && hasSelection) {
								spriteBatch.Draw(sprites, pos+offset, c, glowColor);
							} else {
								spriteBatch.Draw(sprites, pos+offset, c, board[y][x].color);
							}
							spriteBatch.Draw(sprites, pos+offset, r, Color.White);
						}
					}
				}
				// Arrows appear only on sides where a swap is allowed, using the same edge tests
				// as the direction handlers.
				if(hasSelection) {
					pos = Global.AdjustedVector2(AssetManager.TILE_SIZE*indexX, AssetManager.TILE_SIZE*indexY)+offset;
					if(indexX > 0) {
						spriteBatch.Draw(sprites, pos-new Vector2(AssetManager.TILE_SIZE, 0), new Rectangle(AssetManager.TILE_SIZE*Global.SWAP_LEFT_ARROW.X, AssetManager.TILE_SIZE*Global.SWAP_LEFT_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
					}
					if(indexX < BOARD_WIDTH-1) {
						spriteBatch.Draw(sprites, pos+new Vector2(AssetManager.TILE_SIZE, 0), new Rectangle(AssetManager.TILE_SIZE*Global.SWAP_RIGHT_ARROW.X, AssetManager.TILE_SIZE*Global.SWAP_RIGHT_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
					}
					if(indexY > 0) {
						spriteBatch.Draw(sprites, pos-new Vector2(0, AssetManager.TILE_SIZE), new Rectangle(AssetManager.TILE_SIZE*Global.SWAP_UP_ARROW.X, AssetManager.TILE_SIZE*Global.SWAP_UP_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
					}
					if(indexY < BOARD_HEIGHT-1) {
						spriteBatch.Draw(sprites, pos+new Vector2(0, AssetManager.TILE_SIZE), new Rectangle(AssetManager.TILE_SIZE*Global.SWAP_DOWN_ARROW.X, AssetManager.TILE_SIZE*Global.SWAP_DOWN_ARROW.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), glowColor);
					}
				}
				// The cursor is drawn at the cell position without the slide offset, so it stays
				// on the grid while squares move.
				spriteBatch.Draw(sprites, Global.AdjustedVector2(AssetManager.TILE_SIZE*indexX, AssetManager.TILE_SIZE*indexY)+offset, cursorArea, glowColor);
				
				//Draw Score
				spriteBatch.Draw(sprites, Global.AdjustedVector2(485, 110), new Rectangle(AssetManager.TILE_SIZE*xpSprite.X, AssetManager.TILE_SIZE*xpSprite.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, expType, false, Color.White, Color.Black, Global.AdjustedVector2(525, 120f));
				spriteBatch.Draw(xpBar, Global.AdjustedVector2(484, 145), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1.0f, ""+score, true, Color.White, Color.Black, Global.AdjustedVector2(545, 150f));
				
				//Draw Chain
				spriteBatch.Draw(sprites, Global.AdjustedVector2(485, 185), new Rectangle(AssetManager.TILE_SIZE*20, AssetManager.TILE_SIZE*12, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Chain", false, Color.White, Color.Black, Global.AdjustedVector2(525, 195f));
				spriteBatch.Draw(xpBar, Global.AdjustedVector2(484, 220), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1.0f, ""+chain, true, Color.White, Color.Black, Global.AdjustedVector2(545, 225f));
			} else {
				// Results screen. The board area is replaced by a border, and the totals show the
				// banked score and the best chain.
				asset.DrawBorder(spriteBatch, (int)offset.X, (int)offset.Y, BOARD_WIDTH*AssetManager.TILE_SIZE-8, BOARD_HEIGHT*AssetManager.TILE_SIZE-8, Color.Blue);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Grinding Complete", false, Color.White, Color.Black, Global.AdjustedVector2(175, 176f));
				if(bonusLP > 0) {
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Bonus LP: "+bonusLP, false, Color.LimeGreen, Color.Black, Global.AdjustedVector2(175, 356f));
				}
				
				// The cursor sits 36 pixels lower per option, matching the menu text rows at 228
				// and 264.
				spriteBatch.Draw(sprites, Global.AdjustedVector2(100, 220+(36*finishIndex)), Global.CURSOR_AREA, Color.White);
				
				if(levelUp) {
					if(finishIndex == 0) {
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Level Up", false, glowColor, Color.Black, Global.AdjustedVector2(150, 228f));
					} else {
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Level Up", false, Color.White, Color.Black, Global.AdjustedVector2(150, 228f));
					}
				} else {
					if(finishIndex == 0) {
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Continue", false, glowColor, Color.Black, Global.AdjustedVector2(150, 228f));
					} else {
						text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Continue", false, Color.White, Color.Black, Global.AdjustedVector2(150, 228f));
					}
				}
				if(finishIndex == 1) {
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Restart", false, glowColor, Color.Black, Global.AdjustedVector2(150, 264f));
				} else {
					text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Restart", false, Color.White, Color.Black, Global.AdjustedVector2(150, 264f));
				}
				

				//Draw Score
				spriteBatch.Draw(sprites, Global.AdjustedVector2(485, 110), new Rectangle(AssetManager.TILE_SIZE*xpSprite.X, AssetManager.TILE_SIZE*xpSprite.Y, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, expType+" Earned", false, Color.White, Color.Black, Global.AdjustedVector2(525, 120f));
				spriteBatch.Draw(xpBar, Global.AdjustedVector2(484, 145), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1.0f, ""+score, true, Color.White, Color.Black, Global.AdjustedVector2(545, 150f));
				
				//Draw Chain
				spriteBatch.Draw(sprites, Global.AdjustedVector2(485, 185), new Rectangle(AssetManager.TILE_SIZE*20, AssetManager.TILE_SIZE*12, AssetManager.TILE_SIZE, AssetManager.TILE_SIZE), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_12, 1.5f, 1.0f, "Max Chain", false, Color.White, Color.Black, Global.AdjustedVector2(525, 195f));
				spriteBatch.Draw(xpBar, Global.AdjustedVector2(484, 220), Color.White);
				text.DrawTextOutline(spriteBatch, FontType.MENU_10, 1.5f, 1.0f, ""+maxChain, true, Color.White, Color.Black, Global.AdjustedVector2(545, 225f));
			}
			spriteBatch.End();
		}
		
		/// <summary>
		/// Each update counts down every square's step. Only once all steps reach zero does the
		/// pending movement resolve, so input that is gated on swapping waits for the animation.
		/// Once the run is finished nothing more resolves, so the score stays as it was banked.
		/// </summary>
		public override void Update(GameTime gameTime) {
			base.Update(gameTime);
			// check records whether any square still had a step at the start of this update. On
			// the update that takes the last step from 1 to 0, the movement therefore resolves one
			// update later.
			bool check = false;
			for(int i = 0; i < board.Length; i++) {
				for(int j = 0; j < board[i].Length; j++) {
					if(board[i][j].step > 0) {
						check = true;
						board[i][j].step--;
					}
				}
			}
			if(!check && !finished) {
				swapping = false;
				switch(movement) {
				case Movement.SWAPPING:
					// The chain is raised before RemoveSquares, so the first matching swap scores
					// at chain 1, and the falls that follow keep that value.
					if(++chain > maxChain) {
						maxChain = chain;
					}
					if(chain >= 6) {
						profile.UnlockAward(Awards.CHAIN_GANG);
					}
					movement = Movement.NONE;
					RemoveSquares();
					break;
				// The failed pair is slid back, which sets movement to SWAP_BACK and restarts the
				// steps. The chain is lost.
				case Movement.BAD_SWAP:
					movement = Movement.NONE;
					SwapBack();
					chain = 0;
					break;
				// Energy is checked only after the return slide ends. If the run is over, Finish
				// runs and the per-square movement marks are left as they are.
				case Movement.SWAP_BACK:
					movement = Movement.NONE;
					if(!CheckForGameover()) {
						ResetMovement();
					}
					break;
				// RemoveSquares sets movement to FALLING again if the landed squares form new
				// lines, so this branch repeats once per fall round.
				case Movement.FALLING:
					drops++;
					movement = Movement.NONE;
					RemoveSquares();
					// No new lines: the falls are over, so energy is checked here, after the last
					// move's matches were scored. A board with no possible swap is redealt, with a
					// sound for each redeal.
					if(movement == Movement.NONE) {
						drops = 0;
						if(!CheckForGameover()) {
							while(CheckForLockedBoard()) {
								ResetBoard();
								audio.PlaySound(Sound.GRIND_CLEAR);
							}
						}
					}
					// Tested only while falls are still continuing, since drops was zeroed above
					// once they stop.
					if(drops >= 8) {
						profile.UnlockAward(Awards.BUTTERFLY);
					}
					break;
				}
			}
			// Input is handled after the movement resolves, so a handler sees swapping already
			// cleared on the update the animation ends.
			HandleInput(gameTime);
		}
		
		/// <summary>
		/// Checks for gameover, at any possible moments
		/// </summary>
		/// <returns>
		/// <c>true</c>
		/// If game is over, <c>false</c>
		/// otherwise
		/// </returns>
		public bool CheckForGameover() {
			// The finished guard keeps Finish from running twice, for example after B already
			// ended the run.
			if(!finished && moves <= 0) {
				Finish();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Checks to see if the board has no moves left
		/// </summary>
		/// <returns>
		/// <c>true</c>
		/// if there are no moves left, <c>false</c>
		/// otherwise
		/// </returns>
		public bool CheckForLockedBoard() {
			// Despite its name, locked turns true as soon as some swap is found that would make a
			// line, and the scan then stops.
			bool locked = false;
			for(int y = 0; y < BOARD_HEIGHT; y++) {
				if(!locked) {
					for(int x = 0; x < BOARD_WIDTH-2; x++) {
						// For each three-cell window the row scan tests three shapes in turn. If x
						// and x+1 match, a third square could come from either cell beside x+2 in
						// the rows above and below, or from x+3. If x and x+2 match, the gap at
						// x+1 could be filled from above or below. If x+1 and x+2 match, a square
						// could come from beside x above or below, or from x-1.
						if(board[y][x].type == board[y][x+1].type) {
							//If swap works horizontally
							if(y > 0 && board[y][x].type == board[y-1][x+2].type) {
								locked = true;
								break;
							}
							if(y < BOARD_HEIGHT-1 && board[y][x].type == board[y+1][x+2].type) {
								locked = true;
								break;
							}
							if(x < BOARD_WIDTH-3 && board[y][x].type == board[y][x+3].type) {
								locked = true;
								break;
							}
						} else if(board[y][x].type == board[y][x+2].type) {
							//If swap works vertically
							if(y > 0 && board[y][x].type == board[y-1][x+1].type) {
								locked = true;
								break;
							}
							if(y < BOARD_HEIGHT-1 && board[y][x].type == board[y+1][x+1].type) {
								locked = true;
								break;
							}
						} else if(board[y][x+1].type == board[y][x+2].type) {
							//If swap works backwards
							if(y > 0 && board[y][x+1].type == board[y-1][x].type) {
								locked = true;
								break;
							}
							if(y < BOARD_HEIGHT-1 && board[y][x+1].type == board[y+1][x].type) {
								locked = true;
								break;
							}
							if(x > 0 && board[y][x+1].type == board[y][x-1].type) {
								locked = true;
								break;
							}
						}
					}
				}
			}
			if(!locked) {
				// The column scan repeats the same three shapes with rows and columns exchanged,
				// and runs only if the row scan found nothing.
				for(int x = 0; x < BOARD_WIDTH; x++) {
					if(!locked) {
						for(int y = 0; y < BOARD_HEIGHT-2; y++) {
							if(board[y][x].type == board[y+1][x].type) {
								//If swap works horizontally
								if(x > 0 && board[y][x].type == board[y+2][x-1].type) {
									locked = true;
									break;
								}
								if(x < BOARD_WIDTH-1 && board[y][x].type == board[y+2][x+1].type) {
									locked = true;
									break;
								}
								if(y < BOARD_HEIGHT-3 && board[y][x].type == board[y+3][x].type) {
									locked = true;
									break;
								}
							} else if(board[y][x].type == board[y+2][x].type) {
								//If swap works vertically
								if(x > 0 && board[y][x].type == board[y+1][x-1].type) {
									locked = true;
									break;
								}
								if(x < BOARD_WIDTH-1 && board[y][x].type == board[y+1][x+1].type) {
									locked = true;
									break;
								}
							} else if(board[y+1][x].type == board[y+2][x].type) {
								//If swap works backwards
								if(x > 0 && board[y+1][x].type == board[y][x-1].type) {
									locked = true;
									break;
								}
								if(x < BOARD_WIDTH-1 && board[y+1][x].type == board[y][x+1].type) {
									locked = true;
									break;
								}
								if(y > 0 && board[y+1][x].type == board[y-1][x].type) {
									locked = true;
									break;
								}
							}
						}
					}
				}
			}
			// Inverted so that true means no swap can make a line, which is the case callers
			// answer by redealing.
			return !locked;
		}
		
		/// <summary>
		/// Clears every square's slide direction and movement mark. SwapBack relies on this,
		/// because it finds the pair to undo by searching for LEFT and UP marks.
		/// </summary>
		public void ResetMovement() {
			for(int i = 0; i < BOARD_HEIGHT; i++) {
				for(int j = 0; j < BOARD_WIDTH; j++) {
					board[i][j].direction = Direction.NONE;
					board[i][j].movement = Movement.NONE;
				}
			}
		}
		
		/// <summary>
		/// Undoes a bad swap. It finds the square marked LEFT or UP, exchanges it with its right or
		/// lower neighbour, and gives both a fresh slide, so Update later sees SWAP_BACK. It relies
		/// on the swapped pair being the only squares carrying those marks.
		/// </summary>
		public void SwapBack() {
			audio.PlaySound(Sound.GRIND_SWAP);
			swapping = true;
			movement = Movement.SWAP_BACK;
			for(int y = 0; y < BOARD_HEIGHT; y++) {
				for(int x = 0; x < BOARD_WIDTH; x++) {
					if(board[y][x].direction == Direction.LEFT && x < BOARD_WIDTH-1) {
						GrindSquare swap = board[y][x];
						board[y][x] = board[y][x+1];
						board[y][x+1] = swap;
						
						// After the exchange, the square now at x slides in from the right and its
						// partner from the left. The partner is marked RIGHT, so the scan does not
						// undo the pair a second time when it reaches x+1.
						board[y][x].direction = Direction.LEFT;
						board[y][x].step = DROP_SPEED;
						board[y][x+1].direction = Direction.RIGHT;
						board[y][x+1].step = DROP_SPEED;
					} else if(board[y][x].direction == Direction.UP && y < BOARD_HEIGHT-1) {
						GrindSquare swap = board[y][x];
						board[y][x] = board[y+1][x];
						board[y+1][x] = swap;
						
						board[y][x].direction = Direction.UP;
						board[y][x].step = DROP_SPEED;
						board[y+1][x].direction = Direction.DOWN;
						board[y+1][x].step = DROP_SPEED;
					}
				}
			}
		}
		
		/// <summary>
		/// Clears every line of three or more, adds score for each cleared square, drops the
		/// squares above into the gaps, and deals new squares into the top. It sets movement to
		/// FALLING only if something was cleared.
		/// </summary>
		public void RemoveSquares() {
			ResetMovement();
			// Marking comes before any clearing, so a square in both a row line and a column line,
			// or in a run longer than three, is cleared and scored once.
			for(int x = 0; x < BOARD_WIDTH; x++) {
				for(int y = 2; y < BOARD_HEIGHT; y++) {
					if(board[y][x].type == board[y-1][x].type && board[y][x].type == board[y-2][x].type) {
						board[y][x].marked = true;
						board[y-1][x].marked = true;
						board[y-2][x].marked = true;
					}
				}
			}
			for(int y = 0; y < BOARD_HEIGHT; y++) {
				for(int x = 2; x < BOARD_WIDTH; x++) {
					if(board[y][x].type == board[y][x-1].type && board[y][x].type == board[y][x-2].type) {
						board[y][x].marked = true;
						board[y][x-1].marked = true;
						board[y][x-2].marked = true;
					}
				}
			}
			for(int y = 0; y < BOARD_HEIGHT; y++) {
				for(int x = 0; x < BOARD_WIDTH; x++) {
					if(board[y][x].marked) {
						board[y][x].type = GrindSquareType.NONE;
						switch(grindType) {
						case GrindType.LEVEL:
							// Each cleared square scores chain, plus chain times the scaling stat
							// divided by 5, plus the flat stat term. The arithmetic is integral,
							// so it truncates; for example, chain 2, composure 12 and attack 35
							// give 2+4+3 = 9 per square, or 27 for a line of three.
							score += chain+(chain*character.GetAdjustedStatLevel(StatType.COMPOSURE)/5)+character.GetAttack()/10;
							break;
						case GrindType.MAGIC:
							score += chain+(chain*character.GetAdjustedStatLevel(StatType.MYSTICISM)/5)+character.GetAdjustedStatLevel(StatType.INTELLIGENCE)/4;
							break;
						case GrindType.SKILL:
							score += chain+(chain*character.GetAdjustedStatLevel(StatType.FINESSE)/5)+character.GetAdjustedStatLevel(StatType.SCHOLARSHIP)/3;
							break;
						}
					}
					// Every mark is cleared here, so none carries into the next call.
					board[y][x].marked = false;
				}
			}
			// Working up from the bottom, each empty cell takes the nearest non-empty square above
			// it. Its step is DROP_SPEED per row fallen, so a two-row fall starts 72 pixels high
			// and takes twelve updates.
			for(int x = 0; x < BOARD_WIDTH; x++) {
				for(int y = BOARD_HEIGHT-1; y > 0; y--) {
					if(board[y][x].type == GrindSquareType.NONE) {
						for(int z = y-1; z >= 0; z--) {
							if(board[z][x].type != GrindSquareType.NONE) {
								board[y][x] = board[z][x];
								board[y][x].step = DROP_SPEED*(y-z);
								board[y][x].direction = Direction.DOWN;
								// The vacated cell becomes empty, so a later, higher empty cell in
								// the same column can pull from above it.
								board[z][x].type = GrindSquareType.NONE;
								movement = Movement.FALLING;
								break;
							}
						}
					}
				}
			}
			// After the falls, the empty cells are the top cells of the column. All of them get
			// the same step, from the lowest empty row plus one; for example, rows 0 to 2 empty
			// give max 3, and the new squares drop in together as a block.
			for(int x = 0; x < BOARD_WIDTH; x++) {
				int max = 0;
				for(int y = BOARD_HEIGHT-1; y >= 0; y--) {
					if(board[y][x].type == GrindSquareType.NONE) {
						if(max == 0) {
							max = y+1;
						}
						int z = Global.RANDOM.Next(0, pool.Length);
						board[y][x] = pool[z][Global.RANDOM.Next(0, pool[z].Length)];
						board[y][x].step = DROP_SPEED*max;
						board[y][x].direction = Direction.DOWN;
						movement = Movement.FALLING;
						// Setting swapping keeps input blocked for the whole fall, even when this
						// call came from Update after the flag was cleared.
						swapping = true;
					}
				}
			}
			// The match sound plays only when something was cleared.
			if(movement != Movement.NONE) {
				audio.PlaySound(Sound.GRIND_MATCH);
			}
		}
		
		/// <summary>
		/// Tells whether the square at posX,posY is part of a line of three through it. Up to two
		/// matching neighbours are counted on each side. A side's second neighbour counts only if
		/// its first one matched.
		/// </summary>
		public bool CheckMovement(int posX, int posY) {
			int left = 0;
			int right = 0;
			int up = 0;
			int down = 0;
			
			if(posX < BOARD_WIDTH-1 && board[posY][posX+1].type == board[posY][posX].type) {
				right++;
				if(posX < BOARD_WIDTH-2 && board[posY][posX+2].type == board[posY][posX].type) {
					right++;
				}
			}
			if(posX > 0 && board[posY][posX-1].type == board[posY][posX].type) {
				left++;
				if(posX > 1 && board[posY][posX-2].type == board[posY][posX].type) {
					left++;
				}
			}
			if(posY < BOARD_HEIGHT-1 && board[posY+1][posX].type == board[posY][posX].type) {
				down++;
				if(posY < BOARD_HEIGHT-2 && board[posY+2][posX].type == board[posY][posX].type) {
					down++;
				}
			}
			// Matches above are added into the same vertical count as those below, so for example
			// one above and one below makes a line.
			if(posY > 0 && board[posY-1][posX].type == board[posY][posX].type) {
				down++;
				if(posY > 1 && board[posY-2][posX].type == board[posY][posX].type) {
					down++;
				}
			}
			// Two matching neighbours along one axis, together with the square itself, make three
			// in a row.
			return left+right >= 2 || up+down >= 2;
		}
		
		/// <summary>
		/// During play, A toggles selection, and only when nothing is animating. On the results
		/// screen it pops this state and then either returns to the main music or pushes a fresh
		/// run of the same grind type.
		/// </summary>
		public override void Button_A_Pressed() {
			if(!finished) {
				if(!swapping) {
					audio.PlaySound(Sound.GRIND_SELECT);
					hasSelection = !hasSelection;
				}
			} else {
				audio.PlaySound(Sound.MENU_SELECT);
				parent.Pop();
				if(finishIndex == 0) {
					audio.PlayMusic(Music.MAIN);
					// A stats screen is pushed only when the run leveled the character.
					if(levelUp) {
						parent.Push(new StatState(parent));
					}
				} else {
					parent.Push(new GrindState(parent, grindType));
				}
			}
			base.Button_A_Pressed();
		}
		
		/// <summary>
		/// During play, B ends the run at once and banks the score; on the results screen it leaves
		/// without pushing anything.
		/// </summary>
		public override void Button_B_Pressed() {
			if(finished) {
				audio.PlaySound(Sound.MENU_CANCEL);
				audio.PlayMusic(Music.MAIN);
				parent.Pop();
			} else {
				Finish();
			}
			base.Button_B_Pressed();
		}
		
		/// <summary>
		/// The four direction handlers share one pattern. Without a selection they move the cursor,
		/// wrapping at the edges and dropping any chain. With a selection they swap toward the
		/// pressed side, unless that is the board edge.
		/// </summary>
		public override void Button_Up_Pressed() {
			if(!finished && !swapping) {
				GrindSquare temp;
				if(!hasSelection) {
					if(chain != 0) {
						audio.PlaySound(Sound.GRIND_CANCEL_CHAIN);
						chain = 0;
					} else {
						audio.PlaySound(Sound.GRIND_MOVE);
					}
					if(--indexY < 0) {
						indexY = BOARD_HEIGHT-1;
					}
				} else {
					if(indexY > 0) {
						audio.PlaySound(Sound.GRIND_SWAP);
						// Directions are set before the exchange so they travel with the squares.
						// The square that ends up above carries UP, which both Draw and SwapBack
						// use.
						board[indexY][indexX].direction = Direction.UP;
						board[indexY-1][indexX].direction = Direction.DOWN;
						board[indexY][indexX].step = DROP_SPEED;
						board[indexY-1][indexX].step = DROP_SPEED;
						temp = board[indexY][indexX];
						board[indexY][indexX] = board[indexY-1][indexX];
						board[indexY-1][indexX] = temp;
						// The swap is tested at both cells after the exchange, since either moved
						// square may complete a line.
						if(CheckMovement(indexX, indexY) || CheckMovement(indexX, indexY-1)) {
							board[indexY][indexX].movement = Movement.SWAPPING;
							board[indexY-1][indexX].movement = Movement.SWAPPING;
							movement = Movement.SWAPPING;
						} else {
							board[indexY][indexX].movement = Movement.BAD_SWAP;
							board[indexY-1][indexX].movement = Movement.BAD_SWAP;
							movement = Movement.BAD_SWAP;
						}
						// The cursor follows the selected square to its new cell. Energy drops and
						// the selection clears whether or not the swap matched.
						indexY--;
						moves--;
						hasSelection = false;
						swapping = true;
					}
				}
			} else {
				// On the results screen, up and down both toggle between the two options.
				if(finished) {
					audio.PlaySound(Sound.MENU_CHANGE);
					if(finishIndex == 0) {
						finishIndex = 1;
					} else {
						finishIndex = 0;
					}
				}
			}
			base.Button_Up_Pressed();
		}
		
		/// <summary>
		/// Mirrors Button_Up_Pressed for the lower neighbour; here the square moved down carries
		/// DOWN and its partner carries UP.
		/// </summary>
		public override void Button_Down_Pressed() {
			if(!finished && !swapping) {
				GrindSquare temp;
				if(!hasSelection) {
					if(chain != 0) {
						audio.PlaySound(Sound.GRIND_CANCEL_CHAIN);
						chain = 0;
					} else {
						audio.PlaySound(Sound.GRIND_MOVE);
					}
					if(++indexY >= BOARD_HEIGHT) {
						indexY = 0;
					}
				} else {
					if(indexY < BOARD_HEIGHT-1) {
						audio.PlaySound(Sound.GRIND_SWAP);
						board[indexY][indexX].direction = Direction.DOWN;
						board[indexY+1][indexX].direction = Direction.UP;
						board[indexY][indexX].step = DROP_SPEED;
						board[indexY+1][indexX].step = DROP_SPEED;
						temp = board[indexY][indexX];
						board[indexY][indexX] = board[indexY+1][indexX];
						board[indexY+1][indexX] = temp;
						if(CheckMovement(indexX, indexY) || CheckMovement(indexX, indexY+1)) {
							board[indexY][indexX].movement = Movement.SWAPPING;
							board[indexY+1][indexX].movement = Movement.SWAPPING;
							movement = Movement.SWAPPING;
						} else {
							board[indexY][indexX].movement = Movement.BAD_SWAP;
							board[indexY+1][indexX].movement = Movement.BAD_SWAP;
							movement = Movement.BAD_SWAP;
						}
						indexY++;
						moves--;
						hasSelection = false;
						swapping = true;
					}
				}
			} else {
				if(finished) {
					audio.PlaySound(Sound.MENU_CHANGE);
					if(finishIndex == 0) {
						finishIndex = 1;
					} else {
						finishIndex = 0;
					}
				}
			}
			base.Button_Down_Pressed();
		}
		
		/// <summary>
		/// Mirror of the vertical handlers along the row. Left and right do nothing on the results
		/// screen.
		/// </summary>
		public override void Button_Left_Pressed() {
			if(!finished && !swapping) {
				GrindSquare temp;
				if(!hasSelection) {
					if(chain != 0) {
						audio.PlaySound(Sound.GRIND_CANCEL_CHAIN);
						chain = 0;
					} else {
						audio.PlaySound(Sound.GRIND_MOVE);
					}
					if(--indexX < 0) {
						indexX = BOARD_WIDTH-1;
					}
				} else {
					if(indexX > 0) {
						audio.PlaySound(Sound.GRIND_SWAP);
						// After the exchange, the square that moved left holds LEFT, the mark
						// SwapBack looks for.
						board[indexY][indexX].direction = Direction.LEFT;
						board[indexY][indexX-1].direction = Direction.RIGHT;
						board[indexY][indexX].step = DROP_SPEED;
						board[indexY][indexX-1].step = DROP_SPEED;
						temp = board[indexY][indexX];
						board[indexY][indexX] = board[indexY][indexX-1];
						board[indexY][indexX-1] = temp;
						if(CheckMovement(indexX, indexY) || CheckMovement(indexX-1, indexY)) {
							board[indexY][indexX].movement = Movement.SWAPPING;
							board[indexY][indexX-1].movement = Movement.SWAPPING;
							movement = Movement.SWAPPING;
						} else {
							board[indexY][indexX].movement = Movement.BAD_SWAP;
							board[indexY][indexX-1].movement = Movement.BAD_SWAP;
							movement = Movement.BAD_SWAP;
						}
						indexX--;
						moves--;
						hasSelection = false;
						swapping = true;
					}
				}
			}
			base.Button_Left_Pressed();
		}
		
		/// <summary>
		/// Mirrors Button_Left_Pressed toward the right neighbour. The partner moving left carries
		/// LEFT, so SwapBack still finds the pair from its left cell.
		/// </summary>
		public override void Button_Right_Pressed() {
			if(!finished && !swapping) {
				GrindSquare temp;
				if(!hasSelection) {
					if(chain != 0) {
						audio.PlaySound(Sound.GRIND_CANCEL_CHAIN);
						chain = 0;
					} else {
						audio.PlaySound(Sound.GRIND_MOVE);
					}
					if(++indexX >= BOARD_WIDTH) {
						indexX = 0;
					}
				} else {
					if(indexX < BOARD_WIDTH-1) {
						audio.PlaySound(Sound.GRIND_SWAP);
						board[indexY][indexX].direction = Direction.RIGHT;
						board[indexY][indexX+1].direction = Direction.LEFT;
						board[indexY][indexX].step = DROP_SPEED;
						board[indexY][indexX+1].step = DROP_SPEED;
						temp = board[indexY][indexX];
						board[indexY][indexX] = board[indexY][indexX+1];
						board[indexY][indexX+1] = temp;
						if(CheckMovement(indexX, indexY) || CheckMovement(indexX+1, indexY)) {
							board[indexY][indexX].movement = Movement.SWAPPING;
							board[indexY][indexX+1].movement = Movement.SWAPPING;
							movement = Movement.SWAPPING;
						} else {
							board[indexY][indexX].movement = Movement.BAD_SWAP;
							board[indexY][indexX+1].movement = Movement.BAD_SWAP;
							movement = Movement.BAD_SWAP;
						}
						indexX++;
						moves--;
						hasSelection = false;
						swapping = true;
					}
				}
			}
			base.Button_Right_Pressed();
		}
	}
}
