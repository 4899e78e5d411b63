/*
 * Drives the funlegajo.aspx page end to end. Each test signs in as its own employee number (201 to
 * 206), seeds that employee's annotations, posts a field event with a new value or a grid paging
 * event, and then checks the error text in the HTML, the value shown in a field, or the values
 * listed in a grid column.
 */
using System;
using System.Linq;
using Xunit;

public class FilterPagingTests
{
   static readonly DateTime Today = DateTime.Today;
   /// <summary>
   /// Two-digit years match the typed form used below ("31/02/26").
   /// </summary>
   static string Date(DateTime date) => date.ToString("dd/MM/yy");

   [Fact]
   public void ChangingTheDatesListsTheNewRange()
   {
      // One annotation is 50 days old and one is 3 days old, so a window starting 60 days back
      // lists both, and moving its end to 10 days back drops the recent one.
      Page.Annotation(201, 1, Today.AddDays(-50), "LIC");
      Page.Annotation(201, 2, Today.AddDays(-3), "LIC");
      var page = Page.SignIn(201);

      page.Post("funlegajo.aspx", "VFECDESDE.ISVALID", "", "vFECDESDE", Date(Today.AddDays(-60)));
      Assert.Equal(new[] { "1", "2" }, page.Column("vFICCORREL"));

      page.Post("funlegajo.aspx", "VFECHASTA.ISVALID", "", "vFECHASTA", Date(Today.AddDays(-10)));
      Assert.Equal(new[] { "1" }, page.Column("vFICCORREL"));
   }

   [Fact]
   public void DateUntilAfterTodayIsRefusedAndPutBackToToday()
   {
      var page = Page.SignIn(202);

      // Both tomorrow and four years ahead must be refused, and after each post the field reads
      // today again.
      foreach (var until in new[] { Today.AddDays(1), Today.AddYears(4) })
      {
         page.Post("funlegajo.aspx", "VFECHASTA.ISVALID", "", "vFECHASTA", Date(until));

         Assert.Contains("La fecha hasta no puede ser posterior a hoy", page.Html);
         Assert.Equal(Date(Today), page.Value("vFECHASTA"));
      }
   }

   [Fact]
   public void UnparsableDateIsReportedByFieldAndComesBackEmpty()
   {
      Page.Annotation(203, 1, Today, "LIC");
      var page = Page.SignIn(203);

      // 31 February does not exist. The field comes back empty, and today's row is still listed.
      page.Post("funlegajo.aspx", "VFECDESDE.ISVALID", "", "vFECDESDE", "31/02/26");

      Assert.Contains("Fec Desde no es una fecha v", page.Html);
      Assert.Equal("", page.Value("vFECDESDE"));
      Assert.Equal(new[] { "1" }, page.Column("vFICCORREL"));
   }

   [Fact]
   public void CodeFilterTakesShortCodesAsPrefixFullCodesAloneAndEmptyAsAll()
   {
      // INSERT OR IGNORE leaves codes that already exist untouched instead of failing.
      Page.Sql("INSERT OR IGNORE INTO CodAnot VALUES ('AB','Ab',1,0,0), ('ABC001','Abc',1,0,0), ('ABD','Abd',1,0,0), ('XAB','Xab',1,0,0)");
      foreach (var (code, correl) in new[] { ("AB", 1), ("ABC001", 2), ("ABD", 3), ("XAB", 4) })
         Page.Annotation(204, correl, Today, code);
      var page = Page.SignIn(204);

      // Lowercase "ab" is shown as "AB" and matches codes that start with AB. XAB only contains
      // AB, so it is left out.
      page.Post("funlegajo.aspx", "VFICCOD1.ISVALID", "", "vFICCOD1", "ab");
      Assert.Equal("AB", page.Value("vFICCOD1"));
      Assert.Equal(new[] { "AB", "ABC001", "ABD" }, page.Column("vFICCOD"));

      page.Post("funlegajo.aspx", "VFICCOD1.ISVALID", "", "vFICCOD1", "ABC001");
      Assert.Equal(new[] { "ABC001" }, page.Column("vFICCOD"));

      page.Post("funlegajo.aspx", "VFICCOD1.ISVALID", "", "vFICCOD1", "");
      Assert.Equal(4, page.Column("vFICCOD").Count);
   }

   [Fact]
   public void PagingMovesByTenAndStopsAtBothEnds()
   {
      // With 25 rows and pages of ten, the pages are 1–10, 11–20 and 21–25. PREVPAGE on the first
      // page and NEXTPAGE on the last leave the page unchanged.
      for (int correl = 1; correl <= 25; correl++)
         Page.Annotation(205, correl, Today, "LIC");
      var page = Page.SignIn(205);
      string[] Rows(int from, int to) => Enumerable.Range(from, to - from + 1).Select(n => n.ToString()).ToArray();

      Assert.Equal(Rows(1, 10), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_PREVPAGE");
      Assert.Equal(Rows(1, 10), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_NEXTPAGE");
      Assert.Equal(Rows(11, 20), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_NEXTPAGE");
      Assert.Equal(Rows(21, 25), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_NEXTPAGE");
      Assert.Equal(Rows(21, 25), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_PREVPAGE");
      Assert.Equal(Rows(11, 20), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_FIRSTPAGE");
      Assert.Equal(Rows(1, 10), page.Column("vFICCORREL"));
      page.Post("funlegajo.aspx", "GRIDLEGAJO_LASTPAGE");
      Assert.Equal(Rows(21, 25), page.Column("vFICCORREL"));
   }

   [Fact]
   public void PendingModeIgnoresTheFilters()
   {
      Page.Annotation(206, 1, Today.AddYears(-1), "SAN");
      Page.Annotation(206, 2, Today, "LIC");
      var page = Page.SignIn(206);

      // Filtering on LIC still lists only the year-old SAN row (1) and not the LIC row (2), so the
      // code filter has no effect in this mode.
      page.Post("funlegajo.aspx", "VFICCOD1.ISVALID", "", "vFICCOD1", "LIC");

      Assert.Equal(new[] { "1" }, page.Column("vFICCORREL"));
   }
}
