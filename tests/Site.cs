/*
 * Drives the running site over HTTP the way a browser would, and reads and writes its SQLite
 * database directly. Each Site keeps its own cookies and remembers the last page's Html and
 * Location, and Post rebuilds that page's form from Html, so a Get or Post must come before every
 * Post. The static constructor signs in once, so the database exists before any test calls Query
 * or Exec. Tests run one at a time because they share one database and site.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evretix.Tests
{
    /// <summary>
    /// A browser session on the started site (EVRETIX_URL) and the site's database (EVRETIX_DB).
    /// </summary>
    public class Site
    {
        static readonly string Url = Environment.GetEnvironmentVariable("EVRETIX_URL") ?? "http://127.0.0.1:8080/";
        public static readonly string Db = Environment.GetEnvironmentVariable("EVRETIX_DB");
        readonly HttpClient client;
        public string Html;
        public Uri Location;

        static Site()
        {
            // A static constructor runs before any static member is first used, Query included, so
            // this sign-in happens before the first database read.
            SignIn(); // the site creates its database on first use
        }

        public Site(bool allowRedirect = true)
        {
            // Each instance has its own cookie container, so a signed-in session stays with that
            // Site. With allowRedirect false, a test can read a redirect's target from Location
            // instead of following it.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = allowRedirect });
            client.BaseAddress = new Uri(Url);
        }

        /// <summary>Signs in on the admin sign-in page.</summary>
        public static Site SignIn(string name = "admin", string password = "admin123")
        {
            Site site = new Site();
            site.Get("manage/Login.aspx");
            site.Post("LoginBtn", new Dictionary<string, string> { { "AdminName", name }, { "Password", password } });
            return site;
        }

        /// <summary>Adds an admin with the given permission codes (password "pw") and signs in as it.</summary>
        public static Site SignInNew(string permissions)
        {
            // A random ten-hex-digit suffix gives each call its own admin name, so repeated runs
            // don't collide.
            string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // @p0 and @p1 bind to name and permissions by position, as Query numbers them.
            Exec("insert into ZL_Admin (AdminName, AdminPassword, Permissions) values (@p0, '30c952fab122c3f9759f02a6d95c3758b246b4fee239957b2d4fee46e26170c4', @p1)", name, permissions);
            return SignIn(name, "pw");
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>
        /// Posts the form of the last page back as a browser would: its fields with their current values,
        /// the changes (keyed by control ID or form name), and either the button clicked or, for an
        /// AutoPostBack control, its name as the event target.
        /// </summary>
        public string Post(string button, Dictionary<string, string> changes = null, string eventTarget = null)
        {
            List<KeyValuePair<string, string>> fields = Fields(Html);
            foreach (KeyValuePair<string, string> change in changes ?? new Dictionary<string, string>())
            {
                // A change replaces every field of that name. A null value only removes it, as
                // when a checkbox is unchecked.
                string name = NameOf(change.Key);
                fields.RemoveAll(f => f.Key == name);
                if (change.Value != null)
                {
                    fields.Add(new KeyValuePair<string, string>(name, change.Value));
                }
            }
            if (button != null)
            {
                // The clicked button's name must be present in the post for the button's click to
                // be seen.
                fields.Add(new KeyValuePair<string, string>(NameOf(button), "1"));
            }
            if (eventTarget != null)
            {
                // Any hidden __EVENTTARGET already copied from the page is dropped first, so only
                // this target is sent.
                fields.RemoveAll(f => f.Key == "__EVENTTARGET");
                fields.Add(new KeyValuePair<string, string>("__EVENTTARGET", NameOf(eventTarget)));
            }
            // The action is taken from the first form tag and resolved against Location, which the
            // previous Send set.
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Location, action)) { Content = new FormUrlEncodedContent(fields) });
        }

        string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request).Result;
            // A Location header, seen only when redirects are not followed, is resolved against
            // the request URI. Otherwise this is the last URI requested, after any automatic
            // redirects.
            Location = response.Headers.Location != null ? new Uri(response.RequestMessage.RequestUri, response.Headers.Location) : response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        /// <summary>The form name of a control: the name itself, or the UniqueID ending in $id.</summary>
        string NameOf(string id)
        {
            // For example, "LoginBtn" matches name="ctl00$Main$LoginBtn" and returns that whole
            // name. With no match, the id is used as given.
            Match m = Regex.Match(Html, "name=\"((?:[^\"]*\\$)?" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }

        static List<KeyValuePair<string, string>> Fields(string html)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string type = Attr(input.Value, "type") ?? "text";
                string name = Attr(input.Value, "name");
                // Skipped like a browser would: unnamed, button-like and disabled inputs, and
                // checkboxes or radios without "checked" in the tag.
                if (name == null || type == "submit" || type == "button" || type == "image" || input.Value.Contains("disabled=")
                    || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")))
                {
                    continue;
                }
                // A checkbox with no value attribute posts "on".
                fields.Add(new KeyValuePair<string, string>(name, Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "")));
            }
            foreach (Match select in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // The selected option is used, or else the first one. A select with no options is
                // left out.
                Match option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*>");
                if (!option.Success)
                {
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]*>");
                }
                if (option.Success)
                {
                    fields.Add(new KeyValuePair<string, string>(select.Groups[1].Value, Attr(option.Value, "value")));
                }
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // The leading line break is trimmed because HTML drops the first newline after a
                // textarea's opening tag.
                fields.Add(new KeyValuePair<string, string>(area.Groups[1].Value, WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'))));
            }
            return fields;
        }

        static string Attr(string tag, string name)
        {
            // Matches only a double-quoted attribute preceded by whitespace. The value comes back
            // HTML-decoded.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>Runs SQL on the site's database with @p0, @p1, ... as parameters; returns the rows.</summary>
        public static DataTable Query(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Db))
            {
                conn.Open();
                SqliteCommand cmd = new SqliteCommand(sql, conn);
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }
                DataTable dt = new DataTable();
                // Load reads every row before the connection is disposed.
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }

        /// <summary>Runs SQL on the site's database; returns the last inserted row id.</summary>
        public static int Exec(string sql, params object[] args)
        {
            // The appended select runs on the same connection as the insert, so last_insert_rowid
            // refers to it.
            return Convert.ToInt32(Query(sql + "; select last_insert_rowid()", args).Rows[0][0]);
        }
    }
}
