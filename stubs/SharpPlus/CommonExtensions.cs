// Stand-in for MabelMedia.SharpPlus.CommonExtensions (outside library, can't be had): the members TorviTia calls.
using System;
namespace MabelMedia.SharpPlus.CommonExtensions {
    public static class VersionExtensions {
        public static string Stringify(this Version Version) {
            return Version == null ? null : "v" + Version;
        }
    }
}
