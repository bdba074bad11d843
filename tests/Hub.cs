/*
 * Gives each test its own temp root holding a copy of the repo folder beside the test binaries,
 * plus empty config and tmp folders, all deleted on Dispose. Run starts the built program under
 * mono with environment variables pointing it at those folders. It feeds the given input and
 * returns the output and exit code. Publish makes a one-file app in a source folder, packs it with
 * the create command and copies the result into the repo copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;
namespace TorviTia.Tests {
    public sealed class Hub : IDisposable {
        /// <summary>
        /// Forces exactly one trailing slash, which the substring arithmetic below relies on.
        /// </summary>
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "TorviTia-" + Guid.NewGuid().ToString("N"));

        public Hub() {
            foreach(string Source in Directory.GetFiles(Bin + "repo", "*", SearchOption.AllDirectories)) {
                // Skips Bin plus "repo" but keeps the slash after it. With Bin "/b/", the source
                // "/b/repo/Apps/x" gives "/Apps/x", so the target is Root + "/repo/Apps/x".
                string Target = Root + "/repo" + Source.Substring(Bin.Length + 4);
                Directory.CreateDirectory(Path.GetDirectoryName(Target));
                File.Copy(Source, Target);
            }
            Directory.CreateDirectory(Root + "/config");
            Directory.CreateDirectory(Root + "/tmp");
        }
        public string Repo { get { return Root + "/repo/"; } }
        public string Config { get { return File.ReadAllText(Root + "/config/Northwind Apps/TorviTia/Config.json"); } }
        /// <summary>
        /// The program keeps apps under the config root, then the author, then the app name. Under
        /// Mono the ApplicationData folder follows XDG_CONFIG_HOME, which Run sets to Root/config.
        /// </summary>
        public string AppFolder(string Name) { return Root + "/config/Contoso/" + Name + "/"; }

        public int Run(string Input, out string Output, params string[] Args) {
            // Each argument is put in double quotes, so one with spaces such as "About Clock"
            // stays a single argument.
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Bin + "TorviTia.exe\" " + string.Join(" ", Args.Select(delegate (string Arg) { return "\"" + Arg + "\""; }))) {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            Info.EnvironmentVariables["TORVITIA_REPO"] = "file://" + Repo;
            Info.EnvironmentVariables["XDG_CONFIG_HOME"] = Root + "/config";
            Info.EnvironmentVariables["TMPDIR"] = Root + "/tmp";
            using(Process Program = Process.Start(Info)) {
                Program.StandardInput.Write(Input);
                // Closing stdin gives the program end of input, so a prompt with no answer reads
                // nothing instead of waiting forever.
                Program.StandardInput.Close();
                // All output is read before WaitForExit, so a full output pipe cannot stall the
                // child process.
                Output = Program.StandardOutput.ReadToEnd();
                Program.WaitForExit();
                return Program.ExitCode;
            }
        }
        public string Run(string Input, params string[] Args) {
            string Output;
            Assert.Equal(0, Run(Input, out Output, Args));
            return Output;
        }
        public void Publish(string Name, string Version, string FileName) {
            // The folder is named from name plus version (e.g. "Clock2.0"), so each version gets
            // its own source folder.
            string Folder = Root + "/src/" + Name + Version;
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Folder + "/" + FileName, Name + " " + Version);
            Run("", "create", Folder, Name, "About " + Name, "N/A", Version, "Contoso");
            Directory.CreateDirectory(Repo + "Apps/" + Name);
            // create writes its bundle and manifest into a subfolder named after the app, inside
            // the source folder. Existing repo files are overwritten.
            foreach(string Source in Directory.GetFiles(Folder + "/" + Name)) {
                File.Copy(Source, Repo + "Apps/" + Name + "/" + Path.GetFileName(Source), true);
            }
            if(!File.ReadAllText(Repo + "Apps/AppList.json").Contains("\"" + Name + "\"")) {
                // Adds the name by replacing "]". This needs a list that already has an entry, so
                // ["A"] becomes ["A", "Clock"].
                File.WriteAllText(Repo + "Apps/AppList.json", File.ReadAllText(Repo + "Apps/AppList.json").Replace("]", ", \"" + Name + "\"]"));
            }
        }
        public void Dispose() {
            Directory.Delete(Root, true);
        }
    }
}
