/*
 * Runs one request for the personnel-file page. webExecute sets up state. On a POST, EVT4I2 reads
 * the hidden filter values and the fields of the row that raised the event, then dispatches it.
 * RF4I2 rebuilds the grid from row index 1, and WB4I0 writes the form, grid and hidden fields.
 * sendrow_422 adds each grid row under ids that end in a four-digit row index, the same suffix
 * EVT4I2 uses to read values back. It also advances that index, which RF4I2 turns into the row
 * count rendered as nRC_GXsfl_42.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public partial class funlegajo : GXDataArea, System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// The order matters. initialize must create the data store and defaults before anything
      /// reads them, and init_default_properties must set control names before EVT4I2 builds field
      /// names from them. RF4I2 must also fill the grid before WB4I0 renders it along with the row
      /// count.
      /// </summary>
      public override void webExecute( )
      {
         initialize( ) ;
         init_default_properties( ) ;
         InitializeDynEvents( ) ;
         STRUP4I0( ) ;
         // When nUserReturn is 1 after startup, the request ends here with no event handling and
         // no output from this method.
         if ( context.nUserReturn == 1 )
         {
            return  ;
         }
         // Only a POST carries an event to dispatch; a GET goes straight to building and rendering
         // the grid.
         if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
         {
            EVT4I2( ) ;
         }
         RF4I2( ) ;
         WB4I0( ) ;
      }

      /// <summary>
      /// These names serve both as control ids in the rendered page and as prefixes of per-row ids,
      /// so they must match the names EVT4I2 passes to cgiGet.
      /// </summary>
      protected void init_default_properties( )
      {
         edtavFecdesde_Internalname = "vFECDESDE";
         edtavFechasta_Internalname = "vFECHASTA";
         edtavFiccod1_Internalname = "vFICCOD1";
         edtavBtnver_Internalname = "vBTNVER";
         edtavFicfec_Internalname = "vFICFEC";
         edtavFiccod_Internalname = "vFICCOD";
         edtavFicdesc_Internalname = "vFICDESC";
         edtavFicanot30_Internalname = "vFICANOT30";
         edtavFicnumero_Internalname = "vFICNUMERO";
         edtavLeida_Internalname = "vLEIDA";
         edtavAdjunto_Internalname = "vADJUNTO";
         edtavFiccorrel_Internalname = "vFICCORREL";
         // Page size of the grid; sendrow_422 uses it, through subGridlegajo_fnc_Recordsperpage,
         // as the divisor in its last-page check.
         subGridlegajo_Rows = 10;
         Form.Caption = "Legajo - Anotaciones";
      }

      protected void EVT4I2( )
      {
         // Reads back the hidden values WB4I0 wrote on the previous response. The date uses format
         // 2 both when written with DToC and when read with CToD, so the two calls must stay in
         // step.
         AV15FecHastaAux = context.localUtil.CToD( cgiGet( "vFECHASTAAUX"), 2);
         AV20FicCodIni = cgiGet( "vFICCODINI");
         AV19FicCodFin = cgiGet( "vFICCODFIN");
         sEvt = cgiGet( "_EventName");
         EvtRowId = cgiGet( "_EventRowId");
         // Row fields are read only when the event names a row. Setting sGXsfl_42_idx to that id
         // makes the names match the ones sendrow_422 gave the row, for example "vPARALEER_0003"
         // for row 3.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( EvtRowId)) )
         {
            sGXsfl_42_idx = EvtRowId;
            // The text is parsed with "," and "." as separators and then cast to int, which drops
            // any fraction and throws OverflowException for values outside the int range.
            AV22FicCorrel = (int)(context.localUtil.CToN( cgiGet( edtavFiccorrel_Internalname+"_"+sGXsfl_42_idx), ",", "."));
            AV38paraLeer = cgiGet( "vPARALEER_"+sGXsfl_42_idx);
            AV31hayAdjunto = cgiGet( "vHAYADJUNTO_"+sGXsfl_42_idx);
         }
         // Events are dispatched only while wbErr is false.
         if ( ! wbErr )
         {
            DispatchEvent( sEvt) ;
         }
      }

      /// <summary>
      /// Resets the row index to 1, shown as "0001", before the grid handlers run, so each refresh
      /// numbers rows from the start. bGXsfl_42_Refreshing is set true before those handlers and
      /// false after them.
      /// </summary>
      protected void RF4I2( )
      {
         nGXsfl_42_idx = 1;
         sGXsfl_42_idx = StringUtil.PadL( StringUtil.LTrimStr( nGXsfl_42_idx, 4, 0), 4, "0");
         bGXsfl_42_Refreshing = true;
         E164I2 ();
         GRIDLEGAJO_nCurrentRecord = 0;
         E174I2 ();
         // The index moves up once per sendrow_422 call, so one less than it is the number of rows
         // added. After three rows it stands at 4, and nRC_GXsfl_42 becomes 3.
         nRC_GXsfl_42 = nGXsfl_42_idx-1;
         bGXsfl_42_Refreshing = false;
      }

      /// <summary>
      /// Only the page size, the code filter, the global object and the three date values are
      /// stored in fields before the rebuild.
      /// </summary>
      protected void gxgrGridlegajo_refresh( int subGridlegajo_Rows ,
                                             string AV18FicCod1 ,
                                             SdtsdtGlobal AV7SdtGlobal ,
                                             int A81FunId ,
                                             short A1110FicAutoges ,
                                             short A1114FicReConf ,
                                             DateTime A1111FicFecLeid ,
                                             DateTime A477FicFec ,
                                             string A228FicCod ,
                                             string A229FicDesc ,
                                             decimal A480FicNumero ,
                                             string A478FicAnot ,
                                             int A476FicCorrel ,
                                             string A483FicDocAdju ,
                                             DateTime AV12FecDesde ,
                                             DateTime AV14FecHasta ,
                                             string AV20FicCodIni ,
                                             string AV19FicCodFin ,
                                             short A1113FicPerCons ,
                                             string A1112FicHorLeid ,
                                             DateTime AV15FecHastaAux ,
                                             string AV38paraLeer ,
                                             string AV31hayAdjunto )
      {
         this.subGridlegajo_Rows = subGridlegajo_Rows;
         this.AV18FicCod1 = AV18FicCod1;
         this.AV7SdtGlobal = AV7SdtGlobal;
         this.AV12FecDesde = AV12FecDesde;
         this.AV14FecHasta = AV14FecHasta;
         this.AV15FecHastaAux = AV15FecHastaAux;
         // Clearing first keeps the rebuilt rows from being added after the old ones.
         GridlegajoContainer.Clear( ) ;
         RF4I2( ) ;
      }

      protected int subGridlegajo_fnc_Recordsperpage( )
      {
         return subGridlegajo_Rows ;
      }

      protected void sendrow_422( )
      {
         // On the last page, when the current record number is a multiple of the page size, the
         // container is emptied before this row is added. With 10 rows per page, record 20 clears
         // it and record 25 does not. When this check runs, the page size must not be zero, or the
         // remainder throws DivideByZeroException.
         if ( ( subGridlegajo_Islastpage == 1 ) && ( GRIDLEGAJO_nCurrentRecord % subGridlegajo_fnc_Recordsperpage( ) == 0 ) )
         {
            GridlegajoContainer.Clear( ) ;
         }
         // Each id is the control name, an underscore and the padded index, such as
         // "vFICFEC_0001". The nine visible columns are added in the same order as the header
         // cells WB4I0 writes.
         GridlegajoRow = GXWebRow.GetNew(context, sGXsfl_42_idx);
         GridlegajoRow.AddColumnProperties("bitmap", edtavBtnver_Internalname+"_"+sGXsfl_42_idx, AV47Btnver_GXI, "Ver anotación", 1, "'VERANOTACION'");
         GridlegajoRow.AddColumnProperties("edit", edtavFicfec_Internalname+"_"+sGXsfl_42_idx, context.localUtil.Format(AV25FicFec, "99/99/99"), "", edtavFicfec_Enabled, "");
         GridlegajoRow.AddColumnProperties("edit", edtavFiccod_Internalname+"_"+sGXsfl_42_idx, AV17FicCod, "", edtavFiccod_Enabled, "");
         GridlegajoRow.AddColumnProperties("edit", edtavFicdesc_Internalname+"_"+sGXsfl_42_idx, AV5FicDesc, "", edtavFicdesc_Enabled, "");
         GridlegajoRow.AddColumnProperties("edit", edtavFicanot30_Internalname+"_"+sGXsfl_42_idx, AV16FicAnot30, edtavFicanot30_Tooltiptext, edtavFicanot30_Enabled, "");
         GridlegajoRow.AddColumnProperties("edit", edtavFicnumero_Internalname+"_"+sGXsfl_42_idx, StringUtil.LTrimStr( AV26FicNumero, 8, 2), "", edtavFicnumero_Enabled, "");
         GridlegajoRow.AddColumnProperties("edit", edtavLeida_Internalname+"_"+sGXsfl_42_idx, AV34Leida, "", edtavLeida_Enabled, "");
         GridlegajoRow.AddColumnProperties("bitmap", edtavAdjunto_Internalname+"_"+sGXsfl_42_idx, AV49Adjunto_GXI, edtavAdjunto_Tooltiptext, 1, "");
         GridlegajoRow.AddColumnProperties("edit", edtavFiccorrel_Internalname+"_"+sGXsfl_42_idx, StringUtil.LTrimStr( AV22FicCorrel, 6, 0), "", edtavFiccorrel_Enabled, "");
         // Hidden copies of FicCorrel, paraLeer and hayAdjunto travel with the row, so EVT4I2 can
         // read them back when an event names this row.
         GridlegajoRow.AddColumnProperties("hidden", edtavFiccorrel_Internalname+"_"+sGXsfl_42_idx, StringUtil.LTrimStr( AV22FicCorrel, 6, 0), "", 0, "");
         GridlegajoRow.AddColumnProperties("hidden", "vPARALEER_"+sGXsfl_42_idx, StringUtil.RTrim( AV38paraLeer), "", 0, "");
         GridlegajoRow.AddColumnProperties("hidden", "vHAYADJUNTO_"+sGXsfl_42_idx, StringUtil.RTrim( AV31hayAdjunto), "", 0, "");
         GridlegajoContainer.AddRow(GridlegajoRow);
         nGXsfl_42_idx = nGXsfl_42_idx+1;
         // The index is left-padded with zeros to four characters, so 9 becomes "0009" and 10
         // becomes "0010".
         sGXsfl_42_idx = StringUtil.PadL( StringUtil.LTrimStr( nGXsfl_42_idx, 4, 0), 4, "0");
      }

      /// <summary>
      /// Writes the page in a fixed order: filter fields, the grid inside its table, the pager
      /// buttons, then the hidden fields and their hashes before the form is closed.
      /// </summary>
      protected void WB4I0( )
      {
         RenderHtmlOpenForm( Form) ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK1", "Fec Desde") ;
         // Dates use the "99/99/99" picture, the same one the grid's date column uses.
         GxWebStd.gx_single_line_edit( context, edtavFecdesde_Internalname, context.localUtil.Format(AV12FecDesde, "99/99/99"), 1, "VFECDESDE.ISVALID") ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK2", "Fec Hasta") ;
         GxWebStd.gx_single_line_edit( context, edtavFechasta_Internalname, context.localUtil.Format(AV14FecHasta, "99/99/99"), 1, "VFECHASTA.ISVALID") ;
         GxWebStd.gx_label_ctrl( context, "TEXTBLOCK3", "Código") ;
         GxWebStd.gx_single_line_edit( context, edtavFiccod1_Internalname, AV18FicCod1, 1, "VFICCOD1.ISVALID") ;
         sImgUrl = context.GetImagePath( "7d0a8fa5-5b11-465e-ba4e-ba7b0ff6b2c1", "", context.GetTheme( ));
         GxWebStd.gx_bitmap( context, "IMAGE1", sImgUrl, "Buscar código", "'BUSCODANOT'", "") ;
         // The nine header cells line up by position with the nine visible columns added in
         // sendrow_422, two of which are images with empty headers.
         context.WriteHtmlText( "<table id=\"GridlegajoContainerTbl\"><tr><th></th><th>Fecha</th><th>Código</th><th>Descripción</th><th>Anotación</th><th>Número</th><th>Leída</th><th></th><th>Correl.</th></tr>") ;
         GridlegajoContainer.Render( ) ;
         context.WriteHtmlText( "</table>") ;
         GxWebStd.gx_button_ctrl( context, "GRIDLEGAJO_FIRSTPAGE", "|<", "GRIDLEGAJO_FIRSTPAGE") ;
         GxWebStd.gx_button_ctrl( context, "GRIDLEGAJO_PREVPAGE", "<", "GRIDLEGAJO_PREVPAGE") ;
         GxWebStd.gx_button_ctrl( context, "GRIDLEGAJO_NEXTPAGE", ">", "GRIDLEGAJO_NEXTPAGE") ;
         GxWebStd.gx_button_ctrl( context, "GRIDLEGAJO_LASTPAGE", ">|", "GRIDLEGAJO_LASTPAGE") ;
         // nRC_GXsfl_42 must already hold the count computed in RF4I2, which webExecute runs
         // before this method.
         GxWebStd.gx_hidden_field( context, "nRC_GXsfl_42", StringUtil.LTrim( StringUtil.NToC( nRC_GXsfl_42, 8, 0, ".", "")));
         GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nFirstRecordOnPage", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nFirstRecordOnPage, 15, 0, ".", "")));
         GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nEOF, 1, 0, ".", "")));
         // These three values come back on the next POST through EVT4I2 under the same names.
         GxWebStd.gx_hidden_field( context, "vFECHASTAAUX", context.localUtil.DToC( AV15FecHastaAux, 2, "/"));
         GxWebStd.gx_hidden_field( context, "vFICCODINI", AV20FicCodIni);
         GxWebStd.gx_hidden_field( context, "vFICCODFIN", AV19FicCodFin);
         send_integrity_footer_hashes( ) ;
         RenderHtmlCloseForm( GX_FocusControl) ;
      }

      /// <summary>
      /// Writes one signed token for each hidden value from WB4I0. The codes are formatted with
      /// "@!" and right-trimmed before signing, while the date is signed as a DateTime.
      /// </summary>
      protected void send_integrity_footer_hashes( )
      {
         GxWebStd.gx_hidden_field( context, "gxhash_vFECHASTAAUX", GetSecureSignedToken( "", AV15FecHastaAux, context));
         GxWebStd.gx_hidden_field( context, "gxhash_vFICCODINI", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV20FicCodIni, "@!")), context));
         GxWebStd.gx_hidden_field( context, "gxhash_vFICCODFIN", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV19FicCodFin, "@!")), context));
      }

      /// <summary>
      /// Both this method and dynload_actions below have empty bodies, so calling them changes
      /// nothing.
      /// </summary>
      protected void fix_multi_value_controls( )
      {
      }

      protected void dynload_actions( )
      {
      }

      private bool returnInSub ;
      private bool wbErr ;
      private bool gx_refresh_fired ;
      /// <summary>
      /// Set only around the handler calls in RF4I2.
      /// </summary>
      private bool bGXsfl_42_Refreshing=false ;
      private bool AV33hayAnotSinLeer ;
      private bool AV40va ;
      private bool AV43IsValid ;
      private bool n1111FicFecLeid ;
      private bool n1114FicReConf ;
      private bool n1110FicAutoges ;
      private bool n477FicFec ;
      private bool n228FicCod ;
      private bool n229FicDesc ;
      private bool n480FicNumero ;
      private bool n478FicAnot ;
      private bool n483FicDocAdju ;
      private bool n1113FicPerCons ;
      private bool n1112FicHorLeid ;
      private short wbStart ;
      private short GRIDLEGAJO_nEOF ;
      private short subGridlegajo_Islastpage ;
      private short gxcookieaux ;
      private short GXt_int4 ;
      private short AV36mesAux ;
      private short A1114FicReConf ;
      private short A1110FicAutoges ;
      private short A1113FicPerCons ;
      /// <summary>
      /// Number of grid rows from the last refresh, written to the page as a hidden field.
      /// </summary>
      private int nRC_GXsfl_42 ;
      /// <summary>
      /// nGXsfl_42_idx and sGXsfl_42_idx hold the same row index, once as a number and once as a
      /// four-digit string. Both start at the first row and are always updated together.
      /// </summary>
      private int nGXsfl_42_idx=1 ;
      private int subGridlegajo_Rows ;
      private int edtavFicfec_Enabled ;
      private int edtavFiccod_Enabled ;
      private int edtavFicdesc_Enabled ;
      private int edtavFicanot30_Enabled ;
      private int edtavFicnumero_Enabled ;
      private int edtavLeida_Enabled ;
      private int edtavFiccorrel_Enabled ;
      private int AV22FicCorrel ;
      private int A476FicCorrel ;
      private int A81FunId ;
      private long GRIDLEGAJO_nCurrentRecord ;
      private long GRIDLEGAJO_nFirstRecordOnPage ;
      private decimal AV26FicNumero ;
      private decimal A480FicNumero ;
      private string gxfirstwebparm ;
      private string gxfirstwebparm_bkp ;
      private string sGXsfl_42_idx="0001" ;
      private string AV18FicCod1 ;
      private string AV20FicCodIni ;
      private string AV19FicCodFin ;
      private string AV38paraLeer ;
      private string AV31hayAdjunto ;
      private string AV46Pgmname ;
      private string AV10carpetaAdjuntos ;
      private string AV41BtnVer ;
      private string AV47Btnver_GXI ;
      private string AV17FicCod ;
      private string AV5FicDesc ;
      private string AV16FicAnot30 ;
      private string AV9Adjunto ;
      private string AV49Adjunto_GXI ;
      private string AV34Leida ;
      private string A228FicCod ;
      private string A229FicDesc ;
      private string A478FicAnot ;
      private string A483FicDocAdju ;
      private string A1112FicHorLeid ;
      private string GXt_char2 ;
      private string GXt_char3 ;
      private string GXKey ;
      private string GXEncryptionTmp ;
      private string GX_FocusControl ;
      private string sDynURL ;
      private string FormProcess ;
      private string bodyStyle ;
      private string sPrefix ;
      private string ClassString ;
      private string StyleString ;
      private string sStyleString ;
      private string ROClassString ;
      private string sEvt ;
      private string EvtGridId ;
      private string EvtRowId ;
      private string sEvtType ;
      private string scmdbuf ;
      private string TempTags ;
      private string sImgUrl ;
      private string lblTextblock1_Jsonclick ;
      private string lblTextblock2_Jsonclick ;
      private string lblTextblock3_Jsonclick ;
      private string imgImage1_Jsonclick ;
      private string subGridlegajo_Linesclass ;
      private string edtavFecdesde_Internalname ;
      private string edtavFechasta_Internalname ;
      private string edtavFiccod1_Internalname ;
      private string edtavBtnver_Internalname ;
      private string edtavFicfec_Internalname ;
      private string edtavFiccod_Internalname ;
      private string edtavFicdesc_Internalname ;
      private string edtavFicanot30_Internalname ;
      private string edtavFicanot30_Tooltiptext ;
      private string edtavFicnumero_Internalname ;
      private string edtavLeida_Internalname ;
      private string edtavAdjunto_Internalname ;
      private string edtavAdjunto_Tooltiptext ;
      private string edtavFiccorrel_Internalname ;
      private DateTime AV12FecDesde ;
      private DateTime AV14FecHasta ;
      private DateTime AV15FecHastaAux ;
      private DateTime AV13fecDesdeAux ;
      private DateTime AV25FicFec ;
      private DateTime AV39serverDate ;
      private DateTime AV11fecAux ;
      private DateTime A477FicFec ;
      private DateTime A1111FicFecLeid ;
      private SdtsdtGlobal AV7SdtGlobal ;
      private GxHttpRequest AV6httpRequest ;
      private GXWebForm Form ;
      private GXWebGrid GridlegajoContainer ;
      private GXWebRow GridlegajoRow ;
      private GXWebColumn GridlegajoColumn ;
      private msglist BackMsgLst ;
      private msglist LclMsgLst ;
      private DataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers filled by the data store with the current row of H004I2, H004I3,
      /// H004I4 and H004I5. Each n-prefixed bool array holds the null flag for the column it
      /// follows.
      /// </summary>
      private int[] H004I2_A476FicCorrel ;
      private int[] H004I2_A81FunId ;
      private DateTime[] H004I2_A1111FicFecLeid ;
      private bool[] H004I2_n1111FicFecLeid ;
      private short[] H004I2_A1114FicReConf ;
      private bool[] H004I2_n1114FicReConf ;
      private short[] H004I2_A1110FicAutoges ;
      private bool[] H004I2_n1110FicAutoges ;
      private DateTime[] H004I2_A477FicFec ;
      private bool[] H004I2_n477FicFec ;
      private string[] H004I2_A228FicCod ;
      private bool[] H004I2_n228FicCod ;
      private string[] H004I2_A229FicDesc ;
      private bool[] H004I2_n229FicDesc ;
      private decimal[] H004I2_A480FicNumero ;
      private bool[] H004I2_n480FicNumero ;
      private string[] H004I2_A478FicAnot ;
      private bool[] H004I2_n478FicAnot ;
      private int[] H004I3_A482FicCorrAdj ;
      private int[] H004I3_A81FunId ;
      private int[] H004I3_A476FicCorrel ;
      private string[] H004I3_A483FicDocAdju ;
      private bool[] H004I3_n483FicDocAdju ;
      private int[] H004I4_A81FunId ;
      private short[] H004I4_A1110FicAutoges ;
      private bool[] H004I4_n1110FicAutoges ;
      private int[] H004I4_A476FicCorrel ;
      private string[] H004I4_A228FicCod ;
      private bool[] H004I4_n228FicCod ;
      private DateTime[] H004I4_A477FicFec ;
      private bool[] H004I4_n477FicFec ;
      private short[] H004I4_A1113FicPerCons ;
      private bool[] H004I4_n1113FicPerCons ;
      private string[] H004I4_A229FicDesc ;
      private bool[] H004I4_n229FicDesc ;
      private decimal[] H004I4_A480FicNumero ;
      private bool[] H004I4_n480FicNumero ;
      private string[] H004I4_A478FicAnot ;
      private bool[] H004I4_n478FicAnot ;
      private short[] H004I4_A1114FicReConf ;
      private bool[] H004I4_n1114FicReConf ;
      private string[] H004I4_A1112FicHorLeid ;
      private bool[] H004I4_n1112FicHorLeid ;
      private DateTime[] H004I4_A1111FicFecLeid ;
      private bool[] H004I4_n1111FicFecLeid ;
      private int[] H004I5_A482FicCorrAdj ;
      private int[] H004I5_A81FunId ;
      private int[] H004I5_A476FicCorrel ;
      private string[] H004I5_A483FicDocAdju ;
      private bool[] H004I5_n483FicDocAdju ;
   }

}
