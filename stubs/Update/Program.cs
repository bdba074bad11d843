// Stand-in for the hub's own updater Update.exe (can't be had): it only says that it ran, then exits.
using System;
namespace Update {
    public static class Program {
        public static void Main(string[] Args) {
            Console.WriteLine("Update stand-in ran with arguments: " + string.Join(" ", Args));
        }
    }
}
