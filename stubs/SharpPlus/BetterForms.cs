// Stand-in for MabelMedia.SharpPlus.BetterForms (outside library, can't be had): the WinForms members TorviTia calls.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MabelMedia.SharpPlus.Application;
using MabelMedia.SharpPlus.Serialization;
namespace MabelMedia.SharpPlus.BetterForms {
    public static class Theming {
        public static Theme LoadedTheme = new Theme();

        public sealed class Theme {
            public Color BackColor = Color.FromArgb(24, 24, 24);
            public Color ForeColor = Color.White;
        }
        public static class ThemeEngine {
            public static void LoadTheme(string Path) {
                LoadedTheme = Config.Load<Theme>(Path);
            }
        }
    }
    public class Window : Form {
        public Label TitleText;

        public Window(string Title, bool Resizable) {
            Text = Title;
            ClientSize = new Size(800, 500);
            FormBorderStyle = Resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            MaximizeBox = Resizable;
            BackColor = Theming.LoadedTheme.BackColor;
            TitleText = new BetterLabel(Title, new Point(0, 0), new Size(ClientSize.Width, 30), 12) { Dock = DockStyle.Top };
            Controls.Add(TitleText);
        }
    }
    public class SideBar : Panel {
        public List<BetterButton> Buttons = new List<BetterButton>();
        public List<Panel> Pages = new List<Panel>();
        readonly Window ParentWindow;

        public SideBar(int Width, int ButtonSize, Color BackColor, Dictionary<string, BetterButton> Buttons, Window Parent) {
            ParentWindow = Parent;
            Location = new Point(0, Parent.TitleText.Height);
            Size = new Size(Width, Parent.ClientSize.Height - Location.Y);
            this.BackColor = BackColor;
            foreach(KeyValuePair<string, BetterButton> Entry in Buttons) {
                Entry.Value.Name = this.Buttons.Count + "¬" + Entry.Key;
                Entry.Value.Location = new Point((Width - ButtonSize) / 2, ButtonSize / 2 + this.Buttons.Count * ButtonSize * 3 / 2);
                Entry.Value.Size = new Size(ButtonSize, ButtonSize);
                Controls.Add(Entry.Value);
                this.Buttons.Add(Entry.Value);

                Panel Page = new Panel { Location = new Point(Width, Location.Y), Size = new Size(Parent.ClientSize.Width - Width, Size.Height), Visible = false };
                Pages.Add(Page);
                Parent.Controls.Add(Page);
            }
        }
        public void ButtonPressed(int Index, string Name) {
            for(int Page = 0;Page < Pages.Count;Page++) {
                Pages[Page].Visible = Page == Index;
            }
            ParentWindow.TitleText.Text = $"{ParentWindow.Text} - {Name}";
        }
    }
    public class BetterButton : Button {
        public BetterButton(Point Location, Size Size, string Text, System.EventHandler Click) {
            this.Location = Location;
            this.Size = Size;
            this.Text = Text;
            this.Click += Click;
            FlatStyle = FlatStyle.Flat;
            BackColor = Theming.LoadedTheme.BackColor;
            ForeColor = Theming.LoadedTheme.ForeColor;
        }
    }
    public class BetterLabel : Label {
        public BetterLabel(string Text, Point Location, Size Size, int FontSize) {
            this.Text = Text;
            this.Location = Location;
            this.Size = Size;
            Font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Pixel);
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = Theming.LoadedTheme.ForeColor;
        }
    }
    public class AboutBox : Form {
        readonly PictureBox Logo = new PictureBox { Location = new Point(100, 20), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom };

        public AboutBox() {
            Text = "About";
            ClientSize = new Size(300, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            BackColor = Theming.LoadedTheme.BackColor;
            Controls.Add(Logo);
            Controls.Add(new BetterLabel(AppInfo.LoadedInfo.Stringify(), new Point(0, 130), new Size(300, 30), 10));
        }
        public void Show(FormClosedEventHandler Closed, Image Logo) {
            this.Logo.Image = Logo;
            FormClosed += Closed;
            Show();
        }
    }
}
