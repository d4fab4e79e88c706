/*
 * Lazily created single holder of the current user's Software\Search_Gadget registry key, which
 * the controls use to save and restore settings.
 */
using Microsoft.Win32;

namespace Search_Gadget
{
    public class MyRegistry
    {
        #region Implementacion de Singleton

        static MyRegistry _instance;

        #endregion

        #region Atributos/Propiedades

        public RegistryKey Key { get; private set; }

        #endregion

        #region Constructor

        private MyRegistry()
        {
            // CreateSubKey opens the key writable, creating it when absent.
            Key = Registry.CurrentUser.CreateSubKey(@"Software\Search_Gadget");
        }

        #endregion

        #region Propiedad Estatica de la clase

        public static MyRegistry Instance
        {
            get { return _instance ?? (_instance = new MyRegistry()); }
        }

        #endregion
    }
}
