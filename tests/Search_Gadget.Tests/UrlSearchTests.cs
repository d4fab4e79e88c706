/*
 * Checks the query URL that UrlSearch.Load builds from config, user, module, search text,
 * login-by-IP flag and synonyms flag. This covers how parameters are encoded and when credentials
 * and matter are left out.
 */
using Search_Gadget;
using Xunit;

public class UrlSearchTests
{
    // Como MainWindow: el módulo elegido de Config.Instance, el usuario guardado y los sinónimos
    [Fact]
    public void UserLoginSendsEncodedCredentialsAndTheMatter()
    {
        // Second shipped module, which the expected URL shows carries tab 2 and matter 5.
        Module module = Config.Instance.Modules[1];
        string url = UrlSearch.Load(Config.Instance, new User("ana b", "p&w"), module, "contrato público", false, true);

        // Worked encoding: a space becomes +, ú becomes %c3%ba and & becomes %26, across the query
        // text, user and password.
        Assert.Equal("http://localhost:8080/Content/ResultsContracts.aspx?queryText=contrato+p%c3%bablico&synonym=True&tabs=2"
            + "&actualDoc=1&activeTab=0&orderBy=0&showNavigationBar=True&user=ana+b&passw=p%26w&ubs=btnGadget"
            + "&searchPage=SearchContracts.aspx&matter=5&matterKey=contratos", url);
    }

    [Fact]
    public void LoginByIpSendsNoCredentials()
    {
        var module = new Module { Tab = "1", ResultsPage = "R.aspx", SearchPage = "S.aspx" };
        // With login by IP set, user and passw are absent and synonym is False.
        string url = UrlSearch.Load(new Config { Url = "http://h" }, new User("ana", "pw"), module, "ley", true, false);

        Assert.Equal("http://h/Content/R.aspx?queryText=ley&synonym=False&tabs=1&actualDoc=1&activeTab=0&orderBy=0"
            + "&showNavigationBar=True&ubs=btnGadget&searchPage=S.aspx", url);
    }

    [Fact]
    public void MatterNeedsBothMatterAndMatterKeyAndIsEncoded()
    {
        var module = new Module { Tab = "1", ResultsPage = "R.aspx", SearchPage = "S.aspx", Matter = "5" };
        string url = UrlSearch.Load(new Config { Url = "http://h" }, new User("ana", "pw"), module, "ley", true, false);

        // Matter alone adds neither matter parameter.
        Assert.DoesNotContain("matter", url);

        module.MatterKey = "obras & servicios";
        url = UrlSearch.Load(new Config { Url = "http://h" }, new User("ana", "pw"), module, "ley", true, false);
        Assert.EndsWith("&matter=5&matterKey=obras+%26+servicios", url);
    }
}
