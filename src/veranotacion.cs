/*
 * Shows one annotation row of Ficha, chosen by FunId and FicCorrel from the encrypted parameters,
 * together with its attachments and, when asked, a button to confirm it was read. webExecute
 * decrypts four parameters and dispatches any posted event, then runs E114L2 to load the row and
 * the attachment folder and WB4L0 to render the form. The 'CONFIRMAR' event, handled by E124L2,
 * stores the read date and time on the row, commits and ends the request with no return values.
 * The flags paraLeer and hayAdjunto, compared with "S", switch the confirm button and the
 * attachment list on.
 */
using System;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class veranotacion : GXDataArea, System.Web.SessionState.IRequiresSessionState
   {
      public override void webExecute( )
      {
         initialize( ) ;
         // The parameter key is taken from the GX_SESSION_ID cookie, decrypted with the server
         // key.
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
         GXParms = GetEncryptedParms( "veranotacion.aspx", GXKey);
         // Null means the parameters could not be obtained, and nothing is rendered.
         if ( GXParms == null )
         {
            return  ;
         }
         // Parameter order is fixed: FunId, FicCorrel, the read flag and the attachment flag; the
         // int casts drop any fraction of the first two.
         AV8FunId = (int)(NumberUtil.Val( GXParms[0], "."));
         AV9FicCorrel = (int)(NumberUtil.Val( GXParms[1], "."));
         AV10paraLeer = GXParms[2];
         AV11hayAdjunto = GXParms[3];
         InitializeDynEvents( ) ;
         // On a POST the only registered event is 'CONFIRMAR'; when its handler commits,
         // nUserReturn is 1 and the page stops here, otherwise the page is loaded and rendered
         // again.
         if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
         {
            DispatchEvent( cgiGet( "_EventName")) ;
            if ( context.nUserReturn == 1 )
            {
               return  ;
            }
         }
         // Loading must come before WB4L0, which renders the loaded fields and builds the
         // attachment links from the folder read here.
         E114L2 ();
         WB4L0( ) ;
      }

      public override void InitializeDynEvents( )
      {
         // The event takes no input and gives no output; its name must match the one on the
         // confirm button in WB4L0.
         setEventMetadata("'CONFIRMAR'","{handler:'E124L2',iparms:[]");
         setEventMetadata("'CONFIRMAR'",",oparms:[]}");
      }

      protected void E114L2( )
      {
         /* Load Routine */
         /* Using cursor H004L2 */
         pr_default.execute(0, new Object[] {AV8FunId, AV9FicCorrel});
         // Only the first matching row is used; when none matches, the fields keep the values set
         // in initialize (empty strings, DateTime.MinValue and 0 for the number).
         while ( (pr_default.getStatus(0) != 101) )
         {
            A477FicFec = H004L2_A477FicFec[0];
            A228FicCod = H004L2_A228FicCod[0];
            A229FicDesc = H004L2_A229FicDesc[0];
            A480FicNumero = H004L2_A480FicNumero[0];
            A478FicAnot = H004L2_A478FicAnot[0];
            /* Exiting from a For First loop. */
            break;
         }
         pr_default.close(0);
         // The attachment folder is looked up only when attachments will be listed; pparlc returns
         // "" when the parameter row is missing, which leaves each link as the bare file name.
         if ( StringUtil.StrCmp(AV11hayAdjunto, "S") == 0 )
         {
            GXt_char1 = "funciona";
            GXt_char2 = "RutaAdjun";
            GXt_int3 = 0;
            // Temporaries are passed because pparlc takes all four arguments by ref; the folder is
            // the value of system "funciona", name "RutaAdjun", number 0.
            new pparlc(context ).execute(  ref GXt_char1,  ref GXt_char2,  ref GXt_int3, ref  AV12carpetaAdjuntos) ;
         }
      }

      /// <summary>
      /// Does nothing unless the page was opened with the read flag "S", so a POST without it just
      /// renders the page again.
      /// </summary>
      protected void E124L2( )
      {
         /* 'Confirmar' Routine */
         if ( StringUtil.StrCmp(AV10paraLeer, "S") == 0 )
         {
            /* Using cursor H004L4 */
            pr_default.execute(2, new Object[] {DateTimeUtil.ServerDate( context, pr_default), context.localUtil.Time( ), AV8FunId, AV9FicCorrel});
            // The update on cursor 2 has stored the server date and the current time as the read
            // date and time of this row; the commit makes it permanent before the page returns.
            context.CommitDataStores("veranotacion",pr_default);
            context.setWebReturnParms(new Object[] {});
            context.setWebReturnParmsMetadata(new Object[] {});
            // With nUserReturn at 1, webExecute returns right after DispatchEvent and the form is
            // not rendered.
            context.nUserReturn = 1;
         }
      }

      protected void WB4L0( )
      {
         RenderHtmlOpenForm( Form) ;
         context.WriteHtmlText( "<p>") ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK1", "Fecha") ;
         // The date is shown with the picture 99/99/99.
         GxWebStd.gx_single_line_edit( context, "FICFEC", context.localUtil.Format(A477FicFec, "99/99/99"), 0, "") ;
         context.WriteHtmlText( "</p><p>") ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK2", "Código") ;
         GxWebStd.gx_single_line_edit( context, "FICCOD", A228FicCod, 0, "") ;
         GxWebStd.gx_single_line_edit( context, "FICDESC", A229FicDesc, 0, "") ;
         context.WriteHtmlText( "</p><p>") ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK3", "Número") ;
         // FicNumero is shown with two decimals, for example 12.5 becomes "12.50".
         GxWebStd.gx_single_line_edit( context, "FICNUMERO", StringUtil.LTrimStr( A480FicNumero, 8, 2), 0, "") ;
         context.WriteHtmlText( "</p><p>") ;
         GxWebStd.gx_single_line_edit( context, "FICANOT", A478FicAnot, 0, "") ;
         context.WriteHtmlText( "</p>") ;
         // The attachment list is read here, at render time, using the folder that E114L2 loaded.
         if ( StringUtil.StrCmp(AV11hayAdjunto, "S") == 0 )
         {
            GxWebStd.gx_label_ctrl( context, "TEXTBLOCK4", "Adjuntos:") ;
            /* Using cursor H004L3 */
            pr_default.execute(1, new Object[] {AV8FunId, AV9FicCorrel});
            // Each attachment becomes a link whose id ends in its FicCorrAdj, such as
            // FICDOCADJU_3, whose text is the file name and whose target is folder plus file name
            // with trailing spaces trimmed from both; no separator is inserted, so the folder
            // value must end with one.
            while ( (pr_default.getStatus(1) != 101) )
            {
               A482FicCorrAdj = H004L3_A482FicCorrAdj[0];
               A483FicDocAdju = H004L3_A483FicDocAdju[0];
               GxWebStd.gx_link( context, "FICDOCADJU_"+StringUtil.LTrimStr( A482FicCorrAdj, 4, 0), StringUtil.RTrim( A483FicDocAdju), StringUtil.RTrim( AV12carpetaAdjuntos)+StringUtil.RTrim( A483FicDocAdju)) ;
               pr_default.readNext(1);
            }
            pr_default.close(1);
         }
         // The confirm button appears only when the page was opened for reading.
         if ( StringUtil.StrCmp(AV10paraLeer, "S") == 0 )
         {
            GxWebStd.gx_button_ctrl( context, "BTNCONFIRMAR", "Confirmar lectura", "'CONFIRMAR'") ;
         }
         RenderHtmlCloseForm( "") ;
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
         pr_default.close(1);
      }

      public override void initialize( )
      {
         GXKey = "";
         AV10paraLeer = "";
         AV11hayAdjunto = "";
         AV12carpetaAdjuntos = "";
         GXt_char1 = "";
         GXt_char2 = "";
         A477FicFec = DateTime.MinValue;
         A228FicCod = "";
         A229FicDesc = "";
         A478FicAnot = "";
         A483FicDocAdju = "";
         Form = new GXWebForm();
         Form.Caption = "Anotación";
         H004L2_A477FicFec = new DateTime[] {DateTime.MinValue} ;
         H004L2_n477FicFec = new bool[] {false} ;
         H004L2_A228FicCod = new string[] {""} ;
         H004L2_n228FicCod = new bool[] {false} ;
         H004L2_A229FicDesc = new string[] {""} ;
         H004L2_n229FicDesc = new bool[] {false} ;
         H004L2_A480FicNumero = new decimal[1] ;
         H004L2_n480FicNumero = new bool[] {false} ;
         H004L2_A478FicAnot = new string[] {""} ;
         H004L2_n478FicAnot = new bool[] {false} ;
         H004L3_A482FicCorrAdj = new int[1] ;
         H004L3_A483FicDocAdju = new string[] {""} ;
         H004L3_n483FicDocAdju = new bool[] {false} ;
         // Buffer groups follow cursor indexes: 0 is H004L2, each column followed by its null
         // flag; 1 is H004L3; 2 is the update H004L4, which returns no columns.
         pr_default = new DataStoreProvider(context, new veranotacion__default(),
            new Object[][] {
                new Object[] {
               H004L2_A477FicFec, H004L2_n477FicFec, H004L2_A228FicCod, H004L2_n228FicCod, H004L2_A229FicDesc, H004L2_n229FicDesc, H004L2_A480FicNumero, H004L2_n480FicNumero, H004L2_A478FicAnot, H004L2_n478FicAnot
               }
               , new Object[] {
               H004L3_A482FicCorrAdj, H004L3_A483FicDocAdju, H004L3_n483FicDocAdju
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short GXt_int3 ;
      private int AV8FunId ;
      private int AV9FicCorrel ;
      private int A482FicCorrAdj ;
      private decimal A480FicNumero ;
      private string GXKey ;
      private string[] GXParms ;
      private string AV10paraLeer ;
      private string AV11hayAdjunto ;
      private string AV12carpetaAdjuntos ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private string A228FicCod ;
      private string A229FicDesc ;
      private string A478FicAnot ;
      private string A483FicDocAdju ;
      private DateTime A477FicFec ;
      private GXWebForm Form ;
      private DataStoreProvider pr_default ;
      private DateTime[] H004L2_A477FicFec ;
      private bool[] H004L2_n477FicFec ;
      private string[] H004L2_A228FicCod ;
      private bool[] H004L2_n228FicCod ;
      private string[] H004L2_A229FicDesc ;
      private bool[] H004L2_n229FicDesc ;
      private decimal[] H004L2_A480FicNumero ;
      private bool[] H004L2_n480FicNumero ;
      private string[] H004L2_A478FicAnot ;
      private bool[] H004L2_n478FicAnot ;
      private int[] H004L3_A482FicCorrAdj ;
      private string[] H004L3_A483FicDocAdju ;
      private bool[] H004L3_n483FicDocAdju ;
   }

   public class veranotacion__default : DataStoreHelperBase
   {
      public override Cursor[] getCursors( )
      {
         // Index 0 reads the annotation with its code description through a LEFT JOIN, so a code
         // missing from CodAnot still shows the row, with a null description; index 1 lists
         // attachments whose file name is not empty, in FicCorrAdj order; index 2 records the
         // reading.
         return new Cursor[] {
             new ForEachCursor("H004L2", "SELECT T1.FicFec, T1.FicCod, T2.FicDesc, T1.FicNumero, T1.FicAnot FROM Ficha T1 LEFT JOIN CodAnot T2 ON T2.FicCod = T1.FicCod WHERE (T1.FunId = ?) and (T1.FicCorrel = ?)")
            ,new ForEachCursor("H004L3", "SELECT FicCorrAdj, FicDocAdju FROM FichaAdjunto WHERE (FunId = ?) and (FicCorrel = ?) and (FicDocAdju <> '') ORDER BY FunId, FicCorrel, FicCorrAdj")
            ,new UpdateCursor("H004L4", "UPDATE Ficha SET FicFecLeid = ?, FicHorLeid = ? WHERE (FunId = ?) and (FicCorrel = ?)")
         };
      }

   }

}
