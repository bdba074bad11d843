/*
 * Runs the app either as a command-line tool or as a windowed front end for listing, inspecting,
 * installing, uninstalling and updating apps published in a remote repository. Main sets the app
 * identity and folder paths, may hand off to a self-updater and exit, then loads the config and
 * theme before reading the command line. With no command it opens MainWindow; otherwise it
 * dispatches the command to the helpers in MainClass and Tasks. Shared state lives in
 * GlobalVariables: the parsed arguments, the loaded config, one WebClient for all downloads and
 * the GUI flag that switches Tasks between console and window behaviour.
 */
using MabelMedia.SharpPlus.Application;
using MabelMedia.SharpPlus.CommandLine;
using MabelMedia.SharpPlus.CommonExtensions;
using MabelMedia.SharpPlus.FileSystem;
using MabelMedia.SharpPlus.Serialization;
using MabelMedia.SharpPlus.BetterForms;

using System;
using System.Net;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.IO.Compression;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
namespace TorviTia {
    public static class GlobalVariables {
        /// <summary>
        /// The TORVITIA_REPO environment variable, when set, replaces the built-in repository URL;
        /// the value is expected to end in "/" because file names are appended directly.
        /// </summary>
        public static readonly string RepoUrl = Environment.GetEnvironmentVariable("TORVITIA_REPO") ?? "https://repo.example/app-hub/raw/main/";

        /// <summary>
        /// Single client shared by the update check, installs and logo fetches.
        /// </summary>
        public static WebClient FileDownloader = new WebClient();
        public static ArgumentSet Arguments;
        public static MainWindow WindowInstance;
        /// <summary>
        /// Config loaded in Main and written back either at the end of a command or when the window
        /// closes.
        /// </summary>
        public static ConfigClass LoadedConfig;

        public static string AppFolderBase;
        public static string AppFolderMain;

        /// <summary>
        /// True only when no command was given and the window is running; Tasks uses it to skip
        /// console prompts and messages.
        /// </summary>
        public static bool GUI;
        
