/*
 * Stand-in for the page framework's web runtime (no registry serves it): the page base that is
 * the HTTP handler, the procedure base, the HTML render helpers with the few lines of script that
 * post a page's events, the grid and its rows, the in-page popup frame and the script with which
 * a popup returns its values to its opener. Full postback only: the calls that serve an AJAX
 * client change nothing here. Written from what src/ calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Utils;
namespace GeneXus.Http
{
   public abstract class GXDataArea : IHttpHandler
   {
      protected IGxContext context ;
      protected bool IsMain ;
      protected msglist GX_msglist = new msglist();
      private Dictionary<string,string> eventMetadata = new Dictionary<string,string>();
      public bool IsReusable
      {
         get {
            return false ;
         }
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         try
         {
            webExecute();
         }
         finally
         {
            cleanup();
         }
      }

      public abstract void webExecute( ) ;

      public abstract void initialize( ) ;

      public abstract void cleanup( ) ;

      public virtual void InitializeDynEvents( )
      {
      }

      protected void setEventMetadata( string name , string metadata )
      {
         eventMetadata[name] = ( eventMetadata.ContainsKey( name) ? eventMetadata[name] : "" ) + metadata;
      }

      protected void DispatchEvent( string name )
      {
         Match handler = Regex.Match( eventMetadata.ContainsKey( name) ? eventMetadata[name] : "", "^\\{handler:'(\\w+)'");
         MethodInfo method = handler.Success ? GetType().GetMethod( handler.Groups[1].Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
         if ( method != null )
         {
            method.Invoke( this, null);
         }
      }

      protected string cgiGet( string name )
      {
         return context.HttpContext.Request.Form[name] ?? "" ;
      }

      /// <summary>
      /// Always false in this stub, so every request takes the full-page path. The GeneXus runtime
      /// returns true for requests that come from its AJAX client.
      /// </summary>
      protected bool isFullAjaxMode( )
      {
         return false ;
      }

      /// <summary>
      /// Empty in this stub, so an assigned value reaches the browser only through the next full
      /// render. The GeneXus runtime also queues it for its AJAX client.
      /// </summary>
      protected void AssignAttri( string prefix , bool isGrid , string name , string value )
      {
      }

      /// <summary>
      /// Every argument, send included, is ignored in this stub. The GeneXus runtime passes the
      /// property change on to the client.
      /// </summary>
      protected void AssignProp( string prefix , bool isGrid , string name , string property , string value , bool send )
      {
      }

      protected string GetSecureSignedToken( string prefix , string value , IGxContext context )
      {
         return Crypto.CheckSum( prefix + value + Crypto.GetServerKey( ), 32) ;
      }

      protected string GetSecureSignedToken( string prefix , DateTime value , IGxContext context )
      {
         return GetSecureSignedToken( prefix, context.localUtil.DToC( value, 2, "/"), context) ;
      }

      protected string Encrypt64( string value , string key )
      {
         return Crypto.Encrypt64( value, key) ;
      }

      protected string Decrypt64( string value , string key )
      {
         return Crypto.Decrypt64( value, key) ;
      }

      protected string UriEncrypt64( string value , string key )
      {
         return Encrypt64( value, key).Replace( '+', '-').Replace( '/', '_').TrimEnd( '=') ;
      }

      protected string UriDecrypt64( string value , string key )
      {
         value = value.Replace( '-', '+').Replace( '_', '/');
         return Decrypt64( value.PadRight( value.Length+(4-value.Length%4)%4, '='), key) ;
      }

      protected string[] GetEncryptedParms( string pageName , string key )
      {
         string decrypted = UriDecrypt64( context.GetRequestQueryString( ), key);
         int length = decrypted.Length-6;
         if ( ( length < pageName.Length ) || ( decrypted.Substring( length) != Crypto.CheckSum( decrypted.Substring( 0, length), 6) ) || ! decrypted.StartsWith( pageName) )
         {
            context.HttpContext.Response.StatusCode = 403;
            context.WriteHtmlText( "Acceso denegado");
            return null ;
         }
         string[] parms = decrypted.Substring( pageName.Length, length-pageName.Length).Split( ',');
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            parms[i] = HttpUtility.UrlDecode( parms[i]);
         }
         return parms ;
      }

      protected string UrlEncode( string value )
      {
         return HttpUtility.UrlEncode( value) ;
      }

      protected string formatLink( string link )
      {
         return link ;
      }

      protected void RenderHtmlOpenForm( GXWebForm form )
      {
         context.WriteHtmlText( "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode( form.Caption) + "</title>");
         context.WriteHtmlText( "<style>img{width:16px;height:16px;border:1px solid #999;cursor:pointer}td,th{padding:2px 6px;text-align:left}.gx-message{color:#a00}.gx-popup{position:fixed;top:5%;left:10%;width:80%;height:80%;background:#fff;border:2px solid #666}.gx-popup iframe{width:100%;height:95%;border:0}</style>");
         context.WriteHtmlText( "<script>function gxe(o){var f=document.forms[0];f._EventName.value=o.getAttribute('data-evt');f._EventRowId.value=o.getAttribute('data-row')||'';f.submit();}</script>");
         context.WriteHtmlText( "</head><body><h1>" + HttpUtility.HtmlEncode( form.Caption) + "</h1><form method=\"post\"><input type=\"hidden\" name=\"_EventName\"><input type=\"hidden\" name=\"_EventRowId\">");
         foreach ( string message in GX_msglist )
         {
            context.WriteHtmlText( "<div class=\"gx-message\">" + HttpUtility.HtmlEncode( message) + "</div>");
         }
      }

      protected void RenderHtmlCloseForm( string focusControl )
      {
         foreach ( KeyValuePair<string,string> hidden in context.HiddenValues )
         {
            context.WriteHtmlText( GxWebStd.hidden( hidden.Key, hidden.Value));
         }
         context.WriteHtmlText( "</form>");
         if ( context.PopUpUrl != null )
         {
            context.WriteHtmlText( "<div class=\"gx-popup\"><a href=\"#\" onclick=\"this.parentNode.remove()\">Cerrar</a><iframe src=\"" + HttpUtility.HtmlAttributeEncode( context.PopUpUrl) + "\"></iframe></div><script>var gxRet=[");
            foreach ( Object name in context.PopUpReturnVars )
            {
               context.WriteHtmlText( "'v" + Regex.Replace( (string)(name), "^AV[0-9]+", "").ToUpper() + "',");
            }
            context.WriteHtmlText( "];</script>");
         }
         if ( ! String.IsNullOrEmpty( focusControl) )
         {
            context.WriteHtmlText( "<script>document.getElementById('" + focusControl + "').focus();</script>");
         }
         context.WriteHtmlText( "</body></html>");
      }

      protected void flushBuffer( )
      {
         if ( context.nUserReturn == 1 )
         {
            context.Buffer.Clear().Append( "<!DOCTYPE html><html><body><script>var o=window.opener||(parent!==window?parent:null),v=[");
            foreach ( Object value in context.WebReturnParms )
            {
               context.Buffer.Append( "\"" + HttpUtility.JavaScriptStringEncode( Convert.ToString( value, CultureInfo.InvariantCulture)) + "\",");
            }
            context.Buffer.Append( "];if(o&&o.gxRet){for(var i=0;i<v.length;i++)o.document.getElementsByName(o.gxRet[i])[0].value=v[i];o.document.forms[0].submit();if(window.opener)window.close();}else{history.back();}</script></body></html>");
         }
         context.HttpContext.Response.Write( context.Buffer.ToString());
      }

   }

   public class GxWebStd
   {
      public static void gx_hidden_field( IGxContext context , string name , string value )
      {
         context.HiddenValues[name] = value;
      }

      public static void gx_label_ctrl( IGxContext context , string name , string caption )
      {
         context.WriteHtmlText( "<label" + attr( "id", name) + ">" + HttpUtility.HtmlEncode( caption) + "</label> ");
      }

      public static void gx_single_line_edit( IGxContext context , string name , string value , int enabled , string evt )
      {
         context.WriteHtmlText( edit( name, value, enabled, "", evt));
      }

      public static void gx_bitmap( IGxContext context , string name , string url , string tooltip , string evt , string row )
      {
         context.WriteHtmlText( bitmap( name, url, tooltip, evt, row));
      }

      public static void gx_link( IGxContext context , string name , string caption , string url )
      {
         context.WriteHtmlText( "<a" + attr( "id", name) + attr( "href", url) + " target=\"_blank\">" + HttpUtility.HtmlEncode( caption) + "</a> ");
      }

      public static void gx_button_ctrl( IGxContext context , string name , string caption , string evt )
      {
         context.WriteHtmlText( "<input type=\"button\"" + attr( "id", name) + attr( "value", caption) + onEvent( "onclick", evt) + "> ");
      }

      internal static string attr( string name , string value )
      {
         return " " + name + "=\"" + HttpUtility.HtmlAttributeEncode( value) + "\"" ;
      }

      internal static string onEvent( string handler , string evt )
      {
         return ( evt == "" ) ? "" : attr( "data-evt", evt) + " " + handler + "=\"gxe(this)\"" ;
      }

      internal static string hidden( string name , string value )
      {
         return "<input type=\"hidden\"" + attr( "name", name) + attr( "value", value) + ">" ;
      }

      internal static string edit( string name , string value , int enabled , string tooltip , string evt )
      {
         if ( enabled == 0 )
         {
            return "<span" + attr( "id", name) + attr( "title", tooltip) + ">" + HttpUtility.HtmlEncode( value) + "</span> " ;
         }
         return "<input type=\"text\"" + attr( "name", name) + attr( "id", name) + attr( "value", value) + onEvent( "onchange", evt) + "> " ;
      }

      internal static string bitmap( string name , string url , string tooltip , string evt , string row )
      {
         return "<img" + attr( "id", name) + attr( "src", url) + attr( "alt", tooltip) + attr( "title", tooltip) + attr( "data-row", row) + onEvent( "onclick", evt) + ">" ;
      }

   }

   public class GXWebForm
   {
      public string Caption = "";
   }

   public class GXWebColumn
   {
   }

   public class GXWebRow
   {
      private string rowId = "";
      private StringBuilder cells = new StringBuilder();
      private StringBuilder hiddens = new StringBuilder();
      public static GXWebRow GetNew( IGxContext context , string rowId )
      {
         GXWebRow row = new GXWebRow();
         row.rowId = rowId;
         return row ;
      }

      public void AddColumnProperties( string type , string name , string value , string tooltip , int enabled , string evt )
      {
         if ( type == "hidden" )
         {
            hiddens.Append( GxWebStd.hidden( name, value));
         }
         else
         {
            cells.Append( "<td>" + (( type == "bitmap" ) ? GxWebStd.bitmap( name, value, tooltip, evt, rowId) : GxWebStd.edit( name, value, enabled, tooltip, evt)) + "</td>");
         }
      }

      public string Render( )
      {
         return "<tr>" + cells + "<td hidden>" + hiddens + "</td></tr>" ;
      }

   }

   public class GXWebGrid
   {
      private IGxContext context ;
      private List<GXWebRow> rows = new List<GXWebRow>();
      public GXWebGrid( IGxContext context )
      {
         this.context = context;
      }

      /// <summary>
      /// Ignored in this stub, so grid-level properties set through it never reach the output,
      /// unlike the GeneXus grid, which keeps them.
      /// </summary>
      public void AddObjectProperty( string name , object value )
      {
      }

      public void AddRow( GXWebRow row )
      {
         rows.Add( row);
      }

      public void Clear( )
      {
         rows.Clear();
      }

      public void Render( )
      {
         foreach ( GXWebRow row in rows )
         {
            context.WriteHtmlText( row.Render());
         }
      }

   }

}

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;
      public abstract void initialize( ) ;

      public abstract void cleanup( ) ;

      protected void ExitApp( )
      {
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         return delegate( object state ) {
            Thread.CurrentThread.CurrentCulture = culture;
            callback( state);
         } ;
      }

   }

}
