// Stand-in for the Xbox-only Microsoft.Xna.Framework.Storage: the storage device is this machine's
// disk, and a container is a real folder under the user's local application data folder
// ($XDG_DATA_HOME, else ~/.local/share), created on open.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer { Path = path };
        }
    }

    public class StorageContainer : IDisposable
    {
        public string Path { get; internal set; }

        public void Dispose()
        {
        }
    }
}