        public static AboutBox About;
    }
    public static class MainClass {
        public static void Main(string[] CLA) {
            // Must run first, because the folder paths below read the author and name from
            // AppInfo.LoadedInfo.
            AppInfo.Init("TorviTia", "Northwind Apps", new Version(1, 1, 8));
            GlobalVariables.AppFolderBase = CrossPlatformFileSystem.GetPath(FolderName.AppData, AppInfo.LoadedInfo.Author) + "/";
            GlobalVariables.AppFolderMain = GlobalVariables.AppFolderBase + AppInfo.LoadedInfo.Name + "/";

            // Runs before the config is read because it may launch the updater and end the
            // process.
            Tasks.CheckForUpdates();
            GlobalVariables.LoadedConfig = Config.Load<ConfigClass>(GlobalVariables.AppFolderMain + "Config.json");

            // The theme file name comes from the config, so the config has to be loaded first.
            Theming.ThemeEngine.LoadTheme(GlobalVariables.AppFolderMain + GlobalVariables.LoadedConfig.Theme + ".Theme.json");
           


            GlobalVariables.Arguments = ArgumentSet.Parse(CLA, false);

            // No command means GUI mode; that path returns early, so the config is saved by the
            // window's FormClosed handler rather than at the end of Main.
            if(GlobalVariables.Arguments.Command == null) {
                GlobalVariables.GUI = true;
                Application.Run(GlobalVariables.WindowInstance = new MainWindow());
                return;
            }

            Console.WriteLine(AppInfo.LoadedInfo.Stringify());
            switch(GlobalVariables.Arguments.Command.ToLower()) {
                case "create":
                    // Create needs exactly six arguments, in the order listed in Help: folder,
                    // name, description, main executable, version, author.
                    ArgumentChecks(6, 6);
                    string Folder = Path.GetFullPath(GlobalVariables.Arguments.Arguments[0]);
                    if(!Directory.Exists(Folder)) {
                        BetterConsole.PrintString(BetterConsole.PrintType.Error, $"Folder \"{Folder}\" Doesn't Exist.", true);
                    }

                    // A MainExec of "N/A" is stored as null, e.g. "Create ./Src Foo Bar N/A 1.0.0
                    // Me" gives a manifest with no main executable.
                    AppManifest Manifest = new AppManifest {
                        Info = new AppInfo {
                            Name = GlobalVariables.Arguments.Arguments[1],
                            Version = Version.Parse(GlobalVariables.Arguments.Arguments[4]),
                            Author = GlobalVariables.Arguments.Arguments[5]
                        },
                        MainExec = GlobalVariables.Arguments.Arguments[3] != "N/A" ? GlobalVariables.Arguments.Arguments[3] : null,
                        Description = GlobalVariables.Arguments.Arguments[2]
                    };

                    // The output subfolder lives inside the folder being packed, so output from an
                    // earlier run is removed before zipping to keep it out of the new bundle.
                    if(Directory.Exists(Folder + "/" + Manifest.Info.Name)) { Directory.Delete(Folder + "/" + Manifest.Info.Name, true); }
                    // The archive is built in the parent directory, outside the folder being
                    // zipped, and only moved into the output subfolder afterwards.
                    string BundlePath = new DirectoryInfo(Folder).Parent.FullName + "/FileBundle.zip";
                    ZipFile.CreateFromDirectory(Folder, BundlePath);

                    Directory.CreateDirectory(Folder + "/" + Manifest.Info.Name);
                    File.Move(BundlePath, Folder + "/" + Manifest.Info.Name + "/FileBundle.zip");
                    // Size is stored as the byte count in text form, e.g. a 2048-byte bundle gives
                    // "2048".
                    Manifest.Filesize = new FileInfo(Folder + "/" + Manifest.Info.Name + "/FileBundle.zip").Length.ToString();

                    File.WriteAllText(Folder + "/" + Manifest.Info.Name + "/AppManifest.json", JSONSerializer.Serialize(Manifest, false));

                    break;
                case "search":
                    ArgumentChecks(1, 1);
                    Tasks.Search(GlobalVariables.Arguments.Arguments[0]);
                    break;
                case "info":
                    ArgumentChecks(1, 1);
                    GetInfo(GlobalVariables.Arguments.Arguments[0]);
                    break;
                case "help":
                    ArgumentChecks(0, 0);
                    Help();
                    break;
                case "install":
                    ArgumentChecks(1, 1);
                    Tasks.Install(GlobalVariables.Arguments.Arguments[0], false);
                    break;
                case "uninstall":
                    ArgumentChecks(1, 1);
                    Tasks.Uninstall(GlobalVariables.Arguments.Arguments[0], false);
                    break;
                case "update":
                    ArgumentChecks(1, 1);
                    Update(GlobalVariables.Arguments.Arguments[0]);
                    break;
                case "batch-update":
                    ArgumentChecks(0, 0);
                    BatchUpdate();
                    break;
                default:
                    BetterConsole.PrintString(BetterConsole.PrintType.Error, $"\"{GlobalVariables.Arguments.Command}\" Is Not A Valid Command.", false);
                    Help();
                    break;
            }



            // Persists any InstalledApps changes made by install, update or batch-update.
            Config.Save(GlobalVariables.LoadedConfig, GlobalVariables.AppFolderMain + "Config.json");
        }
        /// <summary>
        /// Reports a mismatch when the argument count falls outside Min..Max inclusive; e.g. "info
        /// a b" gives Count 2, above Max 1.
        /// </summary>
        public static void ArgumentChecks(int Min, int Max) {
            if(GlobalVariables.Arguments.Arguments.Count < Min || GlobalVariables.Arguments.Arguments.Count > Max) {
                BetterConsole.PrintString(BetterConsole.PrintType.Error, $"Argument Count Mismatch On \"{GlobalVariables.Arguments.Command}\" Command.", true);
            }
        }
        public static void Help() {
            Console.WriteLine("These Are The Commands You Can Use With TorviTia's CLI:\n");
            Console.WriteLine("Help: Shows Help For TorviTia's CLI Commands.");
            Console.WriteLine("Create [Folder] [Name] [Description] [MainExec] [Version] [Author]: Create An App Package & Manifest, Ready To Publish.");
            Console.WriteLine("Search [App]: Search For An App.");
            Console.WriteLine("Info [App]: Display Info For An App.");
            Console.WriteLine("Install [App]: Install An App.");
            Console.WriteLine("Uninstall [App]: Uninstall An App.");
            Console.WriteLine("Update [App]: Install Any Available Updates For An App.");
            Console.WriteLine("Batch-Update: Install Any Updates For All Installed Apps.");
        }
        public static void GetInfo(string Name) {
            // The name must pass AppExists and also appear in AppList.
            if(!AppManifest.AppExists(Name) || !AppManifest.AppList.Contains(Name)) {
                BetterConsole.PrintString(BetterConsole.PrintType.Error, $"App \"{Name}\" Doesn't Exist.", true);
            }

            AppManifest App = AppManifest.Load(AppManifest.LoadingMode.Local, new AppInfo { Name = Name });

            Console.WriteLine(App.Info.Stringify());
            Console.WriteLine(App.Description);
            // The stored size is shown only when the app is installed.
            Console.WriteLine("File Size: " + (App.Installed() ? App.Filesize : "Not Installed") + ".");
        }
        /// <summary>
        /// Compares the installed manifest with the repository's and, if the remote version is
        /// higher and the user agrees, reinstalls the app.
        /// </summary>
        public static void Update(string Name) {
            if(!AppManifest.AppExists(Name)) {
                BetterConsole.PrintString(BetterConsole.PrintType.Error, $"App \"{Name}\" Doesn't Exist.", false);
                return;
            }

            AppManifest Local = AppManifest.Load(AppManifest.LoadingMode.Local, new AppInfo { Name = Name });
            if(!Local.Installed()) {
                Console.WriteLine($"App \"{Name}\" Is Not Installed, Skipping...");
                return;
            }
            // The local author is passed along so the remote manifest can be resolved for the same
            // publisher.
            AppManifest Remote = AppManifest.Load(AppManifest.LoadingMode.Remote, new AppInfo { Name = Name, Author = Local.Info.Author });
            // Version objects compare component by component, so 1.2.0 counts as newer than 1.1.8
            // but an equal version does nothing.
            if(Remote.Info.Version > Local.Info.Version && BetterConsole.YesNoPrompt($"Update App \"{Name}\"?")) {
                // Yes is true here so neither Uninstall nor Install asks a second time after the
                // prompt above.
                Tasks.Uninstall(Name, true);

                Tasks.Install(Name, true);
            }
        }
        public static void BatchUpdate() {
            // ToArray takes a snapshot because Update's Uninstall and Install change
            // InstalledApps, and a List changed during foreach would throw.
            foreach(AppInfo App in GlobalVariables.LoadedConfig.InstalledApps.ToArray()) {
                Update(App.Name);
            }
        }


    }
    /// <summary>
    /// Serialized to Config.json; Theme names a "&lt;Theme&gt;.Theme.json" file in the app folder.
    /// </summary>
    public sealed class ConfigClass {
        public string Theme = "Default";

