// Stand-in for MabelMedia.SharpPlus.FileSystem (outside library, can't be had): the members TorviTia calls.
using System;
namespace MabelMedia.SharpPlus.FileSystem {
    public enum FolderName { AppData }

    public static class CrossPlatformFileSystem {
        public static string GetPath(FolderName Folder, string Name) {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + Name;
        }
    }
}
