/*
 * Reads an app's JSON manifest, which holds its info, description, main executable and size,
 * either from the installed app's folder or from the remote repository. Whether an app is
 * installed is decided by name lookup in GlobalVariables.LoadedConfig.InstalledApps, so that
 * config must be loaded before Load or Installed is used.
 */
using MabelMedia.SharpPlus.Application;
using MabelMedia.SharpPlus.FileSystem;
using MabelMedia.SharpPlus.Serialization;

using System.IO;
using System.Collections.Generic;
namespace TorviTia {
    public sealed class AppManifest {
        public enum LoadingMode { Local, Remote }

        /// <summary>
        /// Built once, when the type is first used, from the value GlobalVariables.RepoUrl has at
        /// that moment.
        /// </summary>
        public static string RepoUrl = GlobalVariables.RepoUrl + "Apps/";
        public static List<string> AppList = new List<string>();

        public AppInfo Info;
        public string Description;
        public string MainExec;
        public string Filesize;

        public static bool AppExists(string Name) {
            // Downloads the list again on every call and keeps it in AppList. The match is exact
            // and case-sensitive.
            AppList = JSONSerializer.Deserialize<List<string>>(GlobalVariables.FileDownloader.DownloadString(RepoUrl + "AppList.json"));
            return AppList.Contains(Name);
        }
        public static AppManifest Load(LoadingMode Mode, AppInfo Info) {
            AppInfo Installed = InstalledInfo(Info.Name);
            // Local mode falls back to the repository when the app is not installed.
            if(Mode == LoadingMode.Local && Installed != null) {
                // The folder is built from the installed entry's Author, not from the Author in
                // the Info argument.
                return JSONSerializer.Deserialize<AppManifest>(File.ReadAllText(CrossPlatformFileSystem.GetPath(FolderName.AppData, Installed.Author) + "/" + Info.Name + "/AppManifest.json"));
            }
            return JSONSerializer.Deserialize<AppManifest>(GlobalVariables.FileDownloader.DownloadString(RepoUrl + Info.Name + "/AppManifest.json"));
        }
        public bool Installed() {
            return InstalledInfo(Info.Name) != null;
        }
        static AppInfo InstalledInfo(string Name) {
            // Only the name is compared. Find gives the first match, or null.
            return GlobalVariables.LoadedConfig.InstalledApps.Find(delegate (AppInfo Match) { return Match.Name == Name; });
        }
    }
}