        public List<AppInfo> InstalledApps = new List<AppInfo>();
    }
    public sealed class MainWindow : Window {
        public SideBar SideBar;

        public NotifyIcon Notify;
        public ContextMenu NotifyMenu;

        public BetterLabel SearchLabel;
        public TextBox SearchBar;

        public Panel SearchContainer;
        public MainWindow() : base(AppInfo.LoadedInfo.Name, false) {
            // Closing the window saves the config and disposes the tray icon.
            FormClosed += delegate (object Sender, FormClosedEventArgs E) {
                Config.Save(GlobalVariables.LoadedConfig, GlobalVariables.AppFolderMain + "Config.json");
                Notify.Dispose();
            };

            SideBar = new SideBar(80, 32, Color.FromArgb(32, 32, 32), new Dictionary<string, BetterButton> {
                { "Discover", new BetterButton(new Point(0, 0), new Size(0, 0), "", SidebarButtonClicked) { BackgroundImage = Properties.Resources.HomePage, BackgroundImageLayout = ImageLayout.Stretch } },
                { "Search", new BetterButton(new Point(0, 0), new Size(0, 0), "", SidebarButtonClicked) { BackgroundImage = Properties.Resources.SearchPage, BackgroundImageLayout = ImageLayout.Stretch } },
                { "AppLoad", new BetterButton(new Point(0, 0), new Size(0, 0), "", SidebarButtonClicked) { BackgroundImageLayout = ImageLayout.Stretch, Visible=false } },

            }, this);
            Controls.Add(SideBar);
            // Opens the Discover page on start.
            SideBar.ButtonPressed(0, "Discover");

            Notify = new NotifyIcon { Icon = Properties.Resources.LogoIco, Visible = true };
            NotifyMenu = new ContextMenu();
            NotifyMenu.MenuItems.Add(new MenuItem("About", delegate (object Sender, EventArgs E) {
                // One AboutBox is kept; its close callback replaces it with a fresh instance, so
                // the next click shows a new box rather than the closed one.
                if(GlobalVariables.About == null) { GlobalVariables.About = new AboutBox(); }
                GlobalVariables.About.Show(delegate (object Sender1, FormClosedEventArgs E1) {
                    GlobalVariables.About = new AboutBox();
                }, Properties.Resources.LogoPng);
            }));
            NotifyMenu.MenuItems.Add(new MenuItem("Check For Updates...", delegate (object Sender, EventArgs E) { Tasks.CheckForUpdates(); }));
            NotifyMenu.MenuItems.Add(new MenuItem("Exit", delegate (object Sender, EventArgs E) { Close(); }));

            Notify.ContextMenu = NotifyMenu;

            Icon = Properties.Resources.LogoIco;

            SearchBar = new TextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(100, 20) };
            SideBar.Pages[1].Controls.Add(SearchBar);
            SearchBar.TextChanged += PerformSearch;
            SearchLabel = new BetterLabel("Search:", new Point(0, 20), new Size(100, 20), 12);
            SideBar.Pages[1].Controls.Add(SearchLabel);

