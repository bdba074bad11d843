/*
 * Tests app updates, batch updates and the program's own version check, each in a fresh Hub
 * folder. New app versions are made with Hub.Publish. Results are checked through the installed
 * file's content, which Publish sets to name plus version, and through the versions saved in the
 * config.
 */
using System.IO;
using Xunit;
namespace TorviTia.Tests {
    public sealed class UpdateTests {
        [Fact]
        public void UpdateReplacesAnInstalledApp() {
            using(Hub Hub = new Hub()) {
                // Updating an app that is not installed is skipped with a message and exits 0.
                Assert.Contains("App \"HelloWorld\" Is Not Installed, Skipping...", Hub.Run("y\n", "update", "HelloWorld"));
                Hub.Run("y\n", "install", "HelloWorld");
                // While the repo still holds the installed version, no update prompt is shown.
                Assert.DoesNotContain("Update App", Hub.Run("y\n", "update", "HelloWorld"));

                Hub.Publish("HelloWorld", "1.1", "hello.sh");
                Hub.Run("y\n", "update", "HelloWorld");
                Assert.Equal("HelloWorld 1.1", File.ReadAllText(Hub.AppFolder("HelloWorld") + "hello.sh"));
                Assert.Contains("\"Version\": \"1.1\"", Hub.Config);
            }
        }
        [Fact]
        public void BatchUpdateUpdatesEveryInstalledApp() {
            using(Hub Hub = new Hub()) {
                Hub.Run("y\n", "install", "HelloWorld");
                Hub.Run("y\n", "install", "NotePad");
                Hub.Publish("HelloWorld", "1.1", "hello.sh");
                Hub.Publish("NotePad", "1.1", "notes.txt");
                // One "y" per installed app, because each update asks separately.
                Hub.Run("y\ny\n", "batch-update");
                Assert.Equal("HelloWorld 1.1", File.ReadAllText(Hub.AppFolder("HelloWorld") + "hello.sh"));
                Assert.Equal("NotePad 1.1", File.ReadAllText(Hub.AppFolder("NotePad") + "notes.txt"));
                // No 1.0 entry may remain, so every installed app was updated.
                Assert.DoesNotContain("\"Version\": \"1.0\"", Hub.Config);
            }
        }
        [Fact]
        public void NewerVersionStartsUpdaterAndNextStartCleansUp() {
            using(Hub Hub = new Hub()) {
                // Puts the updater, two empty library files and an online version above the
                // running 1.1.8 into the repo. This makes the program start the updater instead of
                // running the command.
                File.Copy(Hub.Bin + "Update.exe", Hub.Repo + "Update.exe");
                File.WriteAllText(Hub.Repo + "MabelMedia.SharpPlus.CrossPlatform.dll", "");
                File.WriteAllText(Hub.Repo + "MabelMedia.SharpPlus.FileSystem.dll", "");
                File.WriteAllText(Hub.Repo + "Online.ver", "1.2.0");
                string Output = Hub.Run("", "help");
                Assert.DoesNotContain("These Are The Commands", Output);
                Assert.Contains("Update stand-in ran", Output);
                // The three files placed in the repo are expected to have been copied into the
                // temp folder.
                Assert.Equal(3, Directory.GetFiles(Hub.Root + "/tmp").Length);

                File.WriteAllText(Hub.Repo + "Online.ver", "1.1.8");
                // With equal versions the command runs normally, and this start clears the temp
                // folder left behind by the updater run.
                Assert.Contains("These Are The Commands", Hub.Run("", "help"));
                Assert.Empty(Directory.GetFiles(Hub.Root + "/tmp"));

                File.Delete(Hub.Repo + "Online.ver");
                // A missing version file must not stop startup either.
                Assert.Contains("These Are The Commands", Hub.Run("", "help"));
            }
        }
    }
}
