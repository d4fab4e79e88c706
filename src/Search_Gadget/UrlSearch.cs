/*
 * Builds the results-page URL for a search. Query text, synonym flag, tab and search page are
 * always included; login and password are added only when login is not by IP.
 */
using System.Web;

namespace Search_Gadget
{
    static class UrlSearch
    {

        public static string Load(Config config, User user, Module module, string query, bool loginIp,bool useSynonyms)
        {
            // useSynonyms is written as True or False. The query and credentials are URL-encoded,
            // so "a b" becomes queryText=a+b, while config.Url, ResultsPage, Tab and SearchPage go
            // in as they are.
            string url = loginIp
                             ? string.Format(
                                 "{0}/Content/{1}?queryText={2}&synonym={3}&tabs={4}&actualDoc=1&activeTab=0&orderBy=0&showNavigationBar=True&ubs=btnGadget&searchPage={5}",
                                 config.Url, module.ResultsPage, HttpUtility.UrlEncode(query), useSynonyms, module.Tab,module.SearchPage)
                             : string.Format(
                                 "{0}/Content/{1}?queryText={2}&synonym={3}&tabs={4}&actualDoc=1&activeTab=0&orderBy=0&showNavigationBar=True&user={5}&passw={6}&ubs=btnGadget&searchPage={7}",
                                 config.Url, module.ResultsPage, HttpUtility.UrlEncode(query), useSynonyms, module.Tab, HttpUtility.UrlEncode(user.Login), HttpUtility.UrlEncode(user.Password),module.SearchPage);

            // Both matter values must be set; one on its own adds nothing.
            if (!string.IsNullOrEmpty(module.Matter) && !string.IsNullOrEmpty(module.MatterKey))
            {
                url += string.Format("&matter={0}&matterKey={1}", HttpUtility.UrlEncode(module.Matter), HttpUtility.UrlEncode(module.MatterKey));
            }

            return url;
        }

    }
}
