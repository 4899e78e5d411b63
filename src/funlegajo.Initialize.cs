/*
 * Prepares the personnel-file page and supplies two helpers that rebuild objects from the user
 * session. The page's initialize gives every field a non-null starting value. It then ties the
 * one-element buffers of four queries to a data store provider and makes the grid's editable
 * columns read-only. get_sdtglobal and get_sdt_datos_conexion work the same way. Each takes the
 * session string stored under its key, deserializes it with FromXml, and hands back the result.
 * The call order is fixed: initialize, which fetches the session, then executePrivate, then
 * cleanup.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Messaging;
using GeneXus.Metadata;
using GeneXus.Notifications;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Security;
using GeneXus.Services;
using GeneXus.Storage;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.WebServices;
using GeneXus.WebServices.WSCBC;
using GeneXus.XML;
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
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
         AV46Pgmname = "FunLegajo";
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

   /// <summary>
   /// Procedure that returns the global settings object held in the user session.
   /// </summary>
   public class get_sdtglobal : GXProcedure
   {
      /// <summary>
      /// Without a caller context it builds its own context and loads the data stores. IsMain is
      /// set so that cleanup closes the connections this instance opened.
      /// </summary>
      public get_sdtglobal( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("FennovanCarmine");
      }

      /// <summary>
      /// Shares the caller's context. With IsMain false, cleanup leaves that context's connections
      /// open for the caller.
      /// </summary>
      public get_sdtglobal( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The object made here is replaced by initialize, which also fetches the session.
      /// executePrivate then fills the new object, and only that filled object is copied to the out
      /// parameter.
      /// </summary>
      public void execute( out SdtsdtGlobal aP0_SdtGlobal )
      {
         this.AV9SdtGlobal = new SdtsdtGlobal(context) ;
         initialize();
         executePrivate();
         aP0_SdtGlobal=this.AV9SdtGlobal;
      }

      /// <summary>
      /// Same as execute, but the filled object is returned instead of passed back through an out
      /// parameter.
      /// </summary>
      public SdtsdtGlobal executeUdp( )
      {
         execute(out aP0_SdtGlobal);
         return AV9SdtGlobal ;
      }

      /// <summary>
      /// Builds a second instance with its own context, configured from this one. That instance
      /// runs on a thread-pool thread, with the current culture carried over.
      /// </summary>
      public void executeSubmit( out SdtsdtGlobal aP0_SdtGlobal )
      {
         get_sdtglobal objget_sdtglobal;
         objget_sdtglobal = new get_sdtglobal();
         objget_sdtglobal.AV9SdtGlobal = new SdtsdtGlobal(context) ;
         objget_sdtglobal.context.SetSubmitInitialConfig(context);
         objget_sdtglobal.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (object)(objget_sdtglobal));
         // The method returns at once. The out value is this instance's own field, which the
         // background run never writes.
         aP0_SdtGlobal=this.AV9SdtGlobal;
         return  ;
      }

      /// <summary>
      /// Entry point on the pool thread. Failures are written to the event log under the
      /// application name and rethrown, so they still surface.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((get_sdtglobal)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw;
         }
      }

      /// <summary>
      /// The session string under "global" goes through FromXml into the object. Because cleanup
      /// runs right after, every call ends by releasing resources.
      /// </summary>
      private void executePrivate( )
      {
         AV9SdtGlobal.FromXml(AV8Session.Get("global"), null, "", "");
         cleanup();
      }

      /// <summary>
      /// Closes connections only when this instance owns its context. ExitApp is then called in
      /// every case.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      /// <summary>
      /// This procedure opens no cursors, so there is nothing to close here.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Gets the session that executePrivate reads, so it must run before executePrivate. It also
      /// clears the context error code.
      /// </summary>
      public override void initialize( )
      {
         AV9SdtGlobal = new SdtsdtGlobal(context);
         AV8Session = context.GetSession();
         context.Gx_err = 0;
      }

      /// <summary>
      /// Session obtained in initialize; it is the only data source this procedure uses.
      /// </summary>
      private IGxSession AV8Session ;
      /// <summary>
      /// Target for the out argument in executeUdp; the value is returned from AV9SdtGlobal
      /// instead.
      /// </summary>
      private SdtsdtGlobal aP0_SdtGlobal ;
      private SdtsdtGlobal AV9SdtGlobal ;
   }

   /// <summary>
   /// Procedure that returns the connection data held in the user session. Its construction,
   /// execution order and cleanup match get_sdtglobal.
   /// </summary>
   public class get_sdt_datos_conexion : GXProcedure
   {
      public get_sdt_datos_conexion( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("FennovanCarmine");
      }

      /// <summary>
      /// With IsMain false, cleanup leaves the caller's connections open.
      /// </summary>
      public get_sdt_datos_conexion( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Steps run in this order: allocate, initialize to fetch the session and replace the object,
      /// deserialize, then copy to the out parameter.
      /// </summary>
      public void execute( out SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion )
      {
         this.AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context) ;
         initialize();
         executePrivate();
         aP0_SDT_Datos_Conexion=this.AV8SDT_Datos_Conexion;
      }

      public SdtSDT_Datos_Conexion executeUdp( )
      {
         execute(out aP0_SDT_Datos_Conexion);
         return AV8SDT_Datos_Conexion ;
      }

      /// <summary>
      /// Runs a separate instance in the background and returns straight away with this instance's
      /// field, which that run does not fill.
      /// </summary>
      public void executeSubmit( out SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion )
      {
         get_sdt_datos_conexion objget_sdt_datos_conexion;
         objget_sdt_datos_conexion = new get_sdt_datos_conexion();
         objget_sdt_datos_conexion.AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context) ;
         objget_sdt_datos_conexion.context.SetSubmitInitialConfig(context);
         objget_sdt_datos_conexion.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), (object)(objget_sdt_datos_conexion));
         aP0_SDT_Datos_Conexion=this.AV8SDT_Datos_Conexion;
         return  ;
      }

      /// <summary>
      /// Logs any failure from the background run under the application name, then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((get_sdt_datos_conexion)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw;
         }
      }

      /// <summary>
      /// Deserializes the session string stored under "datos_conexion", then releases resources.
      /// </summary>
      private void executePrivate( )
      {
         AV8SDT_Datos_Conexion.FromXml(AV9Session.Get("datos_conexion"), null, "", "");
         cleanup();
      }

      /// <summary>
      /// Connections are closed only for a context this instance created itself.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate, because the session is only fetched here.
      /// </summary>
      public override void initialize( )
      {
         AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context);
         AV9Session = context.GetSession();
         context.Gx_err = 0;
      }

      private IGxSession AV9Session ;
      private SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion ;
      private SdtSDT_Datos_Conexion AV8SDT_Datos_Conexion ;
   }

}
