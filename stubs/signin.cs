/*
 * Sign-in stand-in: the product's own sign-in service is not part of this project. signin.aspx?FunId=N
 * puts employee N's sdtGlobal under the session key "global" and a connection-data value under
 * "datos_conexion", then redirects to funlegajo.aspx. It accepts any number; nothing else signs in.
 */
using System.Web;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class signin : IHttpHandler, System.Web.SessionState.IRequiresSessionState
   {
      public bool IsReusable
      {
         get {
            return false ;
         }
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         GxContext context = new GxContext();
         SdtsdtGlobal AV1SdtGlobal = new SdtsdtGlobal(context);
         AV1SdtGlobal.gxTpr_Funid = (int)(NumberUtil.Val( httpContext.Request.QueryString["FunId"], "."));
         context.GetSession().Set( "global", AV1SdtGlobal.ToXml( ));
         context.GetSession().Set( "datos_conexion", new SdtSDT_Datos_Conexion(context).ToXml( ));
         httpContext.Response.Redirect( "funlegajo.aspx");
      }

   }

}
