// Stand-in for MabelMedia.SharpPlus.Application (outside library, can't be had): the members TorviTia calls.
using System;
using System.Collections.Generic;
using MabelMedia.SharpPlus.CommonExtensions;
namespace MabelMedia.SharpPlus.Application {
    public sealed class AppInfo {
        public static AppInfo LoadedInfo;

        public string Name;
        public Version Version;
        public string Author;

        public static void Init(string Name, string Author, Version Version) {
            LoadedInfo = new AppInfo { Name = Name, Author = Author, Version = Version };
        }
        public string Stringify() {
            return $"{Name} {Version.Stringify()} By {Author}";
        }
        public static void Remove(List<AppInfo> List, AppInfo Info) {
            List.RemoveAll(delegate (AppInfo Match) { return Match.Name == Info.Name && Match.Author == Info.Author; });
        }
    }
}