            // Leaves a 20-pixel margin on each side and 130 pixels of the page height for the
            // search row above.
            SearchContainer = new Panel { Location = new Point(20, 80), Size = new Size(SideBar.Pages[1].Width - 40, SideBar.Pages[1].Height - 130), BackColor = Color.FromArgb(32, 32, 32) };
            SideBar.Pages[1].Controls.Add(SearchContainer);
        }

        /// <summary>
        /// Rebuilds the result list on every keystroke in the search box.
        /// </summary>
        public void PerformSearch(object Sender, EventArgs E) {
            // Disposing a control removes it from its parent, so index 0 always holds the next
            // remaining control and the loop ends when none are left.
            while(SearchContainer.Controls.Count > 0) { SearchContainer.Controls[0].Dispose(); }

            if(((TextBox)Sender).Text == "") { return; }

            List<string> Results = Tasks.GetSearchResults(((TextBox)Sender).Text);

            if(Results.Count == 0) { return; }

            for(int Index = 0;Index < Results.Count;Index++) {
                // Each result panel is 100 high and placed 120 apart, e.g. the third result (Index
                // 2) sits at y = 260.
                Panel AppDirectory = new Panel { Location = new Point(20, 120 * Index + 20), Size = new Size(SearchContainer.Width - 40, 100), BackColor = Color.FromArgb(16, 16, 16) };

                BetterLabel Label = new BetterLabel(Results[Index], new Point(20, 20), AppDirectory.Size, 12) { Tag = Results[Index] };
                AppDirectory.Controls.Add(Label);

                // The label's Tag carries the app name, so the click opens the app page for the
                // result that was clicked.
                Label.Click += delegate (object Sender1, EventArgs E1) { SideBar.ButtonPressed(2, "AppLoad"); LoadPage(((BetterLabel)Sender1).Tag.ToString()); };
                SearchContainer.Controls.Add(AppDirectory);

            }
        }     
        /// <summary>
        /// Rebuilds the app page from the local manifest and the repository logo; called again
        /// after each install or uninstall to refresh the page.
        /// </summary>
        public void LoadPage(string Name){
            SideBar.Buttons[2].Visible = true;
            SideBar.Pages[2].Controls.Clear();

            this.TitleText.Text = $"{AppInfo.LoadedInfo.Name} - {Name}";


            AppManifest Manifest = AppManifest.Load(AppManifest.LoadingMode.Local, new AppInfo { Name = Name });
            byte[] Data = GlobalVariables.FileDownloader.DownloadData(AppManifest.RepoUrl + Name + "/Logo.png");
            // The previous logo is disposed before it is replaced, since each visit sets a new
            // image.
            SideBar.Buttons[2].BackgroundImage?.Dispose();
            // The MemoryStream stays open because an Image built from a stream needs that stream
            // for its lifetime.
            SideBar.Buttons[2].BackgroundImage = Image.FromStream(new MemoryStream(Data));

            SideBar.Pages[2].Controls.Add(new BetterLabel(Manifest.Info.Name, new Point(20,20), new Size(Width, 20), 14) { TextAlign=ContentAlignment.MiddleLeft});
            SideBar.Pages[2].Controls.Add(new BetterLabel($"By {Manifest.Info.Author}", new Point(20, 35), new Size(Width, 20), 10) { TextAlign = ContentAlignment.MiddleLeft });
            SideBar.Pages[2].Controls.Add(new BetterLabel(Manifest.Info.Version.Stringify() ?? "", new Point(20, 50), new Size(Width, 20), 8) { TextAlign = ContentAlignment.MiddleLeft });
            SideBar.Pages[2].Controls.Add(new BetterLabel(Manifest.Description, new Point(20, 80), new Size(Width, 20), 12) { TextAlign = ContentAlignment.MiddleLeft });
            SideBar.Pages[2].Controls.Add(new BetterLabel("File Size: " + (Manifest.Installed() ? Manifest.Filesize : "Not Installed"), new Point(20, 120), new Size(Width, 20), 12) { TextAlign = ContentAlignment.MiddleLeft });

            // The one button toggles between install and uninstall, based on the install state
            // when it is clicked.
            SideBar.Pages[2].Controls.Add(new BetterButton(new Point(20, 140), new Size(100, 30), "", delegate (object Sender, EventArgs E) {
                if(Manifest.Installed()) { Tasks.Uninstall(Name, false); }
                else { Tasks.Install(Name, false); }
                LoadPage(Name);
            }) { BackColor=Color.Black });

        }

