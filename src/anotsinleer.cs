/*
 * Reports whether a given FunId has at least one Ficha entry whose CodAnot code has FicReConf and
 * FicAutoges equal to 1 and no FicFecLeid. execute stores the id and calls initialize, which binds
 * one-element buffers to cursor P004J2. executePrivate then opens that cursor with the id, sets
 * the flag on the first row returned, closes the cursor and cleans up.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class anotsinleer : GXProcedure
   {
      public anotsinleer( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( int aP0_FunId ,
                           out bool aP1_hayAnotSinLeer )
      {
         this.AV8FunId = aP0_FunId;
         this.AV9hayAnotSinLeer = false ;
         // initialize must run before executePrivate, because pr_default and the result buffers
         // are created there.
         initialize();
         executePrivate();
         aP1_hayAnotSinLeer=this.AV9hayAnotSinLeer;
      }

      private void executePrivate( )
      {
         AV9hayAnotSinLeer = false;
         /* Using cursor P004J2 */
         pr_default.execute(0, new Object[] {AV8FunId});
         // The first row found sets the flag and leaves the loop. With no matching row the status
         // is 101 at once, so the flag stays false.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A81FunId = P004J2_A81FunId[0];
            A476FicCorrel = P004J2_A476FicCorrel[0];
            AV9hayAnotSinLeer = true;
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
         P004J2_A81FunId = new int[1] ;
         P004J2_A476FicCorrel = new int[1] ;
         // The buffers follow the order of the SELECT columns in P004J2.
         pr_default = new DataStoreProvider(context, new anotsinleer__default(),
            new Object[][] {
                new Object[] {
               P004J2_A81FunId, P004J2_A476FicCorrel
               }
            }
         );
         context.Gx_err = 0;
      }

      private int AV8FunId ;
      private bool AV9hayAnotSinLeer ;
      private int A81FunId ;
      private int A476FicCorrel ;
      private int[] P004J2_A81FunId ;
      private int[] P004J2_A476FicCorrel ;
      private DataStoreProvider pr_default ;
   }

   public class anotsinleer__default : DataStoreHelperBase
   {
      public override Cursor[] getCursors( )
      {
         return new Cursor[] {
             new ForEachCursor("P004J2", "SELECT T1.FunId, T1.FicCorrel FROM Ficha T1 INNER JOIN CodAnot T2 ON T2.FicCod = T1.FicCod WHERE (T1.FunId = ?) and (T2.FicReConf = 1) and (T2.FicAutoges = 1) and (T1.FicFecLeid IS NULL) ORDER BY T1.FunId, T1.FicCorrel LIMIT 1")
         };
      }

   }

}
