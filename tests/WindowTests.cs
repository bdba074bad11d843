/*
 * Drives the main window inside the test process. Each test starts the program's Main on its own
 * STA thread with a fresh config folder and waits for the window handle. It then runs its steps on
 * the UI thread through Invoke and finally ends the program through the notify menu, returning the
 * saved config text. The environment variables and GlobalVariables are shared across the process,
 * and xUnit runs the tests of one class one after another, which these runs need.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MabelMedia.SharpPlus.BetterForms;
using Xunit;
namespace TorviTia.Tests {
    public sealed class WindowTests {
        static WindowTests() {
            // A static constructor, so the fixture repo is set once, before the first test of the
            // class.
            Environment.SetEnvironmentVariable("TORVITIA_REPO", "file://" + Hub.Bin + "repo/");
        }
        static string RunWindow(Action<MainWindow> Steps, string Theme = null) {
            string Config = Path.Combine(Path.GetTempPath(), "TorviTia-" + Guid.NewGuid().ToString("N"));
            // A new config root for each run, so installs and saved config never leak between
            // tests.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Config);
            if(Theme != null) {
                Directory.CreateDirectory(Config + "/Northwind Apps/TorviTia");
                // Written before Main starts, so the window is built with this theme.
                File.WriteAllText(Config + "/Northwind Apps/TorviTia/Default.Theme.json", Theme);
            }
            // Cleared so the wait below cannot pick up the window left over from an earlier run.
            GlobalVariables.WindowInstance = null;
            Thread Program = new Thread(delegate () { MainClass.Main(new string[0]); });
            // WinForms needs a single-threaded apartment thread.
            Program.SetApartmentState(ApartmentState.STA);
            Program.Start();
            // Waits up to 30 seconds, because Invoke needs the window handle to exist.
            Assert.True(SpinWait.SpinUntil(delegate () { return GlobalVariables.WindowInstance != null && GlobalVariables.WindowInstance.IsHandleCreated; }, 30000));
            MainWindow Window = GlobalVariables.WindowInstance;
            try {
                // Invoke runs the steps on the UI thread and waits for them, so a failed assertion
                // is thrown back here.
                Window.Invoke((MethodInvoker)delegate { Steps(Window); });
            } finally {
                // The third notify menu item ends the program. Running it in finally makes sure
                // Join returns even when a step fails.
                Window.Invoke((MethodInvoker)delegate { Window.NotifyMenu.MenuItems[2].PerformClick(); });
                Program.Join();
            }
            // Read only after Join, once the program has saved its config on exit.
            string Saved = File.ReadAllText(Config + "/Northwind Apps/TorviTia/Config.json");
            Directory.Delete(Config, true);
            return Saved;
        }
        static string[] PageTexts(MainWindow Window) {
            return Window.SideBar.Pages[2].Controls.Cast<Control>().Select(delegate (Control Item) { return Item.Text; }).ToArray();
        }
        static void Click(Control Item) {
            // Panels and labels have no PerformClick, so this calls the protected OnClick through
            // reflection to raise Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Item, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SidebarButtonsSwitchPages() {
            RunWindow(delegate (MainWindow Window) {
                Assert.Equal("TorviTia - Discover", Window.TitleText.Text);
                // The third sidebar button, for the app page, stays hidden until an app is opened.
                Assert.False(Window.SideBar.Buttons[2].Visible);
                Window.SideBar.Buttons[1].PerformClick();
                Assert.Equal("TorviTia - Search", Window.TitleText.Text);
                Assert.True(Window.SideBar.Pages[1].Visible);
                Assert.False(Window.SideBar.Pages[0].Visible);
            });
        }
        [Fact]
        public void SearchListsOnePanelPerMatch() {
            RunWindow(delegate (MainWindow Window) {
                Window.SearchBar.Text = "Pad";
                // Each hit is its own panel, and the panel's first child shows the app name.
                Assert.Equal("NotePad", Assert.Single(Window.SearchContainer.Controls.Cast<Control>()).Controls[0].Text);
                Window.SearchBar.Text = "zzz";
                Assert.Empty(Window.SearchContainer.Controls);
                Window.SearchBar.Text = "";
                // Empty search text lists nothing rather than every app.
                Assert.Empty(Window.SearchContainer.Controls);
            });
        }
        [Fact]
        public void AppPageInstallsAndUninstalls() {
            string Saved = RunWindow(delegate (MainWindow Window) {
                Window.SearchBar.Text = "Hello";
                // Clicking the first child of a result opens that app on the third page.
                Click(Window.SearchContainer.Controls[0].Controls[0]);
                Assert.Equal("TorviTia - HelloWorld", Window.TitleText.Text);
                Assert.True(Window.SideBar.Buttons[2].Visible);
                // The page holds name, author, version, description and size, and then a button
                // with no text at index 5, which the clicks below use.
                Assert.Equal(new[] { "HelloWorld", "By Contoso", "v1.0", "Prints a greeting.", "File Size: Not Installed", "" }, PageTexts(Window));

                ((Button)Window.SideBar.Pages[2].Controls[5]).PerformClick();
                // The same button switches state: the first press installs, so a size now shows.
                Assert.Contains("File Size: 145", PageTexts(Window));
                ((Button)Window.SideBar.Pages[2].Controls[5]).PerformClick();
                // The second press uninstalls and removes the app folder.
                Assert.False(Directory.Exists(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") + "/Contoso/HelloWorld"));
                ((Button)Window.SideBar.Pages[2].Controls[5]).PerformClick();
                // The third press installs again, and this state is what ends up in the saved
                // config.
                Assert.True(File.Exists(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") + "/Contoso/HelloWorld/hello.sh"));

                Window.SideBar.Buttons[0].PerformClick();
                // Leaving for another page hides the app-page button again.
                Assert.False(Window.SideBar.Buttons[2].Visible);
            });
            Assert.Contains("\"Name\": \"HelloWorld\"", Saved);
        }
        [Fact]
        public void AboutOpensAgainAfterClosing() {
            RunWindow(delegate (MainWindow Window) {
                Window.NotifyMenu.MenuItems[0].PerformClick();
                AboutBox First = GlobalVariables.About;
                Assert.True(First.Visible);
                Assert.Contains(First.Controls.Cast<Control>(), delegate (Control Item) { return Item.Text == "TorviTia v1.1.8 By Northwind Apps"; });
                First.Close();
                Window.NotifyMenu.MenuItems[0].PerformClick();
                // After the first box is closed, the menu makes a new box instead of reusing the
                // closed one.
                Assert.NotSame(First, GlobalVariables.About);
                Assert.True(GlobalVariables.About.Visible);
                GlobalVariables.About.Close();
            });
        }
        [Fact]
        public void ThemeFileSetsColours() {
            RunWindow(delegate (MainWindow Window) {
                // Colours are compared by ARGB value, because Color equality also compares how a
                // colour was made, and a named colour differs from one built from numbers.
                Assert.Equal(System.Drawing.Color.Navy.ToArgb(), Window.BackColor.ToArgb());
                Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), Window.TitleText.ForeColor.ToArgb());
            }, "{\"BackColor\": \"Navy\", \"ForeColor\": \"Yellow\"}");
        }
    }
}
