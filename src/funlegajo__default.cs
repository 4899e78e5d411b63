/*
 * Supplies the SQL for the funlegajo page's four queries, in the order its buffer groups expect.
 * getCursors gives three of them as fixed text, while H004I4 has empty text. For cursor index 2,
 * getDynamicStatement builds that text in conditional_H004I4 from two date filters and two code
 * filters. It passes every other index to the base class.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class funlegajo__default : DataStoreHelperBase
   {
      /// <summary>
      /// FunId and FicAutoges are always filtered, and each other condition is added only when its
      /// filter is set. An unset filter gets a 1 at its position in GXv_int5, which runs from 1 to
      /// 4, while position 0 stays 0. For example, a start date with no end date and blank codes
      /// adds only "(T1.FicFec &gt;= ?)" and gives flags {0,0,1,1,1}.
      /// </summary>
      protected Object[] conditional_H004I4( IGxContext context ,
                                             DateTime AV12FecDesde ,
                                             DateTime AV14FecHasta ,
                                             string AV20FicCodIni ,
                                             string AV19FicCodFin )
      {
         System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
         short[] GXv_int5 = new short[5];
         Object[] GXv_Object6 = new Object[2];
         AddWhere(sWhereString, "(T1.FunId = ?)");
         AddWhere(sWhereString, "(T2.FicAutoges = 1)");
         if ( ! (DateTime.MinValue==AV12FecDesde) )
         {
            AddWhere(sWhereString, "(T1.FicFec >= ?)");
         }
         else
         {
            GXv_int5[1] = 1;
         }
         if ( ! (DateTime.MinValue==AV14FecHasta) )
         {
            AddWhere(sWhereString, "(T1.FicFec <= ?)");
         }
         else
         {
            GXv_int5[2] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV20FicCodIni)) )
         {
            // Both sides are right-trimmed, so trailing spaces do not change the comparison.
            AddWhere(sWhereString, "(rtrim(T1.FicCod) >= rtrim(?))");
         }
         else
         {
            GXv_int5[3] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV19FicCodFin)) )
         {
            AddWhere(sWhereString, "(rtrim(T1.FicCod) <= rtrim(?))");
         }
         else
         {
            GXv_int5[4] = 1;
         }
         GXv_Object6[0] = "SELECT T1.FunId, T2.FicAutoges, T1.FicCorrel, T1.FicCod, T1.FicFec, T2.FicPerCons, T2.FicDesc, T1.FicNumero, T1.FicAnot, T2.FicReConf, T1.FicHorLeid, T1.FicFecLeid FROM Ficha T1 INNER JOIN CodAnot T2 ON T2.FicCod = T1.FicCod" + sWhereString + " ORDER BY T1.FunId, T1.FicCorrel";
         GXv_Object6[1] = GXv_int5;
         return GXv_Object6 ;
      }

      public override Object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         switch ( cursor )
         {
               // dynConstraints must hold the start date, end date, start code and end code in
               // that order and with those types.
               case 2 :
                     return conditional_H004I4(context, (DateTime)dynConstraints[0] , (DateTime)dynConstraints[1] , (string)dynConstraints[2] , (string)dynConstraints[3] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      public override Cursor[] getCursors( )
      {
         // Each cursor's position must match its buffer group in funlegajo.initialize and, for
         // H004I4, index 2 above. H004I3 and H004I5 return only the attachment with the lowest
         // FicCorrAdj.
         return new Cursor[] {
             new ForEachCursor("H004I2", "SELECT T1.FicCorrel, T1.FunId, T1.FicFecLeid, T2.FicReConf, T2.FicAutoges, T1.FicFec, T1.FicCod, T2.FicDesc, T1.FicNumero, T1.FicAnot FROM Ficha T1 INNER JOIN CodAnot T2 ON T2.FicCod = T1.FicCod WHERE (T1.FunId = ?) and (T2.FicReConf = 1) and (T2.FicAutoges = 1) and (T1.FicFecLeid IS NULL) ORDER BY T1.FunId, T1.FicCorrel")
            ,new ForEachCursor("H004I3", "SELECT FicCorrAdj, FunId, FicCorrel, FicDocAdju FROM FichaAdjunto WHERE (FunId = ?) and (FicCorrel = ?) ORDER BY FunId, FicCorrel, FicCorrAdj LIMIT 1")
            ,new ForEachCursor("H004I4", "")
            ,new ForEachCursor("H004I5", "SELECT FicCorrAdj, FunId, FicCorrel, FicDocAdju FROM FichaAdjunto WHERE (FunId = ?) and (FicCorrel = ?) ORDER BY FunId, FicCorrel, FicCorrAdj LIMIT 1")
         };
      }

   }

}
