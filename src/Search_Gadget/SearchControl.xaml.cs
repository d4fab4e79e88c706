/*
 * Search box that lists the configured modules and raises SearchEvent with the selected module and
 * the text of textBlockSearch. The event fires from the button or from Enter in that element, and
 * the subscribers do the actual search.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Search_Gadget
{
    public class SearchEventArgs : EventArgs
    {
        public Module Module { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Logica de interacción para SearchControl.xaml
    /// </summary>
    public partial class SearchControl
    {
        public event EventHandler<SearchEventArgs> SearchEvent;

        public SearchControl()
        {
            InitializeComponent();

            textBlockSearch.Text = Search_Gadget.Language.Instance.Entries.Value("TextSearch");
            buttonSearch.Content = Search_Gadget.Language.Instance.Entries.Value("ButtonSearch");
            comboBoxModule.ItemsSource = Config.Instance.Modules;
            // Selects the first module so SelectedItem is set whenever Modules has entries.
            comboBoxModule.SelectedIndex = 0;
        }

        private void Search()
        {
            // With no subscriber, searching does nothing.
            if (SearchEvent != null)
                SearchEvent(this, new SearchEventArgs { Module = (Module)comboBoxModule.SelectedItem, Text = textBlockSearch.Text });
        }

        private void buttonSearch_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void textBlockSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Search();
        }
    }
}
