/*
 * Supplies localized UI text from an encrypted languages file. Load decrypts languages.bin,
 * deserializes every Language in it, and makes the one whose Id matches the shared instance.
 * Entries.Value then looks strings up by key and returns a fallback text for unknown keys.
 * MainWindow calls Instance.Load before it reads any string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Search_Gadget
{
    [Serializable]
    public class Entry
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }


    [Serializable]
    [XmlRoot(ElementName = "Entries")]
    public class Entries : List<Entry>
    {
        private const string NOT_DEFINED_LANGUAGE = "Not Defined Language";

        /// <summary>
        /// Linear search: among duplicate keys the first entry wins, and a missing key returns the
        /// fallback constant rather than null.
        /// </summary>
        public string Value(string key)
        {
            var entry = this.FirstOrDefault(a => a.Key == key);
            if(entry!=null) 
                return entry.Value;
      
            return NOT_DEFINED_LANGUAGE;
        }
    }

    [Serializable]
    [XmlRoot(ElementName = "Languages")]
    public class Languages : List<Language>
    {
        
    }

    [Serializable]
    public class Language
    {
        #region Implementacion de Singleton

        private static Language _instance;

        #endregion

        #region Atributos/Propiedades

        public string Id { get; set; }

        public Entries Entries { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps Entries non-null for a Language created here or by the serializer.
        /// </summary>
        public Language()
        {
            Entries = new Entries();
        }

        #endregion

        #region Metodos Auxiliares


        /// <summary>
        /// Uses only files, not this object; it applies the same encryption as Config.Create.
        /// </summary>
        public void Create()
        {
            string fileContent = File.ReadAllText("languages.xml");

            StreamWriter w = new StreamWriter("languages.bin");
            w.Write(CryptorEngine.Encriptar(fileContent));
            w.Close();
        }

        /// <summary>
        /// Although called on an instance, it does not fill this object; it replaces the static
        /// _instance with the matching entry from the file.
        /// </summary>
        public void Load(string id)
        {
            XmlSerializer _xmlSerializer = new XmlSerializer(typeof(Languages));

            string encrytpContent = File.ReadAllText("languages.bin");

            string decryptContent = CryptorEngine.Desencriptar(encrytpContent);

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(decryptContent);
            MemoryStream stream = new MemoryStream(byteArray);
            var languages = (Languages)_xmlSerializer.Deserialize(stream);
            stream.Close();

            //configurando el file
            _instance = languages.FirstOrDefault(x => x.Id == id);
        }

        #endregion

        #region Propiedad Estatica de la clase

        public static Language Instance
        {
            get { return _instance ?? (_instance = new Language()); }
        }

        #endregion
    }

}
