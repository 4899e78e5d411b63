/*
 * Drives a paged grid (GRIDLEGAJO) filtered by a date range and a code. The paging methods move
 * GRIDLEGAJO_nFirstRecordOnPage by the page size and write it to a hidden field. In full Ajax mode
 * they also call gxgrGridlegajo_refresh with the current filter and row values. STRUP4I0 runs at
 * startup: it makes the row columns read-only, runs the start routine E154I2, and on POST reads
 * back the saved paging state and the filters. The event handlers trigger Ajax refreshes, and
 * E164I2 turns the typed code into the bounds AV20FicCodIni and AV19FicCodFin.
 */
using System;
using GeneXus.Http;
using GeneXus.Utils;
using GeneXus.Encryption;
using System.Web.SessionState;

namespace GeneXus.Programs
{
public partial class funlegajo : GXDataArea, IRequiresSessionState
{
   /// <summary>
   /// Resets the offset to the first record and stores it in the hidden field that STRUP4I0 reads
   /// back on the next POST. It re-renders the grid only in full Ajax mode and always returns 0.
   /// </summary>
   protected short subgridlegajo_firstpage( )
   {
      GRIDLEGAJO_nFirstRecordOnPage = 0;
      GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nFirstRecordOnPage", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nFirstRecordOnPage, 15, 0, ".", "")));
      if ( isFullAjaxMode( ) )
      {
         gxgrGridlegajo_refresh( subGridlegajo_Rows, AV18FicCod1, AV7SdtGlobal, A81FunId, A1110FicAutoges, A1114FicReConf, A1111FicFecLeid, A477FicFec, A228FicCod, A229FicDesc, A480FicNumero, A478FicAnot, A476FicCorrel, A483FicDocAdju, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin, A1113FicPerCons, A1112FicHorLeid, AV15FecHastaAux, AV38paraLeer, AV31hayAdjunto) ;
      }
      send_integrity_footer_hashes( ) ;
      return 0 ;
   }

   /// <summary>
   /// Advances only while GRIDLEGAJO_nEOF is 0. For example, with 10 rows per page an offset of 20
   /// becomes 30. Returns 2 when the end had already been reached and 0 otherwise.
   /// </summary>
   protected short subgridlegajo_nextpage( )
   {
      if ( GRIDLEGAJO_nEOF == 0 )
      {
         GRIDLEGAJO_nFirstRecordOnPage = GRIDLEGAJO_nFirstRecordOnPage+subGridlegajo_fnc_Recordsperpage( );
      }
      GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nFirstRecordOnPage", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nFirstRecordOnPage, 15, 0, ".", "")));
      // Unlike the other paging methods, this one also copies the new offset into the grid
      // container's properties.
      GridlegajoContainer.AddObjectProperty("GRIDLEGAJO_nFirstRecordOnPage", GRIDLEGAJO_nFirstRecordOnPage);
      if ( isFullAjaxMode( ) )
      {
         gxgrGridlegajo_refresh( subGridlegajo_Rows, AV18FicCod1, AV7SdtGlobal, A81FunId, A1110FicAutoges, A1114FicReConf, A1111FicFecLeid, A477FicFec, A228FicCod, A229FicDesc, A480FicNumero, A478FicAnot, A476FicCorrel, A483FicDocAdju, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin, A1113FicPerCons, A1112FicHorLeid, AV15FecHastaAux, AV38paraLeer, AV31hayAdjunto) ;
      }
      send_integrity_footer_hashes( ) ;
      if ( GRIDLEGAJO_nEOF == 0 )
      {
         return 0 ;
      }
      else
      {
         return 2 ;
      }
   }

   /// <summary>
   /// Steps back only if a full page lies before the current offset. With 10 rows per page, 25
   /// becomes 15, but 5 returns 2 at once, with nothing changed, saved or refreshed.
   /// </summary>
   protected short subgridlegajo_previouspage( )
   {
      if ( GRIDLEGAJO_nFirstRecordOnPage >= subGridlegajo_fnc_Recordsperpage( ) )
      {
         GRIDLEGAJO_nFirstRecordOnPage = GRIDLEGAJO_nFirstRecordOnPage-subGridlegajo_fnc_Recordsperpage( );
      }
      else
      {
         return 2 ;
      }
      GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nFirstRecordOnPage", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nFirstRecordOnPage, 15, 0, ".", "")));
      if ( isFullAjaxMode( ) )
      {
         gxgrGridlegajo_refresh( subGridlegajo_Rows, AV18FicCod1, AV7SdtGlobal, A81FunId, A1110FicAutoges, A1114FicReConf, A1111FicFecLeid, A477FicFec, A228FicCod, A229FicDesc, A480FicNumero, A478FicAnot, A476FicCorrel, A483FicDocAdju, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin, A1113FicPerCons, A1112FicHorLeid, AV15FecHastaAux, AV38paraLeer, AV31hayAdjunto) ;
      }
      send_integrity_footer_hashes( ) ;
      return 0 ;
   }

