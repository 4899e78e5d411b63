/*
 * Stand-in for the page framework's runtime (no registry serves it): the context over the current
 * HTTP request, the user session, string, number and date helpers, the cipher and checksum of
 * encrypted links and the base of the structured data types. Written from what src/ calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Application
{
   public interface IGxSession
   {
      string Get( string key ) ;
      void Set( string key , string value ) ;
   }

   public class GxWebSession : IGxSession
   {
      private Dictionary<string,string> values = new Dictionary<string,string>();
      private System.Web.SessionState.HttpSessionState session ;
      public GxWebSession( HttpContext httpContext )
      {
         session = ( httpContext == null ) ? null : httpContext.Session;
      }

      public string Get( string key )
      {
         object value = ( session != null ) ? session[key] : ( values.ContainsKey( key) ? values[key] : null );
         return ( value == null ) ? "" : (string)(value) ;
      }

      public void Set( string key , string value )
      {
         if ( session != null )
         {
            session[key] = value;
         }
         else
         {
            values[key] = value;
         }
      }
   }

   public interface IGxContext
   {
      LocalUtil localUtil { get; }
      short Gx_err { get; set; }
      short nUserReturn { get; set; }
      short wbGlbDoneStart { get; set; }
      short wjLocDisableFrm { get; set; }
      HttpContext HttpContext { get; }
      string DataBase { get; set; }
      Mono.Data.Sqlite.SqliteConnection Connection { get; }
      System.Text.StringBuilder Buffer { get; }
      Dictionary<string,string> HiddenValues { get; }
      string PopUpUrl { get; }
      Object[] PopUpReturnVars { get; }
      Object[] WebReturnParms { get; }
      string GetImagePath( string id , string name , string theme ) ;
      string GetTheme( ) ;
      void SetDefaultTheme( string theme ) ;
      string GetCookie( string name ) ;
      short SetCookie( string name , string value , string path , DateTime expires , string domain , short secure ) ;
      short GetHttpSecure( ) ;
      string GetRequestMethod( ) ;
      string GetRequestQueryString( ) ;
      IGxSession GetSession( ) ;
      string GetMessage( string id , object[] args ) ;
      void PopUp( string url , Object[] returnVars ) ;
      void DoAjaxRefresh( ) ;
      void DoAjaxLoad( int grid , GXWebRow row ) ;
      void setWebReturnParms( Object[] parms ) ;
      void setWebReturnParmsMetadata( Object[] parms ) ;
      void SetSubmitInitialConfig( IGxContext context ) ;
      void WriteHtmlText( string text ) ;
      void CommitDataStores( string name , DataStoreProvider provider ) ;
      void CloseConnections( ) ;
   }

   public class GxContext : IGxContext
   {
      private string theme = "";
      private IGxSession session ;
      private Mono.Data.Sqlite.SqliteConnection connection ;
      private Dictionary<string,string> cookies = new Dictionary<string,string>();
      public LocalUtil localUtil { get; private set; }
      public short Gx_err { get; set; }
      public short nUserReturn { get; set; }
      public short wbGlbDoneStart { get; set; }
      public short wjLocDisableFrm { get; set; }
      public HttpContext HttpContext { get; private set; }
      public string DataBase { get; set; }
      public System.Text.StringBuilder Buffer { get; private set; }
      public Dictionary<string,string> HiddenValues { get; private set; }
      public string PopUpUrl { get; private set; }
      public Object[] PopUpReturnVars { get; private set; }
      public Object[] WebReturnParms { get; private set; }
      public GxContext( )
      {
         HttpContext = HttpContext.Current;
         localUtil = new LocalUtil();
         Buffer = new System.Text.StringBuilder();
         HiddenValues = new Dictionary<string,string>();
         session = new GxWebSession( HttpContext);
      }

      public Mono.Data.Sqlite.SqliteConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new Mono.Data.Sqlite.SqliteConnection( "Data Source=" + DataBase);
               connection.Open();
            }
            return connection ;
         }
      }

      /// <summary>
      /// This stub ignores name and theme and builds the path from the id alone, unlike the
      /// runtime, which resolves the image for the given theme.
      /// </summary>
      public string GetImagePath( string id , string name , string theme )
      {
         return "Resources/" + id + ".png" ;
      }

      public string GetTheme( )
      {
         return theme ;
      }

      public void SetDefaultTheme( string theme )
      {
         this.theme = theme;
      }

      public string GetCookie( string name )
      {
         if ( cookies.ContainsKey( name) )
         {
            return cookies[name] ;
         }
         HttpCookie cookie = ( HttpContext == null ) ? null : HttpContext.Request.Cookies[name];
         return ( cookie == null ) ? "" : cookie.Value ;
      }

      public short SetCookie( string name , string value , string path , DateTime expires , string domain , short secure )
      {
         cookies[name] = value;
         HttpCookie cookie = new HttpCookie( name, value);
         cookie.Secure = ( secure == 1 );
         if ( expires != DateTime.MinValue )
         {
            cookie.Expires = expires;
         }
         HttpContext.Response.Cookies.Add( cookie);
         return 0 ;
      }

      public short GetHttpSecure( )
      {
         return (short)(HttpContext.Request.IsSecureConnection ? 1 : 0) ;
      }

      public string GetRequestMethod( )
      {
         return ( HttpContext == null ) ? "GET" : HttpContext.Request.HttpMethod ;
      }

      public string GetRequestQueryString( )
      {
         return HttpContext.Request.Url.Query.TrimStart( '?') ;
      }

      public IGxSession GetSession( )
      {
         return session ;
      }

      /// <summary>
      /// Only GXM_faildate has text in this stub and any other id comes back unchanged, unlike the
      /// runtime, which looks the text up in its message resources.
      /// </summary>
      public string GetMessage( string id , object[] args )
      {
         return ( id == "GXM_faildate" ) ? String.Format( "El valor de {0} no es una fecha válida", args) : id ;
      }

      public void PopUp( string url , Object[] returnVars )
      {
         PopUpUrl = url;
         PopUpReturnVars = returnVars;
      }

      /// <summary>
      /// Empty in this stub, so nothing is refreshed, unlike the runtime, which asks the client to
      /// refresh the page.
      /// </summary>
      public void DoAjaxRefresh( )
      {
      }

      /// <summary>
      /// Empty in this stub, so the row never reaches the client grid, unlike the runtime, which
      /// sends it.
      /// </summary>
      public void DoAjaxLoad( int grid , GXWebRow row )
      {
      }

      public void setWebReturnParms( Object[] parms )
      {
         WebReturnParms = parms;
      }

      public void setWebReturnParmsMetadata( Object[] parms )
      {
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         DataBase = context.DataBase;
         session = context.GetSession();
      }

      public void WriteHtmlText( string text )
      {
         Buffer.Append( text);
      }

      /// <summary>
      /// This stub ignores the name and commits only the provider it is given, unlike the runtime,
      /// which commits the data stores of the whole context.
      /// </summary>
      public void CommitDataStores( string name , DataStoreProvider provider )
      {
         provider.commit();
      }

      public void CloseConnections( )
      {
         if ( connection != null )
         {
            connection.Dispose();
            connection = null;
         }
      }
   }

   public class GxHttpRequest
   {
      public string Method { get; private set; }
      public GxHttpRequest( IGxContext context )
      {
         Method = context.GetRequestMethod();
      }
   }

}

namespace GeneXus.Encryption
{
   public class Crypto
   {
      public static string GetServerKey( )
      {
         return Environment.ExpandEnvironmentVariables( ConfigurationManager.AppSettings["ServerKey"] ?? "") ;
      }

      public static string GetEncryptionKey( )
      {
         return Guid.NewGuid().ToString( "N").ToUpper() ;
      }

      public static string CheckSum( string text , int length )
      {
         using ( SHA256 sha = SHA256.Create() )
         {
            return BitConverter.ToString( sha.ComputeHash( Encoding.UTF8.GetBytes( text))).Replace( "-", "").Substring( 0, length) ;
         }
      }

      private static byte[] KeyOf( string key )
      {
         using ( SHA256 sha = SHA256.Create() )
         {
            return sha.ComputeHash( Encoding.UTF8.GetBytes( key)) ;
         }
      }

      public static string Encrypt64( string value , string key )
      {
         using ( Aes aes = Aes.Create() )
         {
            aes.Key = KeyOf( key);
            byte[] plain = Encoding.UTF8.GetBytes( value);
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock( plain, 0, plain.Length);
            byte[] all = new byte[aes.IV.Length+cipher.Length];
            aes.IV.CopyTo( all, 0);
            cipher.CopyTo( all, aes.IV.Length);
            return Convert.ToBase64String( all) ;
         }
      }

      public static string Decrypt64( string value , string key )
      {
         try
         {
            using ( Aes aes = Aes.Create() )
            {
               byte[] all = Convert.FromBase64String( value);
               aes.Key = KeyOf( key);
               byte[] iv = new byte[16];
               Array.Copy( all, iv, 16);
               aes.IV = iv;
               return Encoding.UTF8.GetString( aes.CreateDecryptor().TransformFinalBlock( all, 16, all.Length-16)) ;
            }
         }
         catch ( Exception )
         {
            return "" ;
         }
      }

   }

}

namespace GeneXus.Utils
{
   public class StringUtil
   {
      public static string NToC( decimal value , int length , int decimals , string decimalPoint , string thousandSep )
      {
         return Math.Round( value, decimals).ToString( "F" + decimals, CultureInfo.InvariantCulture).Replace( ".", decimalPoint).PadLeft( length) ;
      }

      public static string LTrimStr( decimal value , int length , int decimals )
      {
         return NToC( value, length, decimals, ".", "").TrimStart( ) ;
      }

      public static int Len( string s )
      {
         return ( s == null ) ? 0 : s.Length ;
      }

      public static string Substring( string s , int start , int length )
      {
         if ( start > Len( s) )
         {
            return "" ;
         }
         return s.Substring( start-1, Math.Min( length, s.Length-start+1)) ;
      }

      public static string RTrim( string s )
      {
         return ( s == null ) ? "" : s.TrimEnd( ' ') ;
      }

      public static string LTrim( string s )
      {
         return ( s == null ) ? "" : s.TrimStart( ' ') ;
      }

      public static string Trim( string s )
      {
         return LTrim( RTrim( s)) ;
      }

      public static string Upper( string s )
      {
         return ( s == null ) ? "" : s.ToUpper( ) ;
      }

      public static string PadR( string s , int length , string fill )
      {
         return s.PadRight( length, fill[0]) ;
      }

      public static string PadL( string s , int length , string fill )
      {
         return s.PadLeft( length, fill[0]) ;
      }

      public static int StrCmp( string a , string b )
      {
         return String.CompareOrdinal( RTrim( a), RTrim( b)) ;
      }

   }

   public class NumberUtil
   {
      public static decimal Val( string s , string decimalPoint )
      {
         decimal value ;
         decimal.TryParse( StringUtil.Trim( s).Replace( decimalPoint, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
         return value ;
      }

   }

   public class DateTimeUtil
   {
      public static DateTime ServerDate( Application.IGxContext context , DataStoreProvider provider )
      {
         return DateTime.Today ;
      }

      public static DateTime DAdd( DateTime date , int days )
      {
         return date.AddDays( days) ;
      }

      public static DateTime DateEndOfMonth( DateTime date )
      {
         return new DateTime( date.Year, date.Month, DateTime.DaysInMonth( date.Year, date.Month)) ;
      }

      public static DateTime AddMth( DateTime date , int months )
      {
         return date.AddMonths( months) ;
      }

      public static DateTime ResetTime( DateTime date )
      {
         return date.Date ;
      }

   }

   public class LocalUtil
   {
      private static string[] dateFormats = new string[] {"d/M/yy", "d/M/yyyy"};
      /// <summary>
      /// This stub ignores the picture and writes every date as dd/MM/yy, unlike the runtime, which
      /// formats by the picture.
      /// </summary>
      public string Format( DateTime date , string picture )
      {
         return DToC( date, 2, "/") ;
      }

      public string Format( decimal value , string picture )
      {
         int point = picture.IndexOf( '.');
         return StringUtil.NToC( value, picture.Length, ( point < 0 ) ? 0 : picture.Length-point-1, ".", "") ;
      }

      public string Format( string value , string picture )
      {
         return ( picture == "@!" ) ? StringUtil.Upper( value) : value ;
      }

      public string DToC( DateTime date , int format , string separator )
      {
         return ( date == DateTime.MinValue ) ? "" : date.ToString( "dd'" + separator + "'MM'" + separator + "'yy", CultureInfo.InvariantCulture) ;
      }

      public short VCDate( string value , int format )
      {
         return (short)(( StringUtil.Trim( value) == "" || CToD( value, format) != DateTime.MinValue ) ? 1 : 0) ;
      }

      public DateTime CToD( string value , int format )
      {
         DateTime date ;
         CultureInfo culture = (CultureInfo)(CultureInfo.InvariantCulture.Clone());
         culture.DateTimeFormat.Calendar.TwoDigitYearMax = DateTime.Today.Year+20;
         return DateTime.TryParseExact( StringUtil.Trim( value), dateFormats, culture, DateTimeStyles.None, out date) ? date : DateTime.MinValue ;
      }

      public decimal CToN( string value , string decimalPoint , string thousandSep )
      {
         return NumberUtil.Val( ( value ?? "").Replace( thousandSep, ""), decimalPoint) ;
      }

      public string Time( )
      {
         return DateTime.Now.ToString( "HH:mm:ss") ;
      }

   }

   public class GXDbFile
   {
      public static string PathToUrl( string path , object storage )
      {
         return path.Replace( '\\', '/') ;
      }

   }

   public class GXUtil
   {
      /// <summary>
      /// This stub only writes the source and exception to standard error, unlike the runtime,
      /// which records them in its log.
      /// </summary>
      public static void SaveToEventLog( string source , Exception e )
      {
         Console.Error.WriteLine( source + ": " + e);
      }

   }

   public class msglist : List<string>
   {
      public void addItem( string text )
      {
         Add( text);
      }

      public void addItem( string text , int type , string control )
      {
         Add( text);
      }

   }

   public class GxUserType
   {
      protected Application.IGxContext context ;
      private Dictionary<string,string> values = new Dictionary<string,string>();
      public GxUserType( Application.IGxContext context )
      {
         this.context = context;
      }

      protected string GetValue( string name )
      {
         return values.ContainsKey( name) ? values[name] : "" ;
      }

      protected void SetValue( string name , string value )
      {
         values[name] = value;
      }

      public short FromXml( string s , object messages , string sName , string sNameSpace )
      {
         values.Clear();
         XmlDocument document = new XmlDocument();
         try
         {
            document.LoadXml( s);
         }
         catch ( XmlException )
         {
            return 0 ;
         }
         foreach ( XmlNode node in document.DocumentElement.ChildNodes )
         {
            values[node.Name] = node.InnerText;
         }
         return 1 ;
      }

      public string ToXml( )
      {
         StringBuilder xml = new StringBuilder( "<" + GetType().Name.Substring( 3) + ">");
         foreach ( KeyValuePair<string,string> item in values )
         {
            xml.Append( "<" + item.Key + ">" + System.Security.SecurityElement.Escape( item.Value) + "</" + item.Key + ">");
         }
         return xml.Append( "</" + GetType().Name.Substring( 3) + ">").ToString() ;
      }

   }

}
