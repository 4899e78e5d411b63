/*
 * Answers whether the current session has a user set: executePrivate runs get_sdtglobal in this
 * same context, reads the global object it fills from the session, and reports true when its FunId
 * is not zero. execute resets the result to false and runs initialize before executePrivate, so a
 * fresh object and a cleared error code are used on every call.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class isauthorized : GXProcedure
   {
      public isauthorized( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Pgmname ,
                           out bool aP1_IsAuthorized )
      {
         this.AV8Pgmname = aP0_Pgmname;
         this.AV9IsAuthorized = false ;
         initialize();
         executePrivate();
         aP1_IsAuthorized=this.AV9IsAuthorized;
      }

      private void executePrivate( )
      {
         new get_sdtglobal(context ).execute( out  AV10SdtGlobal) ;
         // Any non-zero FunId, negative ones included, counts as authorized; only 0 gives false.
         AV9IsAuthorized = (AV10SdtGlobal.gxTpr_Funid!=0);
         cleanup();
      }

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

      public override void initialize( )
      {
         AV10SdtGlobal = new SdtsdtGlobal(context);
         context.Gx_err = 0;
      }

      private string AV8Pgmname ;
      private bool AV9IsAuthorized ;
      private SdtsdtGlobal AV10SdtGlobal ;
   }

}
