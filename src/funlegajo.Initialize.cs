/*
 * Prepares the personnel-file page, whose start rebuilds objects from the user
 * session. The page's initialize gives every field a non-null starting value. It then ties the
 * one-element buffers of four queries to a data store provider and makes the grid's editable
 * columns read-only.
 */
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;
using System;
using System.Web.SessionState;
namespace GeneXus.Programs
{
	public partial class funlegajo : GXDataArea, IRequiresSessionState
	{
      /// <summary>
      /// Strings start as "" and dates as DateTime.MinValue, so later code can compare them against
      /// these values without checking for null.
      /// </summary>
      public override void initialize( )
      {
         gxfirstwebparm = "";
         gxfirstwebparm_bkp = "";
         AV18FicCod1 = "";
         AV7SdtGlobal = new SdtsdtGlobal(context);
         A1111FicFecLeid = DateTime.MinValue;
         A477FicFec = DateTime.MinValue;
         A228FicCod = "";
         A229FicDesc = "";
         A478FicAnot = "";
         A483FicDocAdju = "";
         AV12FecDesde = DateTime.MinValue;
         AV14FecHasta = DateTime.MinValue;
         AV20FicCodIni = "";
         AV19FicCodFin = "";
         A1112FicHorLeid = "";
         AV15FecHastaAux = DateTime.MinValue;
         AV38paraLeer = "";
         AV31hayAdjunto = "";
         sDynURL = "";
         FormProcess = "";
         bodyStyle = "";
         GXKey = "";
         GX_FocusControl = "";
         Form = new GXWebForm();
         sPrefix = "";
         ClassString = "";
         StyleString = "";
         GridlegajoContainer = new GXWebGrid( context);
         sStyleString = "";
         sEvt = "";
         EvtGridId = "";
         EvtRowId = "";
         sEvtType = "";
         AV25FicFec = DateTime.MinValue;
         AV17FicCod = "";
         AV5FicDesc = "";
         AV16FicAnot30 = "";
         AV9Adjunto = "";
         AV49Adjunto_GXI = "";
         AV34Leida = "";
         AV41BtnVer = "";
         AV47Btnver_GXI = "";
         AV46Pgmname = "";
         AV6httpRequest = new GxHttpRequest( context);
         AV13fecDesdeAux = DateTime.MinValue;
         GXt_char2 = "";
         GXt_char3 = "";
         AV10carpetaAdjuntos = "";
         scmdbuf = "";
         // Each query column gets a one-element array that holds the value for the current row.
         // Where a column can be null, it is paired with a bool array of the same shape for its
         // null indicator.
         H004I2_A476FicCorrel = new int[1] ;
         H004I2_A81FunId = new int[1] ;
         H004I2_A1111FicFecLeid = new DateTime[] {DateTime.MinValue} ;
         H004I2_n1111FicFecLeid = new bool[] {false} ;
         H004I2_A1114FicReConf = new short[1] ;
         H004I2_n1114FicReConf = new bool[] {false} ;
         H004I2_A1110FicAutoges = new short[1] ;
         H004I2_n1110FicAutoges = new bool[] {false} ;
         H004I2_A477FicFec = new DateTime[] {DateTime.MinValue} ;
         H004I2_n477FicFec = new bool[] {false} ;
         H004I2_A228FicCod = new string[] {""} ;
         H004I2_n228FicCod = new bool[] {false} ;
         H004I2_A229FicDesc = new string[] {""} ;
         H004I2_n229FicDesc = new bool[] {false} ;
         H004I2_A480FicNumero = new decimal[1] ;
         H004I2_n480FicNumero = new bool[] {false} ;
         H004I2_A478FicAnot = new string[] {""} ;
         H004I2_n478FicAnot = new bool[] {false} ;
         H004I3_A482FicCorrAdj = new int[1] ;
         H004I3_A81FunId = new int[1] ;
         H004I3_A476FicCorrel = new int[1] ;
         H004I3_A483FicDocAdju = new string[] {""} ;
         H004I3_n483FicDocAdju = new bool[] {false} ;
         GridlegajoRow = new GXWebRow();
         AV39serverDate = DateTime.MinValue;
         H004I4_A81FunId = new int[1] ;
         H004I4_A1110FicAutoges = new short[1] ;
         H004I4_n1110FicAutoges = new bool[] {false} ;
         H004I4_A476FicCorrel = new int[1] ;
         H004I4_A228FicCod = new string[] {""} ;
         H004I4_n228FicCod = new bool[] {false} ;
         H004I4_A477FicFec = new DateTime[] {DateTime.MinValue} ;
         H004I4_n477FicFec = new bool[] {false} ;
         H004I4_A1113FicPerCons = new short[1] ;
         H004I4_n1113FicPerCons = new bool[] {false} ;
         H004I4_A229FicDesc = new string[] {""} ;
         H004I4_n229FicDesc = new bool[] {false} ;
         H004I4_A480FicNumero = new decimal[1] ;
         H004I4_n480FicNumero = new bool[] {false} ;
         H004I4_A478FicAnot = new string[] {""} ;
         H004I4_n478FicAnot = new bool[] {false} ;
         H004I4_A1114FicReConf = new short[1] ;
         H004I4_n1114FicReConf = new bool[] {false} ;
         H004I4_A1112FicHorLeid = new string[] {""} ;
         H004I4_n1112FicHorLeid = new bool[] {false} ;
         H004I4_A1111FicFecLeid = new DateTime[] {DateTime.MinValue} ;
         H004I4_n1111FicFecLeid = new bool[] {false} ;
         AV11fecAux = DateTime.MinValue;
         H004I5_A482FicCorrAdj = new int[1] ;
         H004I5_A81FunId = new int[1] ;
         H004I5_A476FicCorrel = new int[1] ;
         H004I5_A483FicDocAdju = new string[] {""} ;
         H004I5_n483FicDocAdju = new bool[] {false} ;
         GXEncryptionTmp = "";
         lblTextblock1_Jsonclick = "";
         TempTags = "";
         lblTextblock2_Jsonclick = "";
         lblTextblock3_Jsonclick = "";
         sImgUrl = "";
         imgImage1_Jsonclick = "";
         subGridlegajo_Linesclass = "";
         GridlegajoColumn = new GXWebColumn();
         BackMsgLst = new msglist();
         LclMsgLst = new msglist();
         ROClassString = "";
         // The four inner arrays serve the H004I2, H004I3, H004I4 and H004I5 result sets, in that
         // order. Buffers are matched by position within each group, so reordering them would put
         // column values into the wrong fields.
         pr_default = new DataStoreProvider(context, new funlegajo__default(),
            new Object[][] {
                new Object[] {
               H004I2_A476FicCorrel, H004I2_A81FunId, H004I2_A1111FicFecLeid, H004I2_n1111FicFecLeid, H004I2_A1114FicReConf, H004I2_n1114FicReConf, H004I2_A1110FicAutoges, H004I2_n1110FicAutoges, H004I2_A477FicFec, H004I2_n477FicFec,
               H004I2_A228FicCod, H004I2_n228FicCod, H004I2_A229FicDesc, H004I2_n229FicDesc, H004I2_A480FicNumero, H004I2_n480FicNumero, H004I2_A478FicAnot, H004I2_n478FicAnot
               }
               , new Object[] {
               H004I3_A482FicCorrAdj, H004I3_A81FunId, H004I3_A476FicCorrel, H004I3_A483FicDocAdju, H004I3_n483FicDocAdju
               }
               , new Object[] {
               H004I4_A81FunId, H004I4_A1110FicAutoges, H004I4_n1110FicAutoges, H004I4_A476FicCorrel, H004I4_A228FicCod, H004I4_n228FicCod, H004I4_A477FicFec, H004I4_n477FicFec, H004I4_A1113FicPerCons, H004I4_n1113FicPerCons,
               H004I4_A229FicDesc, H004I4_n229FicDesc, H004I4_A480FicNumero, H004I4_n480FicNumero, H004I4_A478FicAnot, H004I4_n478FicAnot, H004I4_A1114FicReConf, H004I4_n1114FicReConf, H004I4_A1112FicHorLeid, H004I4_n1112FicHorLeid,
               H004I4_A1111FicFecLeid, H004I4_n1111FicFecLeid
               }
               , new Object[] {
               H004I5_A482FicCorrAdj, H004I5_A81FunId, H004I5_A476FicCorrel, H004I5_A483FicDocAdju, H004I5_n483FicDocAdju
               }
            }
         );
         /* GeneXus formulas. */
         AV46Pgmname = "FunLegajo";
         // Clears any error code already on the shared context so checks made later on this page
         // start from zero.
         context.Gx_err = 0;
         // A value of 0 disables these editors, so the grid shows file entries without letting
         // users edit them.
         edtavFicfec_Enabled = 0;
         edtavFiccod_Enabled = 0;
         edtavFicdesc_Enabled = 0;
         edtavFicanot30_Enabled = 0;
         edtavFicnumero_Enabled = 0;
         edtavLeida_Enabled = 0;
         edtavFiccorrel_Enabled = 0;
      }
   }

}
