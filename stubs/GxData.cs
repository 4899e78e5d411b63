/*
 * Stand-in for the page framework's data access layer (no registry serves it): runs the cursors
 * that a program's data store helper declares against the SQLite file named by the DataBase
 * appSetting, binding values as parameters, and fills the program's one-element buffers by
 * position, each value column optionally followed by its bool null indicator. Written from what
 * src/ calls.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using GeneXus.Application;
using Mono.Data.Sqlite;
namespace GeneXus.Data.NTier
{
   public class Cursor
   {
      public string Statement ;
      public bool IsUpdate ;
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( string name , string statement )
      {
         Statement = statement;
      }

   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( string name , string statement )
      {
         Statement = statement;
         IsUpdate = true;
      }

   }

   public abstract class DataStoreHelperBase
   {
      public abstract Cursor[] getCursors( ) ;

      public virtual Object[] getDynamicStatement( int cursor , IGxContext context , Object[] dynConstraints )
      {
         return null ;
      }

      protected void AddWhere( StringBuilder whereString , string condition )
      {
         whereString.Append( ( whereString.Length == 0 ) ? " WHERE " : " and ").Append( condition);
      }

   }

   public class DataStoreUtil
   {
      /// <summary>
      /// Reads only the DataBase appSetting and points context.DataBase at that path, expanded and
      /// resolved against the application folder; a missing setting changes nothing. The GeneXus
      /// runtime instead loads the data store definitions from its configuration.
      /// </summary>
      public static void LoadDataStores( IGxContext context )
      {
         string path = ConfigurationManager.AppSettings["DataBase"];
         if ( path != null )
         {
            context.DataBase = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, Environment.ExpandEnvironmentVariables( path));
         }
      }

   }

   public class DataStoreProvider
   {
      private IGxContext context ;
      private DataStoreHelperBase helper ;
      private Cursor[] cursors ;
      private Object[][] buffers ;
      private Object[][] dynConstraints ;
      private SqliteDataReader[] readers ;
      private short[] status ;
      private SqliteTransaction transaction ;
      public DataStoreProvider( IGxContext context , DataStoreHelperBase helper , Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         dynConstraints = new Object[cursors.Length][];
         readers = new SqliteDataReader[cursors.Length];
         status = new short[cursors.Length];
      }

      public void dynParam( int cursor , Object[] parms )
      {
         dynConstraints[cursor] = (Object[])(parms[0]);
      }

      public void execute( int cursor , Object[] parms )
      {
         string statement = cursors[cursor].Statement;
         short[] skip = new short[parms.Length];
         if ( dynConstraints[cursor] != null )
         {
            Object[] dynamic = helper.getDynamicStatement( cursor, context, dynConstraints[cursor]);
            statement = (string)(dynamic[0]);
            skip = (short[])(dynamic[1]);
         }
         SqliteCommand command = new SqliteCommand( statement, context.Connection);
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            if ( skip[i] == 0 )
            {
               SqliteParameter parameter = command.CreateParameter();
               // DateTime values are bound as yyyy-MM-dd text, so any time part is dropped in this
               // stub; the GeneXus runtime hands typed parameters to its database driver.
               parameter.Value = ( parms[i] is DateTime ) ? ((DateTime)(parms[i])).ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture) : parms[i];
               command.Parameters.Add( parameter);
            }
         }
         if ( cursors[cursor].IsUpdate && ( transaction == null ) )
         {
            transaction = context.Connection.BeginTransaction();
         }
         command.Transaction = transaction;
         if ( cursors[cursor].IsUpdate )
         {
            command.ExecuteNonQuery();
            status[cursor] = 0;
         }
         else
         {
            readers[cursor] = command.ExecuteReader();
            readNext( cursor);
         }
      }

      public short getStatus( int cursor )
      {
         return status[cursor] ;
      }

      public void readNext( int cursor )
      {
         SqliteDataReader reader = readers[cursor];
         if ( ! reader.Read() )
         {
            status[cursor] = 101;
            return  ;
         }
         status[cursor] = 0;
         int column = 0;
         foreach ( Object buffer in buffers[cursor] )
         {
            if ( buffer is bool[] )
            {
               ((bool[])(buffer))[0] = reader.IsDBNull( column-1);
               continue;
            }
            Type type = buffer.GetType().GetElementType();
            Object value = reader.IsDBNull( column) ? ( ( type == typeof(string) ) ? "" : Activator.CreateInstance( type) ) : Convert.ChangeType( reader.GetValue( column), type, CultureInfo.InvariantCulture);
            ((Array)(buffer)).SetValue( value, 0);
            column++;
         }
      }

      public void close( int cursor )
      {
         if ( readers[cursor] != null )
         {
            readers[cursor].Dispose();
            readers[cursor] = null;
         }
      }

      public void commit( )
      {
         if ( transaction != null )
         {
            transaction.Commit();
            transaction = null;
         }
      }

   }

}
