/*
 * Global settings type whose one typed property, FunId, is kept as text in the base value store
 * and converted on each access.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class SdtsdtGlobal : GxUserType
   {
      public SdtsdtGlobal( IGxContext context ) : base( context)
      {
      }

      public int gxTpr_Funid
      {
         get {
            // Read with "." as the decimal point; the cast to int drops any fraction.
            return (int)(NumberUtil.Val( GetValue( "FunId"), ".")) ;
         }

         set {
            // Stored without decimals, for example 42 becomes "42".
            SetValue( "FunId", StringUtil.LTrimStr( value, 9, 0));
         }

      }

   }

}
