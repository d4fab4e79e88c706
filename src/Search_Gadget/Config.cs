/*
 * Holds the gadget's configuration, which lives in an encrypted file. Create encrypts a plain XML
 * file into config.bin with CryptorEngine, and Load reverses that and deserializes the XML into a
 * Config with its list of Module entries. Instance loads lazily on first access and caches the
 * result in a static field, so later changes to the file are not seen while the program runs. Each
 * Module carries the pages and tab for one search target, plus an optional matter pair that
 * UrlSearch appends.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Search_Gadget
{

    [System.Serializable]
    public class Module
    {
        public string Tab { get; set; }

        public string Name { get; set; }

        public string ResultsPage { get; set; }

        public string SearchPage { get; set; }

        public string Matter { get; set; }

        public string MatterKey { get; set; }
    }

    [System.Serializable]
    public class Config
    {
        #region Implementacion de Singleton

        /// <summary>
        /// Cached result of Load; it stays null until Instance is first read.
        /// </summary>
        static Config _instance;

        #endregion

        #region Atributos/Propiedades

        /// <summary>
        /// A public field rather than a property; XmlSerializer fills it from the XML all the same.
        /// </summary>
        public List<Module> Modules;
        public string SearchPage { get; set; }

        public string Title { get; set; }
        
        public string WindowTitle { get; set; }

        public string Url { get; set; }

        public string Language { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the object, and it starts
        /// Modules as an empty list so a document with no modules does not leave it null.
        /// </summary>
        public Config()
        {
            Modules = new List<Module>();
        }


        #endregion

        #region Metodos Auxiliares

        public static void Create()
        {
            // Paths are relative to the working directory; config.bin is overwritten with Base64
            // ciphertext and must exist before Load can succeed.
            string fileContent = File.ReadAllText("config.xml");

            StreamWriter w = new StreamWriter("config.bin");
            w.Write(CryptorEngine.Encriptar(fileContent));
            w.Close();
        }

        private static Config Load()
        {
            //cargando el file
            System.Xml.Serialization.XmlSerializer _xmlSerealizer = new System.Xml.Serialization.XmlSerializer(typeof(Config));


            string encrytpContent = File.ReadAllText("config.bin");

            string decryptContent = CryptorEngine.Desencriptar(encrytpContent);

            // The decrypted text is turned back into UTF-8 bytes so the serializer can read it
            // from a stream.
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(decryptContent);
            MemoryStream stream = new MemoryStream(byteArray);
            var config = (Config)_xmlSerealizer.Deserialize(stream);
            stream.Close();

            return config;
        }

        #endregion

        #region Propiedad Estatica de la clase

        public static Config Instance
        {
            get
            {
                // An exception from Load (missing file, bad Base64, bad XML) reaches the caller
                // and leaves _instance null, so the next read tries again.
                return _instance ?? (_instance = Load());
            }
        }

        #endregion
    }
}
