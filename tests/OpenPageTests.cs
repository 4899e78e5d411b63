/*
 * Drives the annotation list page end to end over HTTP and checks what a signed-in employee sees.
 * Each test seeds rows through the shared Page helper under its own employee id, so tests don't
 * see each other's data, then signs in and reads grid columns, filter fields or raw HTML. The last
 * two tests call the session-reading procedures directly on a fresh context instead of going
 * through the web server.
 */
using System;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class OpenPageTests
{
   static readonly DateTime Today = DateTime.Today;

   [Fact]
   public void SignedInEmployeeSeesOwnAnnotationsOfTheLastMonth()
   {
      Page.Annotation(101, 1, Today.AddDays(-3), "LIC", "Licencia anual");
      Page.Annotation(101, 2, Today.AddDays(-2), "SAN", "Leída por el funcionario", Page.Day(Today.AddDays(-1)));
      Page.Annotation(101, 3, Today.AddDays(-1), "INT", "De gestión interna");
      Page.Annotation(101, 4, Today.AddMonths(-2), "LIC", "Fuera del rango");
      Page.Annotation(102, 1, Today.AddDays(-1), "LIC", "De otro funcionario");
      Page.Sql("INSERT INTO FichaAdjunto VALUES (101, 1, 1, 'nota.pdf'), (101, 2, 1, '')");

      var page = Page.SignIn(101);

      Assert.Equal(Today.AddMonths(-1).ToString("dd/MM/yy"), page.Value("vFECDESDE"));
      Assert.Equal(Today.ToString("dd/MM/yy"), page.Value("vFECHASTA"));
      // Only rows 1 and 2 appear: row 3 uses the INT code, row 4 is two months old and outside the
      // one-month default range, and the last row belongs to employee 102.
      Assert.Equal(new[] { "1", "2" }, page.Column("vFICCORREL"));
      Assert.Equal(new[] { Today.AddDays(-3).ToString("dd/MM/yy"), Today.AddDays(-2).ToString("dd/MM/yy") }, page.Column("vFICFEC"));
      Assert.Equal(new[] { "LIC", "SAN" }, page.Column("vFICCOD"));
      Assert.Equal(new[] { "Licencia", "Sanción" }, page.Column("vFICDESC"));
      // Annotation always stores the number 1.5, and the page shows it with two decimals.
      Assert.Equal(new[] { "1.50", "1.50" }, page.Column("vFICNUMERO"));
      // The read date is the day before today, and the stored time 09:41:30 is shown without
      // seconds; an unread row shows an empty cell.
      Assert.Equal(new[] { "", Today.AddDays(-1).ToString("dd/MM/yy") + " 09:41" }, page.Column("vLEIDA"));
      // Row 2's attachment has an empty file name, so it gets no tooltip.
      Assert.Equal(new[] { "Tiene documentos adjuntos", "" }, page.Column("vADJUNTO", tooltip: true));
   }

   [Fact]
   public void TextLongerThanThirtyIsCutWithTheWholeTextAsTooltip()
   {
      // Thirty characters is the limit: 30 'a's stay whole, while 31 characters are cut to 30 and
      // " ..." is added.
      Page.Annotation(103, 1, Today, "LIC", new string('a', 30));
      Page.Annotation(103, 2, Today, "LIC", new string('b', 30) + "c");

      var page = Page.SignIn(103);

      Assert.Equal(new[] { new string('a', 30), new string('b', 30) + " ..." }, page.Column("vFICANOT30"));
      // Only the cut text gets a tooltip, and that tooltip holds the full 31 characters.
      Assert.Equal(new[] { "", new string('b', 30) + "c" }, page.Column("vFICANOT30", tooltip: true));
   }

   [Fact]
   public void CodeWithConsultationPeriodHidesAnnotationsBeforeItsStart()
   {
      var firstOfMonth = new DateTime(Today.Year, Today.Month, 1);
      // The day before the first of the month is hidden for MES, even though it falls inside the
      // default one-month range.
      Page.Annotation(104, 1, firstOfMonth.AddDays(-1), "MES");
      Page.Annotation(104, 2, firstOfMonth, "MES");

      Assert.Equal(new[] { "2" }, Page.SignIn(104).Column("vFICCORREL"));
   }

   [Fact]
   public void UnreadAnnotationNeedingConfirmationListsOnlyThePendingOnes()
   {
      // The pending row is two years old, far outside the default range, yet it is the only one
      // listed, while today's LIC row is left out.
      Page.Annotation(105, 1, Today.AddYears(-2), "SAN", "Pendiente antigua");
      Page.Annotation(105, 2, Today, "LIC");

      var page = Page.SignIn(105);

      Assert.Equal(new[] { "1" }, page.Column("vFICCORREL"));
      Assert.Equal(new[] { "No leída" }, page.Column("vLEIDA"));
      Assert.Contains("Tiene anotaciones pendientes de lectura", System.Web.HttpUtility.HtmlDecode(page.Html));
   }

   [Fact]
   public void UnreadAnnotationOfACodeWithoutConfirmationOrNotSelfManagedIsNotPending()
   {
      Page.Annotation(106, 1, Today, "LIC");
      Page.Annotation(106, 2, Today, "INT");

      var page = Page.SignIn(106);

      Assert.Equal(new[] { "1" }, page.Column("vFICCORREL"));
      Assert.DoesNotContain("pendientes", page.Html);
   }

   [Fact]
   public void WithoutSigningInThePageShowsNoFormAndGoesBack()
   {
      // Seeded under id 0 so that a page served without a signed-in id would show this row if it
      // leaked.
      Page.Annotation(0, 1, Today, "LIC");

      var html = new Page().Get("funlegajo.aspx");

      Assert.DoesNotContain("<form", html);
      Assert.DoesNotContain("vFICCORREL", html);
      Assert.Contains("history.back()", html);
   }

   [Fact]
   public void SessionProceduresReturnWhatTheSessionHolds()
   {
      var context = new GxContext();
      // The procedures read XML strings from the session keys "global" and "datos_conexion".
      context.GetSession().Set("global", "<sdtGlobal><FunId>42</FunId></sdtGlobal>");
      context.GetSession().Set("datos_conexion", "<SDT_Datos_Conexion><Usuario>ana</Usuario></SDT_Datos_Conexion>");

      new get_sdtglobal(context).execute(out SdtsdtGlobal global);
      new get_sdt_datos_conexion(context).execute(out SdtSDT_Datos_Conexion conexion);

      Assert.Equal(42, global.gxTpr_Funid);
      Assert.Equal(42, new get_sdtglobal(context).executeUdp().gxTpr_Funid);
      Assert.Equal("<SDT_Datos_Conexion><Usuario>ana</Usuario></SDT_Datos_Conexion>", conexion.ToXml());
      Assert.Equal(conexion.ToXml(), new get_sdt_datos_conexion(context).executeUdp().ToXml());
   }

   [Fact]
   public void SubmittedSessionProceduresReturnAtOnceAndRunWithoutError()
   {
      var context = new GxContext();
      context.GetSession().Set("global", "<sdtGlobal><FunId>42</FunId></sdtGlobal>");
      var watch = System.Diagnostics.Stopwatch.StartNew();

      new get_sdtglobal(context).executeSubmit(out SdtsdtGlobal global);
      new get_sdt_datos_conexion(context).executeSubmit(out SdtSDT_Datos_Conexion conexion);

      // Both submitted calls must return within a second together.
      Assert.True(watch.ElapsedMilliseconds < 1000);
      System.Threading.Thread.Sleep(500);
   }
}
