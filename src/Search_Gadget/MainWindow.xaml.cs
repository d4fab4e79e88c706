/*
 * Main gadget window, tying together the configuration, language, login, search and settings
 * controls. The constructor loads the language named in Config before InitializeComponent. It then
 * hides every panel, applies localized text, picks the login or search panel and restores the
 * saved position; any failure in these steps is shown and the window closes itself. A search
 * builds a URL with UrlSearch and opens it through the shell. The window position is written back
 * to the registry on closing, and Position reads it on the next start.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Search_Gadget
{
    /// <summary>
    /// Logica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            // This runs outside the try block, and it is the first read of Config.Instance, so an
            // unreadable config.bin or languages.bin throws out of the constructor. The language
            // must be loaded before LoadLanguages reads tooltips.
            Search_Gadget.Language.Instance.Load(Search_Gadget.Config.Instance.Language);
            InitializeComponent();
            // Topmost starts from the settings control's stored value and afterwards follows its
            // click event.
            Topmost = MySettingsControl.AllwaysOnTop;
            MySettingsControl.AllwaysOnTopClickEvent +=MySettingsControl_AllwaysOnTopClickEvent;
            try
            { 
                HideGrids();
                LoadLanguages();
                ShowStartGrid();
                Position();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Close is queued on the dispatcher, so it runs after the constructor has returned
                // rather than during it.
                Dispatcher.BeginInvoke(new Action(Close));
            }
        }

        /// <summary>
        /// Restores the saved position and clamps it to the primary screen. A saved Left of -50
        /// becomes 0; a saved Left of 2000 on a 1920-wide screen with Width 300 becomes 1620. A
        /// value between 1620 and 1920 is kept as it is.
        /// </summary>
        private void Position()
        {
            if (MyRegistry.Instance.Key.GetValue("LeftBound") != null)
            {
                // The values are the text form of the doubles that Window_Closing stored.
                Left = double.Parse(MyRegistry.Instance.Key.GetValue("LeftBound").ToString());
                if (Left < 0)
                {
                    Left = 0;
                }
                if (Left > System.Windows.SystemParameters.PrimaryScreenWidth)
                {
                    Left = System.Windows.SystemParameters.PrimaryScreenWidth - Width;
                }
            }
            if (MyRegistry.Instance.Key.GetValue("TopBound") != null)
            {
                Top = double.Parse(MyRegistry.Instance.Key.GetValue("TopBound").ToString());
                if (Top < 0)
                {
                    Top = 0;
                }
                if (Top > System.Windows.SystemParameters.PrimaryScreenHeight)
                {
                    Top = System.Windows.SystemParameters.PrimaryScreenHeight - Height;
                }
            }
        }

        /// <summary>
        /// When login is not by IP and either credential is empty, this shows the login panel,
        /// disables the buttons and returns. Otherwise it stops the disabling storyboard to enable
        /// them again and shows the search panel.
        /// </summary>
        public void ShowStartGrid()
        {
            if (!MyLoginControl.IsLoginIp)
            {
                if (String.IsNullOrEmpty(MyLoginControl.Login) || String.IsNullOrEmpty(MyLoginControl.Password))
                {
                    (FindResource("StoryboardLogin") as Storyboard).Begin();
                    (FindResource("StoryboardDisableButtons") as Storyboard).Begin();
                    return;
                }
            }
            (FindResource("StoryboardDisableButtons") as Storyboard).Stop();
            (FindResource("StoryboardSearch") as Storyboard).Begin();
        }

        /// <summary>
        /// Every panel starts hidden and fully transparent, so the storyboards fade in only the one
        /// chosen.
        /// </summary>
        private void HideGrids()
        {
            MyAboutControl.Opacity = 0;
            MySearchControl.Opacity = 0;
            MyLoginControl.Opacity = 0;
            MySettingsControl.Opacity = 0;

            MyAboutControl.Visibility = Visibility.Hidden;
            MySearchControl.Visibility = Visibility.Hidden;
            MyLoginControl.Visibility = Visibility.Hidden;
            MySettingsControl.Visibility = Visibility.Hidden;
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Dragging with the left button anywhere on the window moves it.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void LoadLanguages()
        {    
            textBlockLink.Text = Config.Instance.Title;

            // Keeps the title set in XAML when the config has no WindowTitle; each tooltip below
            // shows the fallback text when its key is missing.
            Title = Config.Instance.WindowTitle ?? Title;

            imageUser.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipLogin");
            imageSearch.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipSearch");
            imageSettings.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipSettings");
            imageHelp.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipHelp");
            imageClose.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipClose");
            imageMinimize.ToolTip = Search_Gadget.Language.Instance.Entries.Value("ToolTipMinimize");
        }

        private void MySearchControl_SearchEvent(object sender, SearchEventArgs e)
        {
                                    
            // The browser opens only when CheckLogin passes. Process.Start on a URL hands it to
            // the shell's default handler.
            if (MyLoginControl.CheckLogin())
            {
                Process.Start(UrlSearch.Load(Config.Instance, new User(MyLoginControl.Login, MyLoginControl.Password),e.Module, e.Text, MyLoginControl.IsLoginIp,MySettingsControl.UseSynonyms));
            }
            else
            {
                (FindResource("StoryboardLogin") as Storyboard).Begin();
            }
        }
        
        void MySettingsControl_AllwaysOnTopClickEvent(object sender, AllwaysEventArgs e)
        {
            Topmost = e.IsChecked;
        }
        
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stores the current position so Position can restore it at the next start.
            MyRegistry.Instance.Key.SetValue("LeftBound", Left);
            MyRegistry.Instance.Key.SetValue("TopBound", Top);
        }

        private void imageClose_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Storyboard s = (Storyboard)this.FindResource("StoryboardClose");
            // Close runs only once the closing animation has finished.
            s.Completed += sb_Completed;
            s.Begin();
        }

        void sb_Completed(object sender, EventArgs e)
        {
          Close();
        }

        private void imageLogo_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Process.Start(Search_Gadget.Config.Instance.Url);
        }
       
        private void textBlockLink_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Process.Start(Search_Gadget.Config.Instance.Url);
        }

        private void imageMinimize_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Storyboard s = (Storyboard)this.FindResource("StoryboardMinimize");
            // The window minimizes only after the animation ends, so the animation stays visible.
            s.Completed += sbMinimize_Completed;
            s.Begin();
            
        }

        void sbMinimize_Completed(object sender, EventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
    
  
    }
}