   /// <summary>
   /// Leaves the offset as it is and only sets subGridlegajo_Islastpage to 1 before the optional
   /// refresh.
   /// </summary>
   protected short subgridlegajo_lastpage( )
   {
      subGridlegajo_Islastpage = 1;
      if ( isFullAjaxMode( ) )
      {
         gxgrGridlegajo_refresh( subGridlegajo_Rows, AV18FicCod1, AV7SdtGlobal, A81FunId, A1110FicAutoges, A1114FicReConf, A1111FicFecLeid, A477FicFec, A228FicCod, A229FicDesc, A480FicNumero, A478FicAnot, A476FicCorrel, A483FicDocAdju, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin, A1113FicPerCons, A1112FicHorLeid, AV15FecHastaAux, AV38paraLeer, AV31hayAdjunto) ;
      }
      send_integrity_footer_hashes( ) ;
      return 0 ;
   }

   /// <summary>
   /// Page numbers start at 1. Page 3 with 10 rows per page gives offset 20, and zero or negative
   /// numbers give offset 0. Both paths return 0.
   /// </summary>
   protected int subgridlegajo_gotopage( int nPageNo )
   {
      if ( nPageNo > 0 )
      {
         GRIDLEGAJO_nFirstRecordOnPage = subGridlegajo_fnc_Recordsperpage( )*(nPageNo-1);
      }
      else
      {
         GRIDLEGAJO_nFirstRecordOnPage = 0;
      }
      GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nFirstRecordOnPage", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nFirstRecordOnPage, 15, 0, ".", "")));
      if ( isFullAjaxMode( ) )
      {
         gxgrGridlegajo_refresh( subGridlegajo_Rows, AV18FicCod1, AV7SdtGlobal, A81FunId, A1110FicAutoges, A1114FicReConf, A1111FicFecLeid, A477FicFec, A228FicCod, A229FicDesc, A480FicNumero, A478FicAnot, A476FicCorrel, A483FicDocAdju, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin, A1113FicPerCons, A1112FicHorLeid, AV15FecHastaAux, AV38paraLeer, AV31hayAdjunto) ;
      }
      send_integrity_footer_hashes( ) ;
      return 0 ;
   }

