/*
 * Tests UserControls_ClientIdUC against a local PostgreSQL database in two ways: by calling its
 * check methods directly, and by posting to a running page. The constructor fakes an HttpContext
 * with an in-process session holding a logged-in user, because SessionManager supplies the
 * connection strings. The page test talks HTTP to a separate server and sends view state back.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using LORVETRO;
using Xunit;

public class ClientIdUCTests
{
    private const string strConString = "Host=localhost;Username=postgres;Password=postgres;Database=lorvetro";
    private readonly UserControls_ClientIdUC ucClientId = new UserControls_ClientIdUC();

    /// <summary>
    /// xUnit builds a new instance for each test, so each Fact gets a fresh context and session.
    /// </summary>
    public ClientIdUCTests()
    {
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        // SessionManager reads HttpContext.Current.Session, which stays null unless a session
        // container is attached.
        SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("", new SessionStateItemCollection(), null, 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        SessionManager.GetLoggedinUser = new LoggedinUser { UserInfo = new UserInfo { IPOWEBConString = strConString, WEBADMINConString = strConString } };
    }

    [Fact]
    public void MappedUserChecksFollowTheTable()
    {
        Assert.True(ucClientId.ValidateClientId("C001", "G1"));
        // An id containing an apostrophe must still match its row.
        Assert.True(ucClientId.ValidateClientId("D'SOUZA", "G2"));
        Assert.False(ucClientId.ValidateClientId("C001", "G2"));
        Assert.True(ucClientId.ValidateClientIdInactive("C001", "G1"));
        Assert.True(ucClientId.ValidateClientIdInactive("C003", "G2"));
        Assert.False(ucClientId.ValidateClientIdInactive("C002", "G1"));
        Assert.True(ucClientId.ValidateProductAllowed("C001", "G1", 2));
        Assert.False(ucClientId.ValidateProductAllowed("C001", "G1", 4));
        Assert.False(ucClientId.ValidateProductAllowed("C001", "G2", 1));
        Assert.True(ucClientId.IsOdinUser("C001", "G1"));
        Assert.False(ucClientId.IsOdinUser("C002", "G1"));
        Assert.False(ucClientId.IsOdinUser("C001", "G2"));
    }

    [Fact]
    public void ValidateUCCIsFalseWithoutRowsOrDatabase()
    {
        Assert.True(ucClientId.ValidateUCC("C001", "G1"));
        Assert.False(ucClientId.ValidateUCC("C002", "G1"));
        // Pointing at a database that does not exist makes the UCC look-up fail, and that failure
        // must also read as false.
        SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString = strConString + "_missing";
        Assert.False(ucClientId.ValidateUCC("C001", "G1"));
    }

    [Fact]
    public void PageListsGroupsChecksAndClears()
    {
        const string strUrl = "http://localhost:8080/Default.aspx";
        HttpContext.Current = null;
        using (WebClient wcPage = new WebClient())
        {
            string strPage = wcPage.DownloadString(strUrl);
            Assert.Matches("<option value=\"\">Select</option>\\s*<option value=\"G1\">G1</option>\\s*<option value=\"G2\">G2</option>", strPage);
            // Keys carry the ucClientId$ naming prefix, and the lowercase c001 comes back as C001
            // in the result text.
            NameValueCollection nvcForm = new NameValueCollection { { "ucClientId$ddlGroupId", "G1" }, { "ucClientId$txtAuto", "c001" }, { "btnCheck", "Check" } };
            foreach (string strField in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
            {
                // The view state and event validation values from the first page are sent back so
                // the post is handled as a button event.
                nvcForm.Add(strField, Regex.Match(strPage, "id=\"" + strField + "\" value=\"([^\"]*)").Groups[1].Value);
            }
            Assert.Contains("C001 in G1: mapped True, active True, product 1 True, ODIN True, UCC True", Encoding.UTF8.GetString(wcPage.UploadValues(strUrl, nvcForm)));
            nvcForm.Remove("btnCheck");
            nvcForm.Add("btnClear", "Clear");
            string strCleared = Encoding.UTF8.GetString(wcPage.UploadValues(strUrl, nvcForm));
            Assert.Contains("<input type=\"text\" name=\"ucClientId$txtAuto\"", strCleared);
            // No option marked selected means the group list is back to its default.
            Assert.DoesNotContain("selected", strCleared);
        }
    }
}
