// Stand-in for MabelMedia.SharpPlus.CommandLine (outside library, can't be had): the members TorviTia calls.
using System;
using System.Collections.Generic;
using System.Linq;
namespace MabelMedia.SharpPlus.CommandLine {
    public sealed class ArgumentSet {
        public string Command;
        public List<string> Arguments;

        public static ArgumentSet Parse(string[] Args, bool RequireCommand) {
            return new ArgumentSet { Command = Args.FirstOrDefault(), Arguments = Args.Skip(1).ToList() };
        }
    }
    public static class BetterConsole {
        public enum PrintType { Status, Error }

        public static void PrintString(PrintType Type, string Text, bool Exit) {
            Console.WriteLine($"[{Type}] {Text}");
            if(Type == PrintType.Error && Exit) { Environment.Exit(1); }
        }
        public static bool YesNoPrompt(string Question) {
            Console.Write(Question + " (y/n) ");
            string Answer = (Console.ReadLine() ?? "").Trim().ToLower();
            return Answer == "y" || Answer == "yes";
        }
    }
}
