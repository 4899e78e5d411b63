/*
 * Gives the tests one helper for seeding the SQLite database and for driving the web app through a
 * single HttpClient. The client's cookie container keeps the session from SignIn for later
 * requests. Get and Post store the reply in Html, and PopUp, Column and Value all scrape that last
 * reply with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;

public class Page
{
   static readonly string Url = Environment.GetEnvironmentVariable("LEGAJO_URL");
   /// <summary>
   /// Cookies kept here carry the signed-in session from SignIn into every later request made
   /// through this Page.
   /// </summary>
   readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
   public string Html;

   static Page()
   {
      // INSERT OR IGNORE lets the seed run again on a database that already holds these codes
      // without failing.
      Sql("INSERT OR IGNORE INTO CodAnot VALUES ('LIC','Licencia',1,0,0), ('SAN','Sanción',1,1,0), ('INT','Interna',0,1,0), ('MES','Del mes',1,0,1)");
   }

   public static void Sql(string sql, params object[] values)
   {
      using (var connection = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("LEGAJO_DB")))
      {
         connection.Open();
         var command = new SqliteCommand(sql, connection);
         foreach (var value in values)
            command.Parameters.Add(new SqliteParameter { Value = value });
         command.ExecuteNonQuery();
      }
   }

   public static string Day(DateTime date) => date.ToString("yyyy-MM-dd");

   public static void Annotation(int funId, int correl, DateTime date, string code, string text = "texto", string readOn = null)
   {
      // The read time is stored only when readOn is given, so an unread row has both read columns
      // null.
      Sql("INSERT INTO Ficha VALUES (?, ?, ?, ?, 1.5, ?, ?, ?)", funId, correl, Day(date), code, text, readOn, readOn == null ? null : "09:41:30");
   }

   public static Page SignIn(int funId)
   {
      var page = new Page();
      page.Get("signin.aspx?FunId=" + funId);
      return page;
   }

   public string Get(string path)
   {
      return Html = client.GetAsync(path).Result.Content.ReadAsStringAsync().Result;
   }

   public string Post(string path, string evt, string row = "", params string[] fields)
   {
      // Only inputs whose attributes come in the order type, name, optional id and value are
      // picked up. ToDictionary throws if two inputs share a name.
      var form = Regex.Matches(Html, "<input type=\"(?:text|hidden)\" name=\"([^\"]+)\"(?: id=\"[^\"]*\")? value=\"([^\"]*)\"")
         .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
      form["_EventName"] = evt;
      form["_EventRowId"] = row;
      for (int i = 0; i < fields.Length; i += 2)
         form[fields[i]] = fields[i + 1];
      return Html = client.PostAsync(path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
   }

   /// <summary>
   /// Returns the decoded src of the first iframe, or an empty string when there is none.
   /// </summary>
   public string PopUp() => HttpUtility.HtmlDecode(Regex.Match(Html, "<iframe src=\"([^\"]*)\"").Groups[1].Value);

   public List<string> Column(string name, bool tooltip = false)
   {
      // Matches grid cells whose id is the name plus a four-digit row suffix, such as
      // vFICCOD_0002, and that have a title or alt attribute. Group 1 holds that attribute and
      // group 2 holds the text up to the next tag.
      return Regex.Matches(Html, "id=\"" + name + "_\\d{4}\"[^>]*?(?:title|alt)=\"([^\"]*)\"[^>]*>([^<]*)")
         .Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[tooltip ? 1 : 2].Value)).ToList();
   }

   public string Value(string name)
   {
      return HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
   }
}
