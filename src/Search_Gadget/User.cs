/*
 * Carries a login and password pair that UrlSearch reads when building a search URL.
 */
using System.Xml.Serialization;

namespace Search_Gadget
{
    class User
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public User(string login,string password)
        {
            Login = login;
            Password = password;
        }
    }
}
