/*
 * Login form that loads the last saved login, password and IP-login flag from the per-user
 * registry key into its fields and exposes them as read-only properties. On accept it writes all
 * three back to the registry first. It then validates them with CheckLogin and, only if that
 * passes, asks the hosting MainWindow to show its start grid.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Search_Gadget
{
    /// <summary>
    /// Logica de interacción para LoginControl.xaml
    /// </summary>
    public partial class LoginControl
    {
        public string Login
        {
            get { return textBoxLogin.Text; }
        }

        public string Password
        {
            get { return passwordBox.Password; }
        }

        public bool IsLoginIp
        {
            get { return checkBoxLoginIp.IsChecked == true; }
        }

        public LoginControl()
        {
            InitializeComponent();

            labelLogin.Content = Search_Gadget.Language.Instance.Entries.Value("LabelLogin");
            labelPassword.Content = Search_Gadget.Language.Instance.Entries.Value("LabelPassword");
            checkBoxLoginIp.Content = Search_Gadget.Language.Instance.Entries.Value("LabelLoginIp");
            buttonAccept.Content = Search_Gadget.Language.Instance.Entries.Value("ButtonAccept");

            //valores guardados de la ultima vez
            textBoxLogin.Text = (string)MyRegistry.Instance.Key.GetValue("Login", String.Empty);
            passwordBox.Password = (string)MyRegistry.Instance.Key.GetValue("Password", String.Empty);
            // SetValue stores a bool as the text True or False, so the value is parsed back with
            // Convert.ToBoolean; the false default covers the first run.
            checkBoxLoginIp.IsChecked = Convert.ToBoolean(MyRegistry.Instance.Key.GetValue("IsLoginIp", false));
        }

        /// <summary>
        /// IP login skips the field check; otherwise each empty field is tinted pink and the result
        /// is true only when both are filled.
        /// </summary>
        public bool CheckLogin()
        {
            if (IsLoginIp)
                return true;

            if (String.IsNullOrEmpty(Login))
                textBoxLogin.Background = Brushes.LightPink;
            if (String.IsNullOrEmpty(Password))
                passwordBox.Background = Brushes.LightPink;

            return !String.IsNullOrEmpty(Login) && !String.IsNullOrEmpty(Password);
        }

        private void buttonAccept_Click(object sender, RoutedEventArgs e)
        {
            // Saving happens before validation, so even empty values are stored.
            MyRegistry.Instance.Key.SetValue("Login", Login);
            MyRegistry.Instance.Key.SetValue("Password", Password);
            MyRegistry.Instance.Key.SetValue("IsLoginIp", IsLoginIp);

            if (CheckLogin())
            {
                ((MainWindow)Window.GetWindow(this)).ShowStartGrid();
            }
        }
    }
}
