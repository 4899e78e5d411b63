/*
 * Looks up one parameter value in the Parametro table by system, name and number and passes it
 * back through the fourth ref argument. execute copies the ref arguments into fields, initialize
 * builds the data store whose one-element buffer arrays the cursor fills, and executePrivate reads
 * at most the first matching row before cleanup. When no row matches, the value comes back as an
 * empty string.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class pparlc : GXProcedure
   {
      public pparlc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// All four arguments are ref and copied back after the run, but executePrivate changes only
      /// the value field, so the first three return as they came in.
      /// </summary>
      public void execute( ref string aP0_ParSis ,
                           ref string aP1_ParNom ,
                           ref short aP2_ParNro ,
                           ref string aP3_ParVal )
      {
         this.AV8ParSis = aP0_ParSis;
         this.AV9ParNom = aP1_ParNom;
         this.AV10ParNro = aP2_ParNro;
         this.AV11ParVal = aP3_ParVal;
         initialize();
         executePrivate();
         aP0_ParSis=this.AV8ParSis;
         aP1_ParNom=this.AV9ParNom;
         aP2_ParNro=this.AV10ParNro;
         aP3_ParVal=this.AV11ParVal;
      }

      private void executePrivate( )
      {
         // Cleared first so that a missing row returns "" instead of the value the caller passed
         // in.
         AV11ParVal = "";
         /* Using cursor P004K2 */
         pr_default.execute(0, new Object[] {AV8ParSis, AV9ParNom, AV10ParNro});
         // Status 101 means no row was found; the body runs at most once because it breaks after
         // the first row, which agrees with the LIMIT 1 in the query.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Row values arrive through the buffer arrays registered in initialize and are always
            // read at index 0.
            A1204ParVal = P004K2_A1204ParVal[0];
            AV11ParVal = A1204ParVal;
            /* Exiting from a For First loop. */
            break;
         }
         pr_default.close(0);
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
         pr_default.close(0);
      }

      public override void initialize( )
      {
         A1204ParVal = "";
         P004K2_A1204ParVal = new string[] {""} ;
         P004K2_n1204ParVal = new bool[] {false} ;
         // The buffer list must follow the SELECT column order of P004K2: ParVal first, then its
         // null flag.
         pr_default = new DataStoreProvider(context, new pparlc__default(),
            new Object[][] {
                new Object[] {
               P004K2_A1204ParVal, P004K2_n1204ParVal
               }
            }
         );
         context.Gx_err = 0;
      }

      private string AV8ParSis ;
      private string AV9ParNom ;
      private short AV10ParNro ;
      private string AV11ParVal ;
      private string A1204ParVal ;
      private string[] P004K2_A1204ParVal ;
      private bool[] P004K2_n1204ParVal ;
      private DataStoreProvider pr_default ;
   }

   /// <summary>
   /// Cursor index 0 used in executePrivate refers to the first and only entry of this array.
   /// </summary>
   public class pparlc__default : DataStoreHelperBase
   {
      public override Cursor[] getCursors( )
      {
         return new Cursor[] {
             new ForEachCursor("P004K2", "SELECT ParVal FROM Parametro WHERE (ParSis = ?) and (ParNom = ?) and (ParNro = ?) LIMIT 1")
         };
      }

   }

}
