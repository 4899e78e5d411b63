/*
 * Rebuilds the global settings object from the user session; get_sdt_datos_conexion does the same
 * for the connection data. Each takes the session string stored under its key, deserializes it
 * with FromXml, and hands back the result. The call order is fixed: initialize, which fetches the
 * session, then executePrivate, then cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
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
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objget_sdtglobal);
         // The method returns at once. The out value is this instance's own field, which the
         // background run never writes.
         aP0_SdtGlobal=this.AV9SdtGlobal;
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

}
