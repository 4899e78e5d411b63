/*
 * Fills the legajo grid with annotation records for the Funid held in AV7SdtGlobal, and opens
 * popups from it. The load handler first asks anotsinleer whether unread annotations exist. If
 * they do, it lists cursor H004I2's rows as unread and queues a warning. Otherwise it runs the
 * filtered cursor H004I4 and drops rows older than each record's consultation window. Both
 * branches copy columns into screen variables, probe for a first attachment, then page the row
 * into grid 42 through GRIDLEGAJO_nCurrentRecord and GRIDLEGAJO_nFirstRecordOnPage. The other two
 * handlers build an encrypted, checksummed URL keyed from the GX_SESSION_ID cookie and open a
 * popup.
 */
using System;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public partial class funlegajo : GXDataArea , System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// Grid load handler. sendrow_422 emits a row from the current screen variables, so every
      /// variable for a row must be set before that call.
      /// </summary>
      private void E174I2( )
      {
         returnInSub = false;
         // The theme image is kept both as a path and in URL form (AV47Btnver_GXI); the attachment
         // icon below follows the same pattern.
         AV41BtnVer = context.GetImagePath( "7d0a8fa5-5b11-465e-ba4e-ba7b0ff6b2c1", "", context.GetTheme( ));
         AssignAttri("", false, edtavBtnver_Internalname, AV41BtnVer);
         AV47Btnver_GXI = GXDbFile.PathToUrl( context.GetImagePath( "7d0a8fa5-5b11-465e-ba4e-ba7b0ff6b2c1", "", context.GetTheme( )), null);
         // anotsinleer gets the Funid and reports through the out flag whether unread annotations
         // exist; the flag alone picks the branch.
         new anotsinleer(context ).execute(  AV7SdtGlobal.gxTpr_Funid, out  AV33hayAnotSinLeer) ;
         if ( AV33hayAnotSinLeer )
         {
            /* Using cursor H004I2 */
            pr_default.execute(0, new Object[] {AV7SdtGlobal.gxTpr_Funid});
            // Status 101 marks the end of the cursor; readNext(0) at the bottom of the loop
            // advances it, and the cursor is closed only after the loop.
            while ( (pr_default.getStatus(0) != 101) )
            {
               A476FicCorrel = H004I2_A476FicCorrel[0];
               A81FunId = H004I2_A81FunId[0];
               A1111FicFecLeid = H004I2_A1111FicFecLeid[0];
               n1111FicFecLeid = H004I2_n1111FicFecLeid[0];
               A1114FicReConf = H004I2_A1114FicReConf[0];
               n1114FicReConf = H004I2_n1114FicReConf[0];
               A1110FicAutoges = H004I2_A1110FicAutoges[0];
               n1110FicAutoges = H004I2_n1110FicAutoges[0];
               A477FicFec = H004I2_A477FicFec[0];
               n477FicFec = H004I2_n477FicFec[0];
               A228FicCod = H004I2_A228FicCod[0];
               n228FicCod = H004I2_n228FicCod[0];
               A229FicDesc = H004I2_A229FicDesc[0];
               n229FicDesc = H004I2_n229FicDesc[0];
               A480FicNumero = H004I2_A480FicNumero[0];
               n480FicNumero = H004I2_n480FicNumero[0];
               A478FicAnot = H004I2_A478FicAnot[0];
               n478FicAnot = H004I2_n478FicAnot[0];
               AV25FicFec = A477FicFec;
               AssignAttri("", false, edtavFicfec_Internalname, context.localUtil.Format(AV25FicFec, "99/99/99"));
               AV17FicCod = A228FicCod;
               AssignAttri("", false, edtavFiccod_Internalname, AV17FicCod);
               AV5FicDesc = A229FicDesc;
               AssignAttri("", false, edtavFicdesc_Internalname, AV5FicDesc);
               AV26FicNumero = A480FicNumero;
               AssignAttri("", false, edtavFicnumero_Internalname, StringUtil.LTrimStr( AV26FicNumero, 8, 2));
               edtavFicanot30_Tooltiptext = "";
               // A 45-character annotation shows its first 30 characters plus " ..." and carries
               // the full text as tooltip. Text of 30 characters or less shows unchanged with the
               // empty tooltip set just above, so a previous row's tooltip never carries over.
               if ( StringUtil.Len( A478FicAnot) > 30 )
               {
                  AV16FicAnot30 = StringUtil.Substring( A478FicAnot, 1, 30) + " ...";
                  AssignAttri("", false, edtavFicanot30_Internalname, AV16FicAnot30);
                  edtavFicanot30_Tooltiptext = A478FicAnot;
               }
               else
               {
                  AV16FicAnot30 = StringUtil.Substring( A478FicAnot, 1, 30);
                  AssignAttri("", false, edtavFicanot30_Internalname, AV16FicAnot30);
               }
               // Every row in this branch is presented as unread, and paraLeer is "S"; E184I2
               // later passes paraLeer to the veranotacion popup.
               AV34Leida = "No leída";
               AssignAttri("", false, edtavLeida_Internalname, AV34Leida);
               AV22FicCorrel = A476FicCorrel;
               AssignAttri("", false, edtavFiccorrel_Internalname, StringUtil.LTrimStr( AV22FicCorrel, 6, 0));
               // The correlative is written as a hidden signed token whose name includes the row
               // index sGXsfl_42_idx, so each grid row has its own token for the value E184I2
               // reads.
               GxWebStd.gx_hidden_field( context, "gxhash_vFICCORREL"+"_"+sGXsfl_42_idx, GetSecureSignedToken( sGXsfl_42_idx, context.localUtil.Format( AV22FicCorrel, "ZZZZZ9"), context));
               AV38paraLeer = "S";
               AssignAttri("", false, "AV38paraLeer", AV38paraLeer);
               GxWebStd.gx_hidden_field( context, "gxhash_vPARALEER", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV38paraLeer, "")), context));
               // Attachment flag, icon and tooltip are reset to their defaults before the probe,
               // otherwise a previous row's "S" and icon would stay.
               AV31hayAdjunto = "";
               AssignAttri("", false, "AV31hayAdjunto", AV31hayAdjunto);
               GxWebStd.gx_hidden_field( context, "gxhash_vHAYADJUNTO", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV31hayAdjunto, "")), context));
               AV9Adjunto = context.GetImagePath( "13d28f37-c579-4dd9-a404-ba51ab71d1e3", "", context.GetTheme( ));
               AssignAttri("", false, edtavAdjunto_Internalname, AV9Adjunto);
               AV49Adjunto_GXI = GXDbFile.PathToUrl( context.GetImagePath( "13d28f37-c579-4dd9-a404-ba51ab71d1e3", "", context.GetTheme( )), null);
               edtavAdjunto_Tooltiptext = "";
               /* Using cursor H004I3 */
               pr_default.execute(1, new Object[] {A81FunId, A476FicCorrel});
               // Only the first H004I3 row for this FunId and correlative is examined, because the
               // loop always breaks after one pass. A blank or all-space FicDocAdju keeps the
               // no-attachment defaults.
               while ( (pr_default.getStatus(1) != 101) )
               {
                  A483FicDocAdju = H004I3_A483FicDocAdju[0];
                  n483FicDocAdju = H004I3_n483FicDocAdju[0];
                  if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A483FicDocAdju)) )
                  {
                     AV31hayAdjunto = "S";
                     AssignAttri("", false, "AV31hayAdjunto", AV31hayAdjunto);
                     GxWebStd.gx_hidden_field( context, "gxhash_vHAYADJUNTO", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV31hayAdjunto, "")), context));
                     AV9Adjunto = context.GetImagePath( "73b19ef6-6b34-4a55-9abc-3c4205276a0d", "", context.GetTheme( ));
                     AssignAttri("", false, edtavAdjunto_Internalname, AV9Adjunto);
                     AV49Adjunto_GXI = GXDbFile.PathToUrl( context.GetImagePath( "73b19ef6-6b34-4a55-9abc-3c4205276a0d", "", context.GetTheme( )), null);
                     edtavAdjunto_Tooltiptext = "Tiene documentos adjuntos";
                  }
                  /* Exiting from a For First loop. */
                  break;
               }
               // Closing cursor 1 inside the outer loop lets it be executed again for the next
               // row.
               pr_default.close(1);
               // A wbStart of -1 is left as is; any other value becomes 42, the grid number also
               // used in sGXsfl_42_idx and DoAjaxLoad(42).
               if ( wbStart != -1 )
               {
                  wbStart = 42;
               }
               // A row is sent in last-page mode, or when its index falls inside the current page
               // window. With 10 rows per page and GRIDLEGAJO_nFirstRecordOnPage at 20, indices 20
               // to 29 are sent, and other rows are only counted.
               if ( ( subGridlegajo_Islastpage == 1 ) || ( ( GRIDLEGAJO_nCurrentRecord >= GRIDLEGAJO_nFirstRecordOnPage ) && ( GRIDLEGAJO_nCurrentRecord < GRIDLEGAJO_nFirstRecordOnPage + subGridlegajo_fnc_Recordsperpage( ) ) ) )
               {
                  sendrow_422( ) ;
                  GRIDLEGAJO_nEOF = 1;
                  GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nEOF, 1, 0, ".", "")));
                  // In last-page mode the window start moves to each index that is a multiple of
                  // the page size (10, 20, ...), so it ends on the start of the final page.
                  if ( ( subGridlegajo_Islastpage == 1 ) && ( GRIDLEGAJO_nCurrentRecord % subGridlegajo_fnc_Recordsperpage( ) == 0 ) )
                  {
                     GRIDLEGAJO_nFirstRecordOnPage = GRIDLEGAJO_nCurrentRecord;
                  }
               }
               // Once an index reaches the window start plus the page size (30 in the example),
               // nEOF drops back to 0, which shows that rows exist past this page. If the cursor
               // ends at 29, nEOF stays 1.
               if ( ! ( GRIDLEGAJO_nCurrentRecord < GRIDLEGAJO_nFirstRecordOnPage + subGridlegajo_fnc_Recordsperpage( ) ) )
               {
                  GRIDLEGAJO_nEOF = 0;
                  GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nEOF, 1, 0, ".", "")));
               }
               // The index is advanced only after the page checks, so those checks test this row's
               // own position.
               GRIDLEGAJO_nCurrentRecord = GRIDLEGAJO_nCurrentRecord+1;
               // In full Ajax mode the row is pushed to the client at once, unless the grid itself
               // is being refreshed.
               if ( isFullAjaxMode( ) && ! bGXsfl_42_Refreshing )
               {
                  context.DoAjaxLoad(42, GridlegajoRow);
               }
               pr_default.readNext(0);
            }
            pr_default.close(0);
            // The warning is queued once, after all pending rows have been walked, however many of
            // them landed on the page.
            GX_msglist.addItem("Atención: Tiene anotaciones pendientes de lectura. Hasta que no sean marcadas como leídas no podrá realizar otras consultas.");
         }
         else
         {
            // The server date is read once, before the loop, and every row's window check uses it
            // as its base.
            AV39serverDate = DateTimeUtil.ServerDate( context, pr_default);
            // dynParam gives cursor 2 the filter values, the row columns and their type codes
            // before execute(2) runs that same cursor.
            pr_default.dynParam(2, new Object[]{ new Object[]{
                                                 AV12FecDesde ,
                                                 AV14FecHasta ,
                                                 AV20FicCodIni ,
                                                 AV19FicCodFin ,
                                                 A477FicFec ,
                                                 A228FicCod ,
                                                 A81FunId ,
                                                 AV7SdtGlobal.gxTpr_Funid ,
                                                 A1110FicAutoges } ,
                                                 new int[]{
                                                 8, 8, 8, 10, 10, 3, 3, 2, 10
                                                 }
            });
            /* Using cursor H004I4 */
            pr_default.execute(2, new Object[] {AV7SdtGlobal.gxTpr_Funid, AV12FecDesde, AV14FecHasta, AV20FicCodIni, AV19FicCodFin});
            // Cursor H004I4 runs with the Funid, the FecDesde/FecHasta pair and the
            // FicCodIni/FicCodFin pair.
            while ( (pr_default.getStatus(2) != 101) )
            {
               A81FunId = H004I4_A81FunId[0];
               A1110FicAutoges = H004I4_A1110FicAutoges[0];
               n1110FicAutoges = H004I4_n1110FicAutoges[0];
               A476FicCorrel = H004I4_A476FicCorrel[0];
               A228FicCod = H004I4_A228FicCod[0];
               n228FicCod = H004I4_n228FicCod[0];
               A477FicFec = H004I4_A477FicFec[0];
               n477FicFec = H004I4_n477FicFec[0];
               A1113FicPerCons = H004I4_A1113FicPerCons[0];
               n1113FicPerCons = H004I4_n1113FicPerCons[0];
               A229FicDesc = H004I4_A229FicDesc[0];
               n229FicDesc = H004I4_n229FicDesc[0];
               A480FicNumero = H004I4_A480FicNumero[0];
               n480FicNumero = H004I4_n480FicNumero[0];
               A478FicAnot = H004I4_A478FicAnot[0];
               n478FicAnot = H004I4_n478FicAnot[0];
               A1114FicReConf = H004I4_A1114FicReConf[0];
               n1114FicReConf = H004I4_n1114FicReConf[0];
               A1112FicHorLeid = H004I4_A1112FicHorLeid[0];
               n1112FicHorLeid = H004I4_n1112FicHorLeid[0];
               A1111FicFecLeid = H004I4_A1111FicFecLeid[0];
               n1111FicFecLeid = H004I4_n1111FicFecLeid[0];
               // va starts true, so a row whose FicPerCons is 0 is never hidden by the window
               // check.
               AV40va = true;
               if ( A1113FicPerCons != 0 )
               {
                  // The window start is the first day of next month minus FicPerCons months.
                  // Example: a server date in month M gives end of M plus one day, which is day 1
                  // of M+1. A FicPerCons of 3 then gives day 1 of M-2, so an annotation dated in
                  // M-3 is hidden while one dated day 1 of M-2 stays.
                  AV11fecAux = AV39serverDate;
                  AV11fecAux = DateTimeUtil.DAdd( DateTimeUtil.DateEndOfMonth( AV11fecAux), 1);
                  // The month count is negated and narrowed to short before AddMth.
                  AV36mesAux = (short)(A1113FicPerCons*-1);
                  AV11fecAux = DateTimeUtil.AddMth( AV11fecAux, AV36mesAux);
                  // Times are reset on both sides, so only calendar dates are compared.
                  if ( DateTimeUtil.ResetTime ( AV11fecAux ) > DateTimeUtil.ResetTime ( A477FicFec ) )
                  {
                     AV40va = false;
                  }
               }
               // Hidden rows skip this whole block, so they don't advance
               // GRIDLEGAJO_nCurrentRecord and take no page slot.
               if ( AV40va )
               {
                  AV25FicFec = A477FicFec;
                  AssignAttri("", false, edtavFicfec_Internalname, context.localUtil.Format(AV25FicFec, "99/99/99"));
                  AV17FicCod = A228FicCod;
                  AssignAttri("", false, edtavFiccod_Internalname, AV17FicCod);
                  AV5FicDesc = A229FicDesc;
                  AssignAttri("", false, edtavFicdesc_Internalname, AV5FicDesc);
                  AV26FicNumero = A480FicNumero;
                  AssignAttri("", false, edtavFicnumero_Internalname, StringUtil.LTrimStr( AV26FicNumero, 8, 2));
                  edtavFicanot30_Tooltiptext = "";
                  if ( StringUtil.Len( A478FicAnot) > 30 )
                  {
                     AV16FicAnot30 = StringUtil.Substring( A478FicAnot, 1, 30) + " ...";
                     AssignAttri("", false, edtavFicanot30_Internalname, AV16FicAnot30);
                     edtavFicanot30_Tooltiptext = A478FicAnot;
                  }
                  else
                  {
                     AV16FicAnot30 = StringUtil.Substring( A478FicAnot, 1, 30);
                     AssignAttri("", false, edtavFicanot30_Internalname, AV16FicAnot30);
                  }
                  // In this branch paraLeer is "N", and E184I2 passes that value to the popup.
                  AV38paraLeer = "N";
                  AssignAttri("", false, "AV38paraLeer", AV38paraLeer);
                  GxWebStd.gx_hidden_field( context, "gxhash_vPARALEER", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV38paraLeer, "")), context));
                  // Leida shows the read date plus the first five characters of FicHorLeid only
                  // when FicReConf is 1; any other value leaves it blank.
                  if ( A1114FicReConf != 1 )
                  {
                     AV34Leida = "";
                     AssignAttri("", false, edtavLeida_Internalname, AV34Leida);
                  }
                  else
                  {
                     AV34Leida = context.localUtil.DToC( A1111FicFecLeid, 2, "/") + " " + StringUtil.Substring( A1112FicHorLeid, 1, 5);
                     AssignAttri("", false, edtavLeida_Internalname, AV34Leida);
                  }
                  AV22FicCorrel = A476FicCorrel;
                  AssignAttri("", false, edtavFiccorrel_Internalname, StringUtil.LTrimStr( AV22FicCorrel, 6, 0));
                  GxWebStd.gx_hidden_field( context, "gxhash_vFICCORREL"+"_"+sGXsfl_42_idx, GetSecureSignedToken( sGXsfl_42_idx, context.localUtil.Format( AV22FicCorrel, "ZZZZZ9"), context));
                  // The same per-row attachment reset as in the pending branch, so a previous
                  // row's "S" or icon doesn't carry over.
                  AV31hayAdjunto = "";
                  AssignAttri("", false, "AV31hayAdjunto", AV31hayAdjunto);
                  GxWebStd.gx_hidden_field( context, "gxhash_vHAYADJUNTO", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV31hayAdjunto, "")), context));
                  AV9Adjunto = context.GetImagePath( "13d28f37-c579-4dd9-a404-ba51ab71d1e3", "", context.GetTheme( ));
                  AssignAttri("", false, edtavAdjunto_Internalname, AV9Adjunto);
                  AV49Adjunto_GXI = GXDbFile.PathToUrl( context.GetImagePath( "13d28f37-c579-4dd9-a404-ba51ab71d1e3", "", context.GetTheme( )), null);
                  edtavAdjunto_Tooltiptext = "";
                  /* Using cursor H004I5 */
                  pr_default.execute(3, new Object[] {A81FunId, A476FicCorrel});
                  // The same first-row-only attachment probe, here through cursor 3; it is closed
                  // right after so it can run again for the next row.
                  while ( (pr_default.getStatus(3) != 101) )
                  {
                     A483FicDocAdju = H004I5_A483FicDocAdju[0];
                     n483FicDocAdju = H004I5_n483FicDocAdju[0];
                     if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A483FicDocAdju)) )
                     {
                        AV31hayAdjunto = "S";
                        AssignAttri("", false, "AV31hayAdjunto", AV31hayAdjunto);
                        GxWebStd.gx_hidden_field( context, "gxhash_vHAYADJUNTO", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV31hayAdjunto, "")), context));
                        AV9Adjunto = context.GetImagePath( "73b19ef6-6b34-4a55-9abc-3c4205276a0d", "", context.GetTheme( ));
                        AssignAttri("", false, edtavAdjunto_Internalname, AV9Adjunto);
                        AV49Adjunto_GXI = GXDbFile.PathToUrl( context.GetImagePath( "73b19ef6-6b34-4a55-9abc-3c4205276a0d", "", context.GetTheme( )), null);
                        edtavAdjunto_Tooltiptext = "Tiene documentos adjuntos";
                     }
                     /* Exiting from a For First loop. */
                     break;
                  }
                  pr_default.close(3);
                  if ( wbStart != -1 )
                  {
                     wbStart = 42;
                  }
                  if ( ( subGridlegajo_Islastpage == 1 ) || ( ( GRIDLEGAJO_nCurrentRecord >= GRIDLEGAJO_nFirstRecordOnPage ) && ( GRIDLEGAJO_nCurrentRecord < GRIDLEGAJO_nFirstRecordOnPage + subGridlegajo_fnc_Recordsperpage( ) ) ) )
                  {
                     sendrow_422( ) ;
                     GRIDLEGAJO_nEOF = 1;
                     GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nEOF, 1, 0, ".", "")));
                     if ( ( subGridlegajo_Islastpage == 1 ) && ( GRIDLEGAJO_nCurrentRecord % subGridlegajo_fnc_Recordsperpage( ) == 0 ) )
                     {
                        GRIDLEGAJO_nFirstRecordOnPage = GRIDLEGAJO_nCurrentRecord;
                     }
                  }
                  if ( ! ( GRIDLEGAJO_nCurrentRecord < GRIDLEGAJO_nFirstRecordOnPage + subGridlegajo_fnc_Recordsperpage( ) ) )
                  {
                     GRIDLEGAJO_nEOF = 0;
                     GxWebStd.gx_hidden_field( context, "GRIDLEGAJO_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDLEGAJO_nEOF, 1, 0, ".", "")));
                  }
                  GRIDLEGAJO_nCurrentRecord = GRIDLEGAJO_nCurrentRecord+1;
                  if ( isFullAjaxMode( ) && ! bGXsfl_42_Refreshing )
                  {
                     context.DoAjaxLoad(42, GridlegajoRow);
                  }
               }
               // readNext sits outside the va check, so hidden rows still advance the cursor.
               pr_default.readNext(2);
            }
            pr_default.close(2);
         }
      }

      /// <summary>
      /// Opens the annotation-code selection popup, whose result is returned into AV18FicCod1.
      /// </summary>
      protected void E144I2( )
      {
         returnInSub = false;
         // If the GX_SESSION_ID cookie is missing or blank, it is created holding the encryption
         // key encrypted with the server key. It is then decrypted back into GXKey.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
         {
            gxcookieaux = context.SetCookie( "GX_SESSION_ID", Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", DateTime.MinValue, "", context.GetHttpSecure( ));
         }
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
         // The link carries an empty parameter. A 6-character checksum is appended, and the whole
         // string is encrypted with GXKey before being put after the "?".
         GXEncryptionTmp = "selcodigoanotacion.aspx"+UrlEncode(StringUtil.RTrim(""));
         context.PopUp(formatLink("selcodigoanotacion.aspx") + "?" + UriEncrypt64( GXEncryptionTmp+Crypto.CheckSum( GXEncryptionTmp, 6), GXKey), new Object[] {"AV18FicCod1"});
         context.DoAjaxRefresh();
      }

      /// <summary>
      /// Opens veranotacion for the selected grid row, passing the row's state to it.
      /// </summary>
      protected void E184I2( )
      {
         returnInSub = false;
         // A correlative of 0 means no row is selected, and nothing happens.
         if ( AV22FicCorrel != 0 )
         {
            if ( String.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
            {
               gxcookieaux = context.SetCookie( "GX_SESSION_ID", Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", DateTime.MinValue, "", context.GetHttpSecure( ));
            }
            GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
            // The parameters are comma-separated: the Funid as up to 9 digits, the correlative as
            // up to 6, then the trimmed paraLeer and hayAdjunto values set when the row was
            // loaded.
            GXEncryptionTmp = "veranotacion.aspx"+UrlEncode(StringUtil.LTrimStr(AV7SdtGlobal.gxTpr_Funid,9,0)) + "," + UrlEncode(StringUtil.LTrimStr(AV22FicCorrel,6,0)) + "," + UrlEncode(StringUtil.RTrim(AV38paraLeer)) + "," + UrlEncode(StringUtil.RTrim(AV31hayAdjunto));
            // The popup returns no variables, and an Ajax refresh of the page follows.
            context.PopUp(formatLink("veranotacion.aspx") + "?" + UriEncrypt64( GXEncryptionTmp+Crypto.CheckSum( GXEncryptionTmp, 6), GXKey), new Object[] {});
            context.DoAjaxRefresh();
         }
      }

   }

}
