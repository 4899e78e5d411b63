/*
 * Web selection page that lists the annotation codes marked FicAutoges = 1 and hands the chosen
 * code back to the calling page. webExecute decrypts the page parameters with a key taken from the
 * session cookie and, on a POST, restores the clicked row's code before dispatching the posted
 * event. ENTER runs E114M2, which sets the return value and nUserReturn, so the request ends
 * without rendering. Otherwise the page writes a table with one row per code, ordered by code.
 */
using System;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class selcodigoanotacion : GXDataArea, System.Web.SessionState.IRequiresSessionState
   {
      public override void webExecute( )
      {
         initialize( ) ;
         // The key for the encrypted parameters is itself kept encrypted in the GX_SESSION_ID
         // cookie and is decrypted with the server key.
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
         GXParms = GetEncryptedParms( "selcodigoanotacion.aspx", GXKey);
         // Null means the parameters could not be obtained; the page then writes nothing at all.
         if ( GXParms == null )
         {
            return  ;
         }
         // The incoming code is kept only until E114M2 replaces it with the selected code before
         // returning it.
         AV8pFicCod = GXParms[0];
         InitializeDynEvents( ) ;
         if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
         {
            // _EventRowId carries the row suffix of the clicked row, such as "0003", which selects
            // the field FICCOD_0003; this must happen before DispatchEvent because E114M2 reads
            // A228FicCod.
            sGXsfl_12_idx = cgiGet( "_EventRowId");
            A228FicCod = cgiGet( "FICCOD_"+sGXsfl_12_idx);
            DispatchEvent( cgiGet( "_EventName")) ;
            // E114M2 sets this to 1 after storing the return value, so no HTML is written for a
            // selection.
            if ( context.nUserReturn == 1 )
            {
               return  ;
            }
         }
         RenderHtmlOpenForm( Form) ;
         context.WriteHtmlText( "<table id=\"GridContainerTbl\"><tr><th></th><th>Código</th><th>Descripción</th></tr>") ;
         // Row numbering starts at 1 on every rendering.
         nGXsfl_12_idx = 1;
         /* Using cursor H004M2 */
         pr_default.execute(0, new Object[] {});
         while ( (pr_default.getStatus(0) != 101) )
         {
            A228FicCod = H004M2_A228FicCod[0];
            A229FicDesc = H004M2_A229FicDesc[0];
            // Builds the four-character row suffix, for example row 1 gives "0001" and row 12
            // gives "0012"; the same suffix names every control of the row.
            sGXsfl_12_idx = StringUtil.PadL( StringUtil.LTrimStr( nGXsfl_12_idx, 4, 0), 4, "0");
            GridRow = GXWebRow.GetNew(context, sGXsfl_12_idx);
            // The select image is the clickable column, bound to the ENTER event for this row.
            GridRow.AddColumnProperties("bitmap", "vSELECT_"+sGXsfl_12_idx, context.GetImagePath( "7d0a8fa5-5b11-465e-ba4e-ba7b0ff6b2c1", "", context.GetTheme( )), "Seleccionar", 1, "ENTER");
            GridRow.AddColumnProperties("edit", "FICCOD_"+sGXsfl_12_idx, A228FicCod, "", 0, "");
            GridRow.AddColumnProperties("edit", "FICDESC_"+sGXsfl_12_idx, A229FicDesc, "", 0, "");
            // This hidden FICCOD_ field is what the POST branch reads back as the chosen code.
            GridRow.AddColumnProperties("hidden", "FICCOD_"+sGXsfl_12_idx, A228FicCod, "", 0, "");
            context.WriteHtmlText( GridRow.Render( )) ;
            nGXsfl_12_idx = nGXsfl_12_idx+1;
            pr_default.readNext(0);
         }
         pr_default.close(0);
         context.WriteHtmlText( "</table>") ;
         RenderHtmlCloseForm( "") ;
      }

      public override void InitializeDynEvents( )
      {
         // The two calls build one descriptor for ENTER: the handler E114M2 takes A228FicCod as
         // input and gives AV8pFicCod as output.
         setEventMetadata("ENTER","{handler:'E114M2',iparms:[{av:'A228FicCod',fld:'FICCOD',pic:'@!'}]");
         setEventMetadata("ENTER",",oparms:[{av:'AV8pFicCod',fld:'vPFICCOD',pic:'@!'}]}");
      }

      protected void E114M2( )
      {
         /* Enter Routine */
         AV8pFicCod = A228FicCod;
         // The chosen code goes back to the caller as the page's only return parameter.
         context.setWebReturnParms(new Object[] {AV8pFicCod});
         context.setWebReturnParmsMetadata(new Object[] {"AV8pFicCod"});
         context.nUserReturn = 1;
      }

      public override void cleanup( )
      {
         flushBuffer();
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      protected void CloseOpenCursors( )
      {
         pr_default.close(0);
      }

      public override void initialize( )
      {
         GXKey = "";
         AV8pFicCod = "";
         A228FicCod = "";
         A229FicDesc = "";
         Form = new GXWebForm();
         Form.Caption = "Seleccionar código de anotación";
         H004M2_A228FicCod = new string[] {""} ;
         H004M2_A229FicDesc = new string[] {""} ;
         H004M2_n229FicDesc = new bool[] {false} ;
         pr_default = new DataStoreProvider(context, new selcodigoanotacion__default(),
            new Object[][] {
                new Object[] {
               H004M2_A228FicCod, H004M2_A229FicDesc, H004M2_n229FicDesc
               }
            }
         );
         context.Gx_err = 0;
      }

      private int nGXsfl_12_idx ;
      private string sGXsfl_12_idx ;
      private string GXKey ;
      private string[] GXParms ;
      private string AV8pFicCod ;
      private string A228FicCod ;
      private string A229FicDesc ;
      private GXWebForm Form ;
      private GXWebRow GridRow ;
      private DataStoreProvider pr_default ;
      private string[] H004M2_A228FicCod ;
      private string[] H004M2_A229FicDesc ;
      private bool[] H004M2_n229FicDesc ;
   }

   public class selcodigoanotacion__default : DataStoreHelperBase
   {
      public override Cursor[] getCursors( )
      {
         // Only codes with FicAutoges = 1 are listed, sorted by FicCod.
         return new Cursor[] {
             new ForEachCursor("H004M2", "SELECT FicCod, FicDesc FROM CodAnot WHERE (FicAutoges = 1) ORDER BY FicCod")
         };
      }

   }

}
