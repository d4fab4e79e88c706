/*
 * Fills the about and help text blocks with strings from the current language entries, once, when
 * the control is built.
 */
namespace Search_Gadget
{
    /// <summary>
    /// Logica de interacción para AboutControl.xaml
    /// </summary>
    public partial class AboutControl
    {
        public AboutControl()
        {
            InitializeComponent();

            textBlockAbout.Text = Search_Gadget.Language.Instance.Entries.Value("About");
            textBlockHelp.Text = Search_Gadget.Language.Instance.Entries.Value("Help");
        }
    }
}
