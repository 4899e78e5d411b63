/*
 * Checks the pop-ups opened from the annotation list: viewing one annotation, confirming that it
 * was read, picking a code back into the opener's filter, and refusing altered or foreign links.
 * Each test posts a grid event on the list page, takes the iframe link from the reply with PopUp,
 * and then loads or posts to that link with the same signed-in Page.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

public class PopupTests
{
   static readonly DateTime Today = DateTime.Today;

   static PopupTests()
   {
      // Attachment links are expected under the adjuntos/ prefix, as the href checks below show.
      Page.Sql("INSERT OR IGNORE INTO Parametro VALUES ('funciona', 'RutaAdjun', 0, 'adjuntos/')");
   }

   [Fact]
   public void ViewingARowShowsItsWholeAnnotationAndAttachments()
   {
      Page.Annotation(301, 1, Today.AddDays(-2), "LIC", "Primera");
      Page.Annotation(301, 2, Today.AddDays(-1), "LIC", "Segunda anotación, con bastante más de treinta caracteres");
      Page.Sql("INSERT INTO FichaAdjunto VALUES (301, 2, 1, 'informe.pdf'), (301, 2, 2, 'anexo.pdf')");
      var page = Page.SignIn(301);

      // "0002" selects the second grid row in the four-digit row format.
      page.Post("funlegajo.aspx", "'VERANOTACION'", "0002");
      Assert.StartsWith("veranotacion.aspx?", page.PopUp());
      var html = HttpUtility.HtmlDecode(page.Get(page.PopUp()));

      Assert.Contains(Today.AddDays(-1).ToString("dd/MM/yy"), html);
      Assert.Contains("Licencia", html);
      Assert.Contains("1.50", html);
      Assert.Contains("Segunda anotación, con bastante más de treinta caracteres", html);
      Assert.Contains("href=\"adjuntos/informe.pdf\"", html);
      Assert.Contains("href=\"adjuntos/anexo.pdf\"", html);
      // The viewed LIC annotation doesn't show a confirm button.
      Assert.DoesNotContain("BTNCONFIRMAR", html);
   }

   [Fact]
   public void AttachmentsAreNotListedWhenTheFirstHasNoFileName()
   {
      Page.Annotation(302, 1, Today, "LIC");
      // The second file has a name, yet it stays hidden because the first attachment's name is
      // empty.
      Page.Sql("INSERT INTO FichaAdjunto VALUES (302, 1, 1, ''), (302, 1, 2, 'oculto.pdf')");
      var page = Page.SignIn(302);

      page.Post("funlegajo.aspx", "'VERANOTACION'", "0001");

      Assert.DoesNotContain("oculto.pdf", page.Get(page.PopUp()));
   }

   [Fact]
   public void ConfirmingReadingRecordsItAndLeavesPendingMode()
   {
      Page.Annotation(303, 1, Today.AddDays(-1), "SAN");
      var page = Page.SignIn(303);
      page.Post("funlegajo.aspx", "'VERANOTACION'", "0001");
      var popup = page.PopUp();
      page.Get(popup);

      page.Post(popup, "'CONFIRMAR'");
      // The reply to the confirmation contains a form submit script.
      Assert.Contains("forms[0].submit()", page.Html);

      page.Get("funlegajo.aspx");
      Assert.DoesNotContain("pendientes", page.Html);
      // The read stamp is today's date with hours and minutes.
      Assert.Matches("^" + Regex.Escape(Today.ToString("dd/MM/yy")) + " \\d\\d:\\d\\d$", page.Column("vLEIDA")[0]);
   }

   [Fact]
   public void ChoosingACodeReturnsItIntoTheOpenersFilter()
   {
      Page.Annotation(304, 1, Today, "LIC");
      Page.Annotation(304, 2, Today, "SAN");
      var page = Page.SignIn(304);
      var opener = page.Post("funlegajo.aspx", "'BUSCODANOT'");
      // The opener's reply names vFICCOD1 as the field that receives the chosen code.
      Assert.Contains("var gxRet=['vFICCOD1',]", opener);
      var popup = page.PopUp();

      page.Get(popup);
      Assert.Contains("SAN", page.Column("FICCOD"));
      Assert.DoesNotContain("INT", page.Column("FICCOD"));
      // The row id is the 1-based position of SAN in the list, padded to four digits; for example,
      // position 2 becomes "0002".
      page.Post(popup, "ENTER", (page.Column("FICCOD").IndexOf("SAN") + 1).ToString("0000"));
      var returned = Regex.Match(page.Html, "v=\\[\"([^\"]*)\"").Groups[1].Value;
      Assert.Equal("SAN", returned);

      // Restoring the opener's HTML makes Post scrape the list page's fields instead of the
      // pop-up's.
      page.Html = opener;
      page.Post("funlegajo.aspx", "", "", "vFICCOD1", returned);
      Assert.Equal(new[] { "SAN" }, page.Column("vFICCOD"));
   }

   [Fact]
   public void AlteredOrForeignLinksAreRefused()
   {
      Page.Annotation(305, 1, Today, "LIC", "Reservada");
      var page = Page.SignIn(305);
      page.Post("funlegajo.aspx", "'VERANOTACION'", "0001");
      var link = page.PopUp();
      // Flips the third-to-last character of the link between 'A' and 'B' and leaves the rest
      // unchanged.
      var altered = link.Substring(0, link.Length - 3) + (link[link.Length - 3] == 'A' ? 'B' : 'A') + link.Substring(link.Length - 2);
      page.Post("funlegajo.aspx", "'BUSCODANOT'");
      // Combines the code picker's query string with the viewer page.
      var foreign = "veranotacion.aspx" + page.PopUp().Substring(page.PopUp().IndexOf('?'));

      Assert.Contains("Reservada", page.Get(link));
      Assert.DoesNotContain("Reservada", page.Get(altered));
      Assert.Contains("Acceso denegado", page.Get(foreign));
   }
}
