using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Search_Gadget
{
    /// <summary>
    /// Logica de interacción para App.xaml
    /// </summary>
    public partial class App
    { 

        /// <summary>
        /// Only the first focus of the search box clears its text. Later focuses leave whatever the
        /// user typed in place.
        /// </summary>
        bool _firstSearch=true;
        
        #region Gestion generar de controles

        /// <summary>
        /// These class handlers apply to every TextBox and PasswordBox in the app. They are
        /// registered before base.OnStartup raises Startup, so they are already in place when
        /// Application_Startup creates the main window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Select all text in a TextBox when it recieves focus.
            EventManager.RegisterClassHandler(typeof(TextBox),UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButtonTextBox));
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllTextTextBox));
            EventManager.RegisterClassHandler(typeof(TextBox), Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllTextTextBox));
            // Any key pressed in a box resets its background to white. This replaces any other
            // background set on the box elsewhere.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.KeyDownEvent, new RoutedEventHandler(WhiteTextBox));

            EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButtonPassword));
            EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllTextPassword));
            EventManager.RegisterClassHandler(typeof(PasswordBox), Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllTextPassword));
            EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.KeyDownEvent, new RoutedEventHandler(WhitePasswordBox));
            // Select all text in a PasswordBox when it receives focus
          
            base.OnStartup(e);
        }


        static void WhiteTextBox(object sender, RoutedEventArgs e)
        {
            TextBox tb = e.OriginalSource as TextBox;
            if (tb == null)
                return;
            tb.Background = Brushes.White;
        }

        static void WhitePasswordBox(object sender, RoutedEventArgs e)
        {
            PasswordBox tb = e.OriginalSource as PasswordBox;
            if (tb == null)
                return;
            tb.Background = Brushes.White;
        }

        /// <summary>
        /// The click's original source is usually an inner element of the TextBox template, so this
        /// walks up to the TextBox. Marking the first click handled keeps it from placing the
        /// caret, so the SelectAll done on focus is not undone.
        /// </summary>
        static void SelectivelyIgnoreMouseButtonTextBox(object sender, MouseButtonEventArgs e)
        {
           
            DependencyObject dep = e.OriginalSource as UIElement;// Find the TextBox
            while (dep != null && !(dep is TextBox))
            {
                dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                TextBox tb = (TextBox)dep;
                if (!tb.IsKeyboardFocusWithin)
                {
                    tb.Focus();// If the text box is not yet focused, give it the focus and
                    e.Handled = true; // stop further processing of this click event.
                }
            }
        }

        /// <summary>
        /// This is an instance method because it reads and clears _firstSearch. The box named
        /// "textBlockSearch" is never selected. It is cleared only once, and any later focus leaves
        /// it untouched.
        /// </summary>
        void SelectAllTextTextBox(object sender, RoutedEventArgs e)
        {
            TextBox tb = e.OriginalSource as TextBox; // Select the text in a TextBox when it becomes focused
            if (tb == null)
                return;

            if(tb.Name =="textBlockSearch")
            {
                if(_firstSearch)
                {
                    tb.Text = String.Empty;
                    _firstSearch = false;
                }
            }
            else
            {
                tb.SelectAll();
            }
        }

        /// <summary>
        /// This is the same as the TextBox version. The first click only focuses the box, so the
        /// SelectAll on focus is not undone.
        /// </summary>
        static void SelectivelyIgnoreMouseButtonPassword(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = e.OriginalSource as UIElement; // Find the Passwordbox
            while (dep != null && !(dep is PasswordBox))
            {
                dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                PasswordBox tb = (PasswordBox)dep;
                if (!tb.IsKeyboardFocusWithin)
                {
                    tb.Focus(); // If the text box is not yet focused, give it the focus and
                    e.Handled = true;
                    // stop further processing of this click event.
                }
            }
        }

        static void SelectAllTextPassword(object sender, RoutedEventArgs e)
        {
            PasswordBox tb = e.OriginalSource as PasswordBox; // Select the text in a Passwordbox when it becomes focused
            if (tb != null)
                tb.SelectAll();
        }
        
        private void Application_Startup(object sender, StartupEventArgs e)
        {

            // The window starts fully transparent. It stays invisible unless the StoryboardLoad
            // storyboard raises its opacity. If that resource is missing, FindResource throws; if
            // it is not a Storyboard, the cast gives null and Begin throws.
            var window = new MainWindow { Opacity = 0 };  //Show the main window
            window.Show();
             
            (window.FindResource("StoryboardLoad")as Storyboard).Begin();

        }

        #endregion gestión de controles
    }
}