   /// <summary>
   /// Sets AV46Pgmname, which E154I2 passes to isauthorized, so this must run before the start
   /// routine. Each grid column is then disabled, and its Enabled value is also sent through
   /// AssignProp.
   /// </summary>
   protected void before_start_formulas( )
   {
      AV46Pgmname = "FunLegajo";
      context.Gx_err = 0;
      edtavFicfec_Enabled = 0;
      AssignProp("", false, edtavFicfec_Internalname, "Enabled", StringUtil.LTrimStr( edtavFicfec_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavFiccod_Enabled = 0;
      AssignProp("", false, edtavFiccod_Internalname, "Enabled", StringUtil.LTrimStr( edtavFiccod_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavFicdesc_Enabled = 0;
      AssignProp("", false, edtavFicdesc_Internalname, "Enabled", StringUtil.LTrimStr( edtavFicdesc_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavFicanot30_Enabled = 0;
      AssignProp("", false, edtavFicanot30_Internalname, "Enabled", StringUtil.LTrimStr( edtavFicanot30_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavFicnumero_Enabled = 0;
      AssignProp("", false, edtavFicnumero_Internalname, "Enabled", StringUtil.LTrimStr( edtavFicnumero_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavLeida_Enabled = 0;
      AssignProp("", false, edtavLeida_Internalname, "Enabled", StringUtil.LTrimStr( edtavLeida_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      edtavFiccorrel_Enabled = 0;
      AssignProp("", false, edtavFiccorrel_Internalname, "Enabled", StringUtil.LTrimStr( edtavFiccorrel_Enabled, 5, 0), !bGXsfl_42_Refreshing);
      fix_multi_value_controls( ) ;
   }

   protected void STRUP4I0( )
   {
      /* Before Start, stand alone formulas. */
      before_start_formulas( ) ;
      // The start routine runs before any posted values are read, so on POST the values read below
      // replace whatever it set.
      context.wbGlbDoneStart = 0;
      E154I2 ();
      context.wbGlbDoneStart = 1;
      if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
      {
         /* Read saved values. */
         nRC_GXsfl_42 = (int)(context.localUtil.CToN( cgiGet( "nRC_GXsfl_42"), ",", "."));
         // These values come back from the hidden fields that the paging methods write.
         GRIDLEGAJO_nFirstRecordOnPage = (long)(context.localUtil.CToN( cgiGet( "GRIDLEGAJO_nFirstRecordOnPage"), ",", "."));
         GRIDLEGAJO_nEOF = (short)(context.localUtil.CToN( cgiGet( "GRIDLEGAJO_nEOF"), ",", "."));
         /* Read variables values. */
         if ( context.localUtil.VCDate( cgiGet( edtavFecdesde_Internalname), 2) == 0 )
         {
            GX_msglist.addItem(context.GetMessage( "GXM_faildate", new   object[]  {"Fec Desde"}), 1, "vFECDESDE");
            GX_FocusControl = edtavFecdesde_Internalname;
            AssignAttri("", false, "GX_FocusControl", GX_FocusControl);
            wbErr = true;
            AV12FecDesde = DateTime.MinValue;
            AssignAttri("", false, "AV12FecDesde", context.localUtil.Format(AV12FecDesde, "99/99/99"));
         }
         else
         {
            AV12FecDesde = context.localUtil.CToD( cgiGet( edtavFecdesde_Internalname), 2);
            AssignAttri("", false, "AV12FecDesde", context.localUtil.Format(AV12FecDesde, "99/99/99"));
         }
         // Same check and fallback for the end date as for the start date.
         if ( context.localUtil.VCDate( cgiGet( edtavFechasta_Internalname), 2) == 0 )
         {
            GX_msglist.addItem(context.GetMessage( "GXM_faildate", new   object[]  {"Fec Hasta"}), 1, "vFECHASTA");
            GX_FocusControl = edtavFechasta_Internalname;
            AssignAttri("", false, "GX_FocusControl", GX_FocusControl);
            wbErr = true;
            AV14FecHasta = DateTime.MinValue;
            AssignAttri("", false, "AV14FecHasta", context.localUtil.Format(AV14FecHasta, "99/99/99"));
         }
         else
         {
            AV14FecHasta = context.localUtil.CToD( cgiGet( edtavFechasta_Internalname), 2);
            AssignAttri("", false, "AV14FecHasta", context.localUtil.Format(AV14FecHasta, "99/99/99"));
         }
         // The code filter is upper-cased as it is read, before E164I2 builds the range bounds
         // from it.
         AV18FicCod1 = StringUtil.Upper( cgiGet( edtavFiccod1_Internalname));
         AssignAttri("", false, "AV18FicCod1", AV18FicCod1);
         // GXKey is taken from the GX_SESSION_ID cookie, decrypted with the server key.
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
      }
      else
      {
         // On requests other than POST, no posted values are read and dynload_actions runs
         // instead.
         dynload_actions( ) ;
      }
   }

   /// <summary>
   /// Stops when E154I2 has set returnInSub, which it does when authorization fails.
   /// </summary>
   protected void GXStart( )
   {
      /* Execute user event: E154I2 */
      E154I2 ();
      if (returnInSub) return;
   }

   /// <summary>
   /// Loads AV7SdtGlobal, then checks authorization for AV46Pgmname. If the check fails, it clears
   /// the return parameters, disables the form, sets nUserReturn and sets returnInSub so callers
   /// stop.
   /// </summary>
   protected void E154I2( )
   {
      /* Start Routine */
      returnInSub = false;
      new get_sdtglobal(context ).execute( out  AV7SdtGlobal) ;
      new isauthorized(context ).execute(  AV46Pgmname, out  AV43IsValid) ;
      if ( ! AV43IsValid )
      {
         context.setWebReturnParms(new Object[] {});
         context.setWebReturnParmsMetadata(new Object[] {});
         context.wjLocDisableFrm = 1;
         context.nUserReturn = 1;
         returnInSub = true;
         return  ;
      }
      // Defaults are set only on GET. The end date is the server date, kept in AV15FecHastaAux
      // next to a signed token in a hidden field. The start date is one calendar month earlier,
      // via AddMth with -1.
      if ( StringUtil.StrCmp(AV6httpRequest.Method, "GET") == 0 )
      {
         AV15FecHastaAux = DateTimeUtil.ServerDate( context, pr_default);
         AssignAttri("", false, "AV15FecHastaAux", context.localUtil.Format(AV15FecHastaAux, "99/99/99"));
         GxWebStd.gx_hidden_field(context, "gxhash_vFECHASTAAUX", GetSecureSignedToken( "", AV15FecHastaAux, context));
         AV14FecHasta = AV15FecHastaAux;
         AssignAttri("", false, "AV14FecHasta", context.localUtil.Format(AV14FecHasta, "99/99/99"));
         AV13fecDesdeAux = DateTimeUtil.AddMth( AV14FecHasta, -1);
         AV12FecDesde = AV13fecDesdeAux;
         AssignAttri("", false, "AV12FecDesde", context.localUtil.Format(AV12FecDesde, "99/99/99"));
         // pparlc receives these two fixed strings and 0 by reference and fills
         // AV10carpetaAdjuntos, which is then sent to the client.
         GXt_char2 = "funciona";
         GXt_char3 = "RutaAdjun";
         GXt_int4 = 0;
         new pparlc(context ).execute(  ref GXt_char2,  ref GXt_char3,  ref GXt_int4, ref  AV10carpetaAdjuntos) ;
         AssignAttri("", false, "AV10carpetaAdjuntos", AV10carpetaAdjuntos);
      }
   }

   /// <summary>
   /// Does nothing but force an Ajax refresh of the page.
   /// </summary>
   protected void E114I2( )
   {
      /* '"Refrescar"' Routine */
      returnInSub = false;
      context.DoAjaxRefresh();
   }

   /// <summary>
   /// Compares the dates with their time parts cleared. An end date later than AV15FecHastaAux, the
   /// server date stored on GET, gets a message and is reset to that date, and in that case no
   /// refresh is made.
   /// </summary>
   protected void E124I2( )
   {
      returnInSub = false;
      if ( DateTimeUtil.ResetTime ( AV14FecHasta ) > DateTimeUtil.ResetTime ( AV15FecHastaAux ) )
      {
         GX_msglist.addItem("La fecha hasta no puede ser posterior a hoy");
         AV14FecHasta = AV15FecHastaAux;
         AssignAttri("", false, "AV14FecHasta", context.localUtil.Format(AV14FecHasta, "99/99/99"));
      }
      else
      {
         context.DoAjaxRefresh();
      }
   }

   /// <summary>
   /// Only triggers an Ajax refresh.
   /// </summary>
   protected void E134I2( )
   {
      returnInSub = false;
      context.DoAjaxRefresh();
   }

   /// <summary>
   /// Once gx_refresh_fired is true, the method returns at once, so later calls in the same request
   /// do nothing.
   /// </summary>
   protected void E164I2( )
   {
      /* Refresh Routine */
      if ( gx_refresh_fired )
      {
         return  ;
      }
      gx_refresh_fired = true;
      returnInSub = false;
      // A blank or whitespace-only code counts as empty and takes the else branch.
      if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV18FicCod1)) )
      {
         // A code shorter than 6 characters becomes a prefix range. The lower bound is padded with
         // spaces and the upper with "Z", so "AB" gives "AB    " to "ABZZZZ". A code of 6 or more
         // characters is used as both bounds.
         if ( StringUtil.Len( AV18FicCod1) < 6 )
         {
            AV20FicCodIni = StringUtil.PadR( AV18FicCod1, 6, " ");
            AssignAttri("", false, "AV20FicCodIni", AV20FicCodIni);
            // Each bound is sent both as a client value and as a signed token in its gxhash hidden
            // field.
            GxWebStd.gx_hidden_field( context, "gxhash_vFICCODINI", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV20FicCodIni, "@!")), context));
            AV19FicCodFin = StringUtil.PadR( AV18FicCod1, 6, "Z");
            AssignAttri("", false, "AV19FicCodFin", AV19FicCodFin);
            GxWebStd.gx_hidden_field( context, "gxhash_vFICCODFIN", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV19FicCodFin, "@!")), context));
         }
         else
         {
            AV20FicCodIni = AV18FicCod1;
            AssignAttri("", false, "AV20FicCodIni", AV20FicCodIni);
            GxWebStd.gx_hidden_field( context, "gxhash_vFICCODINI", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV20FicCodIni, "@!")), context));
            AV19FicCodFin = AV18FicCod1;
            AssignAttri("", false, "AV19FicCodFin", AV19FicCodFin);
            GxWebStd.gx_hidden_field( context, "gxhash_vFICCODFIN", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV19FicCodFin, "@!")), context));
         }
      }
      else
      {
         // With no code, both bounds are empty strings and their tokens are sent just the same.
         AV20FicCodIni = "";
         AssignAttri("", false, "AV20FicCodIni", AV20FicCodIni);
         GxWebStd.gx_hidden_field( context, "gxhash_vFICCODINI", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV20FicCodIni, "@!")), context));
         AV19FicCodFin = "";
         AssignAttri("", false, "AV19FicCodFin", AV19FicCodFin);
         GxWebStd.gx_hidden_field( context, "gxhash_vFICCODFIN", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV19FicCodFin, "@!")), context));
      }
   }

}

}