        /// <summary>
        /// Button names are expected as "&lt;index&gt;¬&lt;key&gt;", e.g. "1¬Search" gives page
        /// index 1 and key "Search".
        /// </summary>
        public void SidebarButtonClicked(object Sender, EventArgs E) {         
            switch(int.Parse(((BetterButton)Sender).Name.Split('¬')[0])) { 
                // Moving to Discover or Search hides the app-page button, and opening the app page
                // shows it.
                case 0:
                    SideBar.Buttons[2].Visible = false;
                    break;
                case 1:
                    SideBar.Buttons[2].Visible = false;
                    break;
                case 2:
                    SideBar.Buttons[2].Visible = true;
                    break;
            }
            SideBar.ButtonPressed(int.Parse(((BetterButton)Sender).Name.Split('¬')[0]), ((BetterButton)Sender).Name.Split('¬')[1]);
        }
    }
    public static class Tasks {
        /// <summary>
        /// Waits for any running updater, removes its leftover files from the temp folder, then
        /// compares the repository's Online.ver with the running version.
        /// </summary>
        public static void CheckForUpdates() {
            foreach(Process Updater in Process.GetProcessesByName("Update")) { Updater.WaitForExit(); }

            if(File.Exists(Path.GetTempPath() + "Update.exe")) {
                File.Delete(Path.GetTempPath() + "Update.exe");
                File.Delete(Path.GetTempPath() + "MabelMedia.SharpPlus.CrossPlatform.dll");
                File.Delete(Path.GetTempPath() + "MabelMedia.SharpPlus.FileSystem.dll");
            }

            string VersionString;
            // A failed download of the version file is treated as no update being available.
            try { VersionString = GlobalVariables.FileDownloader.DownloadString(GlobalVariables.RepoUrl + "Online.ver").Trim(); } catch(WebException) { return; }
            Version Online;
            if(!Version.TryParse(VersionString, out Online)) { return; }
            // E.g. an online version of 1.1.9 against the running 1.1.8 continues; 1.1.8 or lower
            // returns.
            if(Online <= AppInfo.LoadedInfo.Version) { return; }

            // The updater and the two libraries are placed in the temp folder, which is where the
            // cleanup above looks for them on the next start.
            GlobalVariables.FileDownloader.DownloadFile(GlobalVariables.RepoUrl + "Update.exe", Path.GetTempPath() + "Update.exe");
            GlobalVariables.FileDownloader.DownloadFile(GlobalVariables.RepoUrl + "MabelMedia.SharpPlus.CrossPlatform.dll", Path.GetTempPath() + "MabelMedia.SharpPlus.CrossPlatform.dll");
            GlobalVariables.FileDownloader.DownloadFile(GlobalVariables.RepoUrl + "MabelMedia.SharpPlus.FileSystem.dll", Path.GetTempPath() + "MabelMedia.SharpPlus.FileSystem.dll");

            Process.Start(Path.GetTempPath() + "Update.exe");
            // The process exits so the updater can run on its own; nothing after the call in Main
            // runs.
            Environment.Exit(0);
        }
        public static void Search(string Query) {
            List<string> Results = GetSearchResults(Query);

            // An empty result is reported as an error only in console mode.
            if(Results.Count == 0 && !GlobalVariables.GUI) { BetterConsole.PrintString(BetterConsole.PrintType.Error, $"A Search For App Names Containing \"{Query}\" Returned No Apps Matching Your Query.", true); }

            for(int Index = 0;Index < Results.Count;Index++) {
                Console.WriteLine(Results[Index]);
            }
        }
        /// <summary>
        /// Returns every name in AppList that contains Query as a case-sensitive substring, e.g.
        /// "Note" matches "NotePad" but not "notepad".
        /// </summary>
        public static List<string> GetSearchResults(string Query) {
            // The result of this call is discarded; only AppList is used below.
            AppManifest.AppExists("");

            return AppManifest.AppList.FindAll(delegate (string Match) { return Match.Contains(Query); });
        }
        /// <summary>
        /// Yes skips the already-installed check and the prompt; GUI mode skips the existence
        /// check, the already-installed check and the prompt.
        /// </summary>
        public static void Install(string Name, bool Yes) {
            if(!AppManifest.AppExists(Name) && !GlobalVariables.GUI) { BetterConsole.PrintString(BetterConsole.PrintType.Error, $"App \"{Name}\" Doesn't Exist.", false); return; }

            AppManifest App = AppManifest.Load(AppManifest.LoadingMode.Local, new AppInfo { Name = Name });
            if(!Yes&&App.Installed()&&!GlobalVariables.GUI) { Console.WriteLine($"App \"{Name}\" Is Already Installed, Skipping..."); return; }
            
            if(GlobalVariables.GUI || Yes || BetterConsole.YesNoPrompt($"Install App \"{Name}\"?")) {
                // Apps are installed under the AppData folder of their own author, not under this
                // app's folder.
                string AppFolder = CrossPlatformFileSystem.GetPath(FolderName.AppData, App.Info.Author) + "/" + Name + "/";
                Directory.CreateDirectory(AppFolder);

                // The manifest is saved beside the app files before the bundle is fetched.
                File.WriteAllText(AppFolder + "/AppManifest.json", JSONSerializer.Serialize(App, false));

                if(!GlobalVariables.GUI) BetterConsole.PrintString(BetterConsole.PrintType.Status, $"Fetching FileBundle For App \"{Name}\"...", true);
                GlobalVariables.FileDownloader.DownloadFile(AppManifest.RepoUrl + Name + "/FileBundle.zip", AppFolder + "/FileBundle.zip");

                if(!GlobalVariables.GUI) BetterConsole.PrintString(BetterConsole.PrintType.Status, $"Unpacking App \"{Name}\"...", true);
                ZipFile.ExtractToDirectory(AppFolder + "/FileBundle.zip", AppFolder);
                // The archive is deleted once extracted, leaving only the unpacked files and the
                // manifest.
                File.Delete(AppFolder + "/FileBundle.zip");

                // The config is not written here; it is saved at the end of Main, when the window
                // closes or by a later Uninstall.
                GlobalVariables.LoadedConfig.InstalledApps.Add(App.Info);
            }


        }
        /// <summary>
        /// Follows the same Yes and GUI rules as Install, but deletes the app folder and saves the
        /// config at once.
        /// </summary>
        public static void Uninstall(string Name, bool Yes) {
            if(!AppManifest.AppExists(Name) && !GlobalVariables.GUI) { BetterConsole.PrintString(BetterConsole.PrintType.Error, $"App \"{Name}\" Doesn't Exist.", false); return; }

            AppManifest App = AppManifest.Load(AppManifest.LoadingMode.Local, new AppInfo { Name = Name });
            if(!Yes&&!App.Installed()&&!GlobalVariables.GUI) { Console.WriteLine($"App \"{Name}\" Is Not Installed, Skipping..."); return; }

            if(GlobalVariables.GUI || Yes || BetterConsole.YesNoPrompt($"Uninstall App \"{Name}\"?")) {
                Directory.Delete(CrossPlatformFileSystem.GetPath(FolderName.AppData, App.Info.Author) + "/" + Name, true);
                // Removes the app's entry from InstalledApps.
                AppInfo.Remove(GlobalVariables.LoadedConfig.InstalledApps, App.Info);
                Config.Save(GlobalVariables.LoadedConfig, GlobalVariables.AppFolderMain + "Config.json");
            }

                
        }
    }
}
