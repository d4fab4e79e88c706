/*
 * Settings panel with two check boxes, always-on-top and synonyms, whose states are restored from
 * the registry at construction and written back on each click. Only the always-on-top click also
 * raises AllwaysOnTopClickEvent with the new state, so the host can apply it at once.
 */
using System;
using System.Windows;

namespace Search_Gadget
{
    public class AllwaysEventArgs : EventArgs
    {
        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// Logica de interacción para SettingsControl.xaml
    /// </summary>
    public partial class SettingsControl
    {
        public event EventHandler<AllwaysEventArgs> AllwaysOnTopClickEvent;

        public bool AllwaysOnTop
        {
            get { return checkBoxAllwaysOnTop.IsChecked == true; }
        }

        public bool UseSynonyms
        {
            get { return checkBoxSynonyms.IsChecked == true; }
        }

        public SettingsControl()
        {
            InitializeComponent();

            checkBoxAllwaysOnTop.Content = Search_Gadget.Language.Instance.Entries.Value("LabelAllwaysOnTop");
            checkBoxSynonyms.Content = Search_Gadget.Language.Instance.Entries.Value("LabelSynonyms");

            //valores guardados de la ultima vez
            checkBoxAllwaysOnTop.IsChecked = Convert.ToBoolean(MyRegistry.Instance.Key.GetValue("AllwaysOnTop", false));
            // Booleans come back from the registry as text and are parsed; false is the default on
            // the first run.
            checkBoxSynonyms.IsChecked = Convert.ToBoolean(MyRegistry.Instance.Key.GetValue("UseSynonyms", false));
        }

        private void checkBoxAllwaysOnTop_Click(object sender, RoutedEventArgs e)
        {
            MyRegistry.Instance.Key.SetValue("AllwaysOnTop", AllwaysOnTop);
            // Raised after the value is saved; nothing is raised when no one subscribes.
            if (AllwaysOnTopClickEvent != null)
                AllwaysOnTopClickEvent(this, new AllwaysEventArgs { IsChecked = AllwaysOnTop });
        }

        private void checkBoxSynonyms_Click(object sender, RoutedEventArgs e)
        {
            MyRegistry.Instance.Key.SetValue("UseSynonyms", UseSynonyms);
        }
    }
}
