/*
 * Connection-data type that adds only a context constructor to GxUserType.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class SdtSDT_Datos_Conexion : GxUserType
   {
      public SdtSDT_Datos_Conexion( IGxContext context ) : base( context)
      {
      }

   }

}
