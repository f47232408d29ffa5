// Stand-in for XNA's Microsoft.Xna.Framework.Storage (the console's save-device picker), which
// MonoGame does not have. It holds only the members that src/ calls: the one device is a folder of
// this machine (OCD_SAVE_DIR, else OCD under the user's local application data), and a container
// is a subfolder of it.
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private readonly string root;

        private StorageDevice(string root)
        {
            this.root = root;
        }

        public bool IsConnected
        {
            get
            {
                Directory.CreateDirectory(root);
                return true;
            }
        }

        /// <summary>Completes at once with this machine's one device.</summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            string root = Environment.GetEnvironmentVariable("OCD_SAVE_DIR");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OCD");
            }
            return Complete(new StorageDevice(root), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((StandInAsyncResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string path = Path.Combine(root, displayName);
            Directory.CreateDirectory(path);
            return Complete(new StorageContainer(path), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((StandInAsyncResult)result).Value;
        }

        private static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            StandInAsyncResult result = new StandInAsyncResult(callback, state);
            result.Complete(value, true);
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string path;

        internal StorageContainer(string path)
        {
            this.path = path;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(path, file));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(Path.Combine(path, file), mode);
        }

        public Stream OpenFile(string file, FileMode mode, FileAccess access)
        {
            return File.Open(Path.Combine(path, file), mode, access);
        }

        public void Dispose()
        {
        }
    }
}
