/*
 * Keeps a stack of game screens in a list whose last element is the top, and forwards each frame's
 * Update and Draw only to that top screen. Push adds a screen and calls EnterState on it. Pop
 * removes and disposes the top, then calls EnterState on the screen now exposed. An empty list
 * means exit: Exit clears it, and the next Update stops the music and ends the game. A gamer
 * signing out replaces the whole stack with a fresh StartState.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace OCD
{
    public class StateManager : DrawableGameComponent
    {
        private List<BaseState> stateList;
        private IGraphicsDeviceService graphics;
        private IInputInterface input;
        private IAudioInterface audio;
        private IAssetInterface asset;
        private ITextInterface text;
        private IProfileInterface profile;

        public StateManager(Game game) : base(game) { }

        public override void Initialize()
        {
            // Services are looked up only once, here, so each must already be registered in
            // Game.Services or the field stays null.
            this.graphics = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));
            this.input = (IInputInterface)Game.Services.GetService(typeof(IInputInterface));
            this.audio = (IAudioInterface)Game.Services.GetService(typeof(IAudioInterface));
            this.asset = (IAssetInterface)Game.Services.GetService(typeof(IAssetInterface));
            this.text = (ITextInterface)Game.Services.GetService(typeof(ITextInterface));
            this.profile = (IProfileInterface)Game.Services.GetService(typeof(IProfileInterface));

            this.stateList = new List<BaseState>();
            this.stateList.Add(new StartState(this));

            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);

            base.Initialize();
        }

        private void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            // Every dropped state is disposed, as Pop does, before the stack is cleared.
            foreach (BaseState state in this.stateList)
            {
                state.Dispose();
            }
            this.stateList.Clear();
            this.stateList.Add(new StartState(this));
        }

        public override void Update(GameTime gameTime)
        {
            // Exit leaves the list empty, and this check turns that into stopping the music and
            // exiting the game.
            if (this.stateList.Count == 0)
            {
                this.audio.StopMusic();
                Game.Exit();
                return;
            }
            
            this.stateList[this.stateList.Count - 1].Update(gameTime);
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            if (this.stateList.Count == 0)
            {
                // Draw can run after Exit has emptied the list but before the next Update, so it
                // returns without drawing.
                return;
            }
            this.stateList[this.stateList.Count - 1].Draw();
            base.Draw(gameTime);
        }

        public void Exit()
        {
            this.stateList.Clear();
        }

        public void Push(BaseState newState)
        {
            this.stateList.Add(newState);
            this.stateList[this.stateList.Count - 1].EnterState();
        }

        public void Pop()
        {
            // Needs at least two states, because after removing the top it indexes the new top to
            // call EnterState.
            BaseState state = this.stateList[this.stateList.Count - 1];
            this.stateList.RemoveAt(this.stateList.Count - 1);
            state.Dispose();
            this.stateList[this.stateList.Count - 1].EnterState();
        }
    }
}
