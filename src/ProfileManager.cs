/*
 ***********************************************************************************
 * ProfileManager.cs                                                               *
 *                                                                                 *
 * Game component that manages the Profile and handles serialization so that the  *
 * match can be resumed later.                                                    *
 ***********************************************************************************
 */

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace OCD
{
    /// <summary>
    /// Owns the single in-memory Profile and writes it as XML to a file in a storage container.
    /// Guide dialogs can only be shown when the Guide is closed, so requests from callbacks are
    /// held in flags and acted on in Update.
    /// </summary>
    public class ProfileManager : GameComponent, IProfileInterface
    {
        /// <summary>
        /// The disconnected-device prompt is raised only once per disconnection. This is cleared
        /// when the prompt is raised and set again by the next save that finds the device
        /// connected.
        /// </summary>
        private bool showDisconnectWarning;
        private Profile profile;
        private StorageDevice device;
        private SignedInGamer currentPlayer;
        private IGraphicsDeviceService graphics;
        private IAssetInterface asset;
        private IAwardInterface award;
        int currentCharacter;
        /// <summary>
        /// These flags are set from asynchronous Guide callbacks and consumed in Update. Each is
        /// reset before its dialog opens so the dialog is not shown twice.
        /// </summary>
        private bool savePrompt, load;

        //
        ///<summary>Constructor.</summary>
        ///<param name="game">The Game this ProfileManager belongs to.</param>
        //
        public ProfileManager(Game game)
            : base(game)
        {
        }

        //
        ///<summary>Initializes the service.</summary>
        //
        public override void Initialize()
        {
            load = false;
            savePrompt = false;
            showDisconnectWarning = true;
            graphics = (IGraphicsDeviceService)Game.Services.GetService(typeof(IGraphicsDeviceService));
            asset = (IAssetInterface)Game.Services.GetService(typeof(IAssetInterface));
            award = (IAwardInterface)Game.Services.GetService(typeof(IAwardInterface));
            // The profile starts blank so the getters return a usable profile even before anything
            // is loaded.
            ClearProfile();
            base.Initialize();
        }

        //
        ///<summary>Allows the game component to update itself.</summary>
        ///<param name="gameTime">Snapshot of the game's timing.</param>
        //
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            try
            {
                // Opening the device selector while the Guide is still visible would fail, so the
                // request stays pending until the Guide closes.
                if (load && !Guide.IsVisible)
                {
                    load = false;
                    StorageDevice.BeginShowSelector(currentPlayer.PlayerIndex, DeviceSelected, null);
                }
                if (savePrompt && !Guide.IsVisible)
                {
                    savePrompt = false;
                    // Button index 1 ("Continue without saving") is the default. SaveSelection
                    // treats this index, or a cancelled box, as giving up on saving.
                    Guide.BeginShowMessageBox(
                        "Warning",
                        "The storage device is not available or has been removed. Would you like to choose a new device? (Any save files on the new device will be overwritten)",
                        new[] { "Yes", "Continue without saving" },
                        1,
                        MessageBoxIcon.Alert,
                        SaveSelection,
                        null);
                }
            }
            catch
            {
            }
        }

        //
        ///<summary>Gets the current player.</summary>
        ///<returns>The profile owner.</returns>
        //
        public SignedInGamer CurrentPlayer()
        {
            return currentPlayer;
        }

        //
        ///<summary>Gets an array containing the characters.</summary>
        ///<returns>The characters that will play the match.</returns>
        //
        public Character[] GetCharacters()
        {
            // Profile is never null after Initialize, but callers still get null here if that is
            // skipped.
            if (profile != null)
            {
                return profile.characters;
            }
            return null;
        }

        //
        ///<summary>Gets the player's inventory.</summary>
        ///<returns>The player's inventory.</returns>
        //
        public Inventory GetInventory()
        {
            if (profile != null)
            {
                return profile.inventory;
            }
            return null;
        }

        //
        ///<summary>Gets the index of the current character.</summary>
        ///<returns>The index of the character playing the match.</returns>
        //
        public int GetCurrentCharacter()
        {
            return currentCharacter;
        }

        //
        ///<summary>Sets the index of the current character.</summary>
        ///<param name="newCharacter">Index of the character that will be played.</param>
        //
        public void SetCurrentCharacter(int newCharacter)
        {
            this.currentCharacter = newCharacter;
        }

        //
        ///<summary>Resets the profile.</summary>
        //
        public void ClearProfile()
        {
            // This replaces the whole profile, so any arrays callers got from earlier
            // GetCharacters, GetRecipes or GetAwards calls are no longer the live ones.
            profile = new Profile();
        }

        //
        ///<summary>Indicates if the player has selected a save device.</summary>
        ///<returns>True if the save device is valid, false otherwise.</returns>
        //
        public bool HasSaveDevice()
        {
            return (device != null);
        }

        //
        ///<summary>Sets the player and save device then saves the profile.</summary>
        ///<param name="player">Profile owner.</param>
        ///<param name="newDevice">Save device.</param>
        ///<returns>True upon success, false otherwise.</returns>
        //
        public bool SetProfile(SignedInGamer player, StorageDevice newDevice)
        {
            // The player and device are stored before saving, so later saves reuse them even if
            // this first save fails.
            currentPlayer = player;
            device = newDevice;
            // A null device makes SaveProfile return true without writing anything.
            return SaveProfile();
        }

        //
        ///<summary>Loads the specified user profile.</summary>
        ///<param name="player">Profile owner.</param>
        ///<param name="newDevice">Save device.</param>
        ///<returns>True upon success, false otherwise.</returns>
        //
        public bool LoadProfile(SignedInGamer player, StorageDevice newDevice)
        {
            bool result = true;
            currentPlayer = player;
            device = newDevice;
            // With a null or disconnected device, the current profile is kept and the method still
            // returns true.
            if ((device != null) && (device.IsConnected))
            {
                StorageContainer container = null;
                Stream stream = null;

                try
                {
                    IAsyncResult deviceResult = device.BeginOpenContainer("O.C.D. Save Data", null, null);
                    // This blocks the calling thread until the container opens, so callers wait
                    // for the storage device.
                    deviceResult.AsyncWaitHandle.WaitOne();
                    container = device.EndOpenContainer(deviceResult);
                    deviceResult.AsyncWaitHandle.Close();
                    string filename = "profile.ocd";
                    // A missing save file leaves the current profile untouched and reports false,
                    // so a first-time player can tell that there was nothing to load.
                    if (container.FileExists(filename))
                    {
                        stream = container.OpenFile(filename, FileMode.Open, FileAccess.Read);
                        XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                        profile = (Profile)serializer.Deserialize(stream);
                        stream.Close();
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Guide.BeginShowMessageBox throws if another Guide dialog is open, so the
                    // error box is skipped then, and any throw from it is ignored.
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            Guide.BeginShowMessageBox(
                                "Error",
                                "Could not open the save file, the file is corrupted: " + ex.Message,
                                new[] { "Ok" },
                                0,
                                MessageBoxIcon.Error,
                                null,
                                null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    result = false;
                }
                catch (Exception ex)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            Guide.BeginShowMessageBox(
                                "Error",
                                "Could not open save file: " + ex.Message,
                                new[] { "Ok" },
                                0,
                                MessageBoxIcon.Error,
                                null,
                                null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    result = false;
                }
                finally
                {
                    if (stream != null)
                    {
                        // Close was already called on success; calling it again on the same stream
                        // is harmless.
                        stream.Close();
                    }
                    if (container != null)
                    {
                        container.Dispose();
                    }
                }
            }
            return result;
        }

        //
        ///<summary>Saves the specified user profile.</summary>
        ///<returns>True upon success, false otherwise.</returns>
        //
        public bool SaveProfile()
        {
            bool result = true;
            if (device != null)
            {
                // With the device removed, the save is abandoned and the choose-device prompt is
                // queued for Update instead of being shown here.
                if (!device.IsConnected)
                {
                    if (showDisconnectWarning)
                    {
                        savePrompt = true;
                        showDisconnectWarning = false;
                    }
                    return false;
                }
                else
                {
                    showDisconnectWarning = true;
                }

                StorageContainer container = null;
                Stream stream = null;

                try
                {
                    IAsyncResult deviceResult = device.BeginOpenContainer("O.C.D. Save Data", null, null);
                    deviceResult.AsyncWaitHandle.WaitOne();
                    container = device.EndOpenContainer(deviceResult);
                    deviceResult.AsyncWaitHandle.Close();
                    string filename = "profile.ocd";
                    // FileMode.Create truncates any existing save, so a failed write partway
                    // through can leave the file damaged.
                    stream = container.OpenFile(filename, FileMode.Create);
                    XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                    serializer.Serialize(stream, profile);
                }
                catch (Exception ex)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            Guide.BeginShowMessageBox(
                                "Error",
                                "Could not save: " + ex.Message,
                                new[] { "Ok" },
                                0,
                                MessageBoxIcon.Error,
                                null,
                                null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    result = false;
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (container != null)
                    {
                        container.Dispose();
                    }
                }
            }
            return result;
        }

        //
        ///<summary>Callback to save the profile after the device has been selected.</summary>
        ///<param name="result">Asynchronous callback result.</param>
        //
        private void DeviceSelected(IAsyncResult result)
        {
            // This runs on a Guide callback. A cancelled or unplugged selection queues the warning
            // prompt again, which repeats until the player picks a device or declines.
            device = StorageDevice.EndShowSelector(result);
            if (device != null && device.IsConnected)
            {
                SaveProfile();
            }
            else
            {
                savePrompt = true;
            }
        }

        //
        ///<summary>Callback to determine if the user wants to save after the MessageBox has been closed.</summary>
        ///<param name="result">Asynchronous callback result.</param>
        //
        private void SaveSelection(IAsyncResult result)
        {
            int? choice = Guide.EndShowMessageBox(result);

            // A dismissed box (no value) counts as declining. Setting the device to null makes
            // later SaveProfile calls succeed silently without writing.
            if (!choice.HasValue || choice == 1)
            {
                device = null;
            }
            else if (choice == 0)
            {
                // Choosing "Yes" only raises a flag; the selector opens from Update once this
                // message box has closed.
                load = true;
            }
        }

        //
        ///<summary>Gets an array containing the recipes.</summary>
        ///<returns>A list of craftable recipes.</returns>
        //
        public bool[] GetRecipes()
        {
            if (profile != null)
            {
                return profile.recipes;
            }
            return null;
        }

        //
        ///<summary>Unlocks the indexed recipe.</summary>
        ///<param name="index">Recipe index.</param>
        ///<returns>True if the recipe was newly unlocked, false otherwise.</returns>
        //
        public bool UnlockRecipe(int index)
        {
            bool newRecipe = false;
            // A negative index is not guarded here and would throw.
            if ((profile != null) && (index < profile.recipes.Length))
            {
                //if already unlocked, returned value will be false (no new recipe)
                newRecipe = !profile.recipes[index];
                profile.recipes[index] = true;

                bool allRecipes = true;
                for (int i = 0; i < profile.recipes.Length; i++)
                {
                    if (!profile.recipes[i])
                    {
                        allRecipes = false;
                        break;
                    }
                }
                if (allRecipes)
                {
                    // Unlock OPERATION: MIXMASTER
                    UnlockAward(Awards.MIXMASTER);
                }
            }
            if (newRecipe)
            {
                // The award service is told only about a first-time unlock, never about repeats.
                award.UnlockRecipe(index);
            }
            return newRecipe;
        }

        //
        ///<summary>Gets an array containing the awards.</summary>
        ///<returns>A list of unlocked unique items.</returns>
        //
        public bool[] GetAwards()
        {
            if (profile != null)
            {
                return profile.awards;
            }
            return null;
        }

        //
        ///<summary>Unlocks the indexed award.</summary>
        ///<param name="newAward">New award.</param>
        ///<returns>True if the award was newly unlocked, false otherwise.</returns>
        //
        public bool UnlockAward(Awards newAward)
        {
            bool newItem = false;
            int index = (int)newAward;
            // Unlocking an award also makes it visible, even when it was already held.
            if ((profile != null) && (index < profile.awards.Length))
            {
                //if already unlocked, returned value will be false (no new item)
                newItem = !profile.awards[index];
                profile.awards[index] = true;
                UnhideAward(newAward);
            }
            if (newItem)
            {
                award.UnlockAward(newAward);
                
                // The award at index SPELLING_BEE is granted once awards 0 to 9 are all held. This
                // check runs only when one of those ten was just unlocked and SPELLING_BEE is not
                // yet held.
                if (!profile.awards[(int)Awards.SPELLING_BEE] && (int)newAward < 10)
                {
                    bool alphabet = true;
                    for (int i = 0; i < 10; i++)
                    {
                        if (!profile.awards[i])
                        {
                            alphabet = false;
                            break;
                        }
                    }
                    if (alphabet)
                    {
                        // Unlock OPERATION: SPELLING BEE
                        UnlockAward(Awards.SPELLING_BEE);
                    }
                }
                else if (!profile.awards[(int)Awards.DISORDER])
                {
                    bool allAwards = true;
                    // The loop stops one short of the end, so the last award slot is not needed.
                    // It leaves out DISORDER only if DISORDER is the last entry in the array.
                    for (int i = 0; i < profile.awards.Length-1; i++)
                    {
                        if (!profile.awards[i])
                        {
                            allAwards = false;
                            break;
                        }
                    }
                    if (allAwards)
                    {
                        // Unlock OPERATION: DISORDER
                        UnlockAward(Awards.DISORDER);
                    }
                }
            }
            return newItem;
        }

        //
        ///<summary>Gets an array containing the award visibility booleans.</summary>
        ///<returns>A list of award visibilities.</returns>
        //
        public bool[] GetAwardVisibility()
        {
            if (profile != null)
            {
                return profile.awardVisibility;
            }
            return null;
        }

        //
        ///<summary>Unhides the hidden award.</summary>
        ///<param name="newAward">New award.</param>
        ///<returns>True if the award was newly unhidden, false otherwise.</returns>
        //
        public bool UnhideAward(Awards newAward)
        {
            bool newItem = false;
            int index = (int)newAward;
            // Visibility is tracked apart from ownership, so an award can be shown in the list
            // before it is earned.
            if ((profile != null) && (index < profile.awardVisibility.Length))
            {
                //if already visible, returned value will be false (no new item)
                newItem = !profile.awardVisibility[index];
                profile.awardVisibility[index] = true;
            }
            return newItem;
        }
    }
}
