/*
 * End-to-end command tests. Each runs the built program as a separate process inside a fresh Hub
 * folder and checks printed text, exit codes, the saved config and files on disk. Prompt answers
 * go in through standard input: "y\n" confirms and "n\n" declines. Hub.Run with no out argument
 * also asserts exit code 0, so every call written that way is expected to succeed.
 */
using System.IO;
using System.IO.Compression;
using Xunit;
namespace TorviTia.Tests {
    public sealed class CommandTests {
        [Fact]
        public void HelpPrintsCommandsAndSavesConfig() {
            using(Hub Hub = new Hub()) {
                string Output = Hub.Run("", "help");
                Assert.StartsWith("TorviTia v1.1.8 By Northwind Apps", Output);
                Assert.Contains("Batch-Update: Install Any Updates For All Installed Apps.", Output);
                // A plain help run is enough to make the program save a config with an empty
                // installed list.
                Assert.Contains("\"InstalledApps\": []", Hub.Config);
            }
        }
        [Fact]
        public void CreateWritesAnInstallableBundle() {
            using(Hub Hub = new Hub()) {
                Hub.Publish("Clock", "2.0", "clock.txt");
                // The second publish of the same name and version must still exit 0 over the
                // existing output.
                Hub.Publish("Clock", "2.0", "clock.txt");
                string Manifest = File.ReadAllText(Hub.Repo + "Apps/Clock/AppManifest.json");
                // The manifest is written unindented, and the "N/A" given to create for the
                // executable comes out as null.
                Assert.Contains("\"Info\":{\"Name\":\"Clock\",\"Version\":\"2.0\",\"Author\":\"Contoso\"},\"Description\":\"About Clock\",\"MainExec\":null", Manifest);
                // Filesize is the bundle's length in bytes, stored as a string.
                Assert.Contains($"\"Filesize\":\"{new FileInfo(Hub.Repo + "Apps/Clock/FileBundle.zip").Length}\"", Manifest);
                using(ZipArchive Bundle = ZipFile.OpenRead(Hub.Repo + "Apps/Clock/FileBundle.zip")) {
                    // The bundle holds just the source file, at the archive root.
                    Assert.Equal("clock.txt", Assert.Single(Bundle.Entries).FullName);
                }
                Hub.Run("y\n", "install", "Clock");
                // Publish wrote name plus version into the file, so "Clock 2.0" proves this bundle
                // was the one unpacked.
                Assert.Equal("Clock 2.0", File.ReadAllText(Hub.AppFolder("Clock") + "clock.txt"));
            }
        }
        [Fact]
        public void SearchPrintsMatchingNames() {
            using(Hub Hub = new Hub()) {
                string Output = Hub.Run("", "search", "Pad");
                Assert.Contains("NotePad", Output);
                // Matching works on parts of names: "Pad" finds NotePad but not HelloWorld.
                Assert.DoesNotContain("HelloWorld", Output);
            }
        }
        [Fact]
        public void InfoShowsManifestAndSizeOnceInstalled() {
            using(Hub Hub = new Hub()) {
                Assert.Contains("NotePad v1.0 By Contoso\nKeeps plain text notes.\nFile Size: Not Installed.", Hub.Run("", "info", "NotePad"));
                Hub.Run("y\n", "install", "NotePad");
                // The size shown after install comes from the NotePad files in the repo copy, so
                // changing those files changes 133.
                Assert.Contains("File Size: 133.", Hub.Run("", "info", "NotePad"));
            }
        }
        [Fact]
        public void InstallAsksThenUnpacksAndListsTheApp() {
            using(Hub Hub = new Hub()) {
                Hub.Run("n\n", "install", "HelloWorld");
                Hub.Run("", "install", "HelloWorld");
                // Both a "n" answer and an empty stdin (end of input) leave no app folder behind.
                Assert.False(Directory.Exists(Hub.AppFolder("HelloWorld")));

                Assert.Contains("Install App \"HelloWorld\"?", Hub.Run("y\n", "install", "HelloWorld"));
                Assert.True(File.Exists(Hub.AppFolder("HelloWorld") + "hello.sh"));
                Assert.True(File.Exists(Hub.AppFolder("HelloWorld") + "AppManifest.json"));
                Assert.Contains("\"Name\": \"HelloWorld\"", Hub.Config);
                // A repeat install is skipped with a message and still exits 0.
                Assert.Contains("App \"HelloWorld\" Is Already Installed, Skipping...", Hub.Run("y\n", "install", "HelloWorld"));
            }
        }
        [Fact]
        public void UninstallRemovesFolderAndConfigEntry() {
            using(Hub Hub = new Hub()) {
                Hub.Run("y\n", "install", "HelloWorld");
                Hub.Run("y\n", "uninstall", "HelloWorld");
                Assert.False(Directory.Exists(Hub.AppFolder("HelloWorld")));
                Assert.DoesNotContain("HelloWorld", Hub.Config);
                Assert.Contains("App \"HelloWorld\" Is Not Installed, Skipping...", Hub.Run("y\n", "uninstall", "HelloWorld"));
            }
        }
        [Fact]
        public void ErrorsExitOrReport() {
            using(Hub Hub = new Hub()) {
                string Output;
                // The out overload is used because these cases must exit with code 1: an extra
                // argument, a missing name, a missing source folder, an unknown app and a search
                // with no hits.
                Assert.Equal(1, Hub.Run("", out Output, "help", "x"));
                Assert.Contains("Argument Count Mismatch On \"help\" Command.", Output);
                Assert.Equal(1, Hub.Run("", out Output, "info"));
                Assert.Equal(1, Hub.Run("", out Output, "create", Hub.Root + "/none", "A", "B", "N/A", "1.0", "C"));
                Assert.Equal(1, Hub.Run("", out Output, "info", "Nope"));
                Assert.Equal(1, Hub.Run("", out Output, "search", "zzz"));
                Assert.Contains("Returned No Apps", Output);
                // Unlike info, install and update of an unknown app print an error yet exit 0.
                Assert.Contains("[Error] App \"Nope\" Doesn't Exist.", Hub.Run("y\n", "install", "Nope"));
                Assert.Contains("[Error] App \"Nope\" Doesn't Exist.", Hub.Run("y\n", "update", "Nope"));
                Output = Hub.Run("", "bogus");
                // An unknown command also exits 0 and prints the command list after the error.
                Assert.Contains("\"bogus\" Is Not A Valid Command.", Output);
                Assert.Contains("These Are The Commands", Output);
            }
        }
    }
}
