using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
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
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objget_sdt_datos_conexion);
         aP0_SDT_Datos_Conexion=this.AV8SDT_Datos_Conexion;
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
