/*
 * Wraps one OLE DB connection, opened from a stored connection string, and runs SQL on it: reading
 * and writing rows of tabSUP_Parametro, resolving the site language code, finding maximum or
 * matching IDs, and running arbitrary statements. Callers set the connection string through the
 * constructor or ConnectionString, call OpenConnection, use the query methods, then call
 * CloseConnection or Dispose. The typed helpers check objConn.State first and return a fallback
 * ("0", "", 0 or false) on a closed connection. ExecuteNonQuery, ExecuteQuery and ExecuteScalar
 * run directly and let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Text;

//*
//*****************************************
//**                                     **
//**            DATABASE CLASS           **
//**                                     **
//*****************************************
//*

public class ManageDatabase
{
		// stringa di connessione al database
		private string strConnectionString = string.Empty;

		// private member
		private OleDbConnection objConn = new OleDbConnection();
		
		// inizializzazione
		public ManageDatabase()
		{
			// inizializzazione
		}

		// inizializzazione con la stringa di connessione
		public ManageDatabase(string ConnectionStringValue)
		{
			strConnectionString = ConnectionStringValue;
		}

		// funzione che restituisce la lingua del sito sotto forma di stringa
		public string GetLanguageValue()
		{
			// "0" is the result for a closed connection, a missing row, a null value or a read
			// error.
			string StrSQLCommand = "0";
			if (objConn.State == ConnectionState.Closed)
			{
				return StrSQLCommand;
			}

			// Parameter row 3 holds the language ID, which GetLanguageText then uses as an
			// IDLingua key.
			string StrSQL = "SELECT Valore FROM tabSUP_Parametro WHERE IDParametro=3";
			OleDbCommand commQuery = new OleDbCommand(StrSQL,objConn);
			// ExecuteReader is outside the try, so an error from running the query reaches the
			// caller; only errors while reading fall back to "0".
			OleDbDataReader dr = commQuery.ExecuteReader();
			try
			{
				if(dr.HasRows)
				{
					dr.Read();
					if(!dr.IsDBNull(0))
					{
						StrSQLCommand = dr.GetString(0);;
					}
				}
			}
			catch
			{
				StrSQLCommand = "0";
				// no value
			}
			finally
			{
				// close the reader
				if (dr != null)
				{
					dr.Close();
				}
				commQuery.Dispose();
			}

			return StrSQLCommand;
		}

		// funzione che restituisce il testo della lingua del sito sotto forma di stringa
		public string GetLanguageText()
		{
			string StrSQLCommand = "";
			if (objConn.State == ConnectionState.Closed)
			{
				return StrSQLCommand;
			}

			// The value from GetLanguageValue goes straight into the SQL. When it falls back to
			// "0", the lookup is for IDLingua=0, and no matching row leaves "".
			string StrSQL = "SELECT CodiceLingua FROM tabSUP_Lingua WHERE IDLingua=" + GetLanguageValue();
			OleDbCommand commQuery = new OleDbCommand(StrSQL,objConn);
			OleDbDataReader dr = commQuery.ExecuteReader();
			try
			{
				if(dr.HasRows)
				{
					dr.Read();
					if(!dr.IsDBNull(0))
					{
						StrSQLCommand = dr.GetString(0);
					}
				}
			}
			catch
			{
				StrSQLCommand = "";
				// no value
			}
			finally
			{
				// close the reader
				if (dr != null)
				{
					dr.Close();
				}
				commQuery.Dispose();
			}

			return StrSQLCommand;
		}

		// chiude la connessione
		public void Dispose()
		{
			// Only closes the connection; the connection string is kept, so OpenConnection can be
			// called again.
			CloseConnection();
		}

		public string ConnectionString
		{
			get
			{
				return strConnectionString;
			}
			set
			{
				strConnectionString = value;
			}
		}

		// funzione che effettua la connesione al database
		public int OpenConnection()
		{
			// With no connection string nothing is opened and objConn keeps its current object.
			if ( this.strConnectionString == string.Empty ) {
				int tmp = 0;
				return tmp;
			}

			try {
				// Each call replaces objConn with a new connection built from the current string.
				objConn = new OleDbConnection (this.strConnectionString);
				if (objConn.State != ConnectionState.Open)
				{
					objConn.Open();
				}
			}
			catch
			{
			}
			// Returns 0 whether or not Open succeeded, since its exceptions are swallowed;
			// GetCurrentConnection.State is the only way to tell the outcome.
			return 0;
		}

		// funzione che effettua la disconesione dal database
		public void CloseConnection()
		{
			// A connection already Closed is left alone, so calling this twice, or before
			// OpenConnection, does nothing.
			if (objConn.State != ConnectionState.Closed)
			{
				objConn.Close();
				objConn.Dispose();
			}
		}

		public bool SetPropertyValue(int IDProperty,string Value)
		{
			if ( objConn.State == ConnectionState.Closed  )
			{
				return false;
			}
			System.Text.StringBuilder StrSQLCommand = new System.Text.StringBuilder();
 
			// Value is bound to the positional ? parameter; IDProperty is an int, so it is
			// appended as its digits.
			StrSQLCommand.Append("UPDATE tabSUP_Parametro SET Valore= ? WHERE IDParametro = " );
			StrSQLCommand.Append(IDProperty);
  
			// build update command
			OleDbCommand commInsert = new OleDbCommand(StrSQLCommand.ToString(),objConn);
			commInsert.Parameters.AddWithValue("?", Value);

			// True once the UPDATE runs, even if no row has that IDParametro; false on any
			// exception.
			try 
			{
				commInsert.ExecuteNonQuery();
				return true;
			} catch
			{
				return false;
			}
		}
		/// <summary>
		/// Returns the Valore text for IDParametro, or an empty string when the connection is
		/// closed, there is no row, the value is null or reading fails; GetSiteStyle reads ID 2
		/// through it.
		/// </summary>
		public string GetPropertyValue(int IDProperty)
		{
			if ( objConn.State == ConnectionState.Closed  )
			{
				return string.Empty;
			}

			// build SQL quary
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT Valore FROM tabSUP_Parametro WHERE IDParametro = ");
			strSQL.Append(IDProperty );

			// create command
			OleDbCommand objComm = new OleDbCommand(strSQL.ToString(), objConn );

			// create data reader - get data
			OleDbDataReader drJeg = objComm.ExecuteReader();

			// process results
			string tmpSQLCommand = string.Empty;

			try {
				if( drJeg.HasRows ) {
					drJeg.Read();
					if( !drJeg.IsDBNull( 0 ) ) {
						tmpSQLCommand = drJeg.GetString( 0 );
					}
				}
			} catch {
				tmpSQLCommand = string.Empty;
				// no value
			} finally {
				// close the reader
				if( drJeg != null ) {
					drJeg.Close();
				}
				objComm.Dispose();
			}
			return tmpSQLCommand;
		}
		
		/// <summary>
		/// Exposes the live connection, so its State can be checked after OpenConnection and it can
		/// be passed to code that takes an OleDbConnection.
		/// </summary>
		public System.Data.OleDb.OleDbConnection GetCurrentConnection
		{
			get
			{
				return objConn;
			}
		}
		
		// executes a sql statement
		public void ExecuteNonQuery( string SQLText ) {
			OleDbCommand commInsert = new OleDbCommand( SQLText, objConn );
			commInsert.ExecuteNonQuery();
			commInsert.Dispose();
		}

		/// <summary>
		/// The command is disposed before returning, but the reader stays open on objConn; the
		/// caller must close it.
		/// </summary>
		public OleDbDataReader ExecuteQuery( string SQLText ) {
			OleDbCommand commJeg = new OleDbCommand( SQLText, objConn );
			OleDbDataReader drJeg = commJeg.ExecuteReader();

			commJeg.Dispose();

			return drJeg;
		}
		
		/// <summary>
		/// Returns the first column of the first row, or null when the query returns no rows.
		/// </summary>
		public object ExecuteScalar( string SQLText ) {
			OleDbCommand objComm = new OleDbCommand( SQLText, objConn );
			object strRet = objComm.ExecuteScalar();
			objComm.Dispose();

			return strRet;
		}
			
		/// <summary>
		/// Returns 0 when the connection is closed or MAX is NULL, as on an empty table. Returns -1
		/// when reading fails, such as on a value that is not a 32-bit integer.
		/// </summary>
		public int GetMaxValue(string TableName, string ColumnName)
		{
			if (objConn.State == ConnectionState.Closed)
			{
				return 0;
			}

			// build SQL quary
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			strSQL.Append("SELECT MAX(");
			strSQL.Append(ColumnName);
			strSQL.Append(") FROM ");
			strSQL.Append(TableName);

			// create command
			OleDbCommand objComm = new OleDbCommand(strSQL.ToString(), objConn);

			// create data reader - get data
			OleDbDataReader drJeg = objComm.ExecuteReader();

			// process results
			int tmpSQLCommand = 0;

			try
			{
				if(drJeg.HasRows)
				{
					drJeg.Read();
					if(!drJeg.IsDBNull(0))
					{
						tmpSQLCommand = drJeg.GetInt32(0);
					}
				}
			}
			catch
			{
				tmpSQLCommand = -1;
				// no value
			}
			finally
			{
				// close the reader
				if (drJeg != null)
				{
					drJeg.Close();
				}
				objComm.Dispose();
			}
			return tmpSQLCommand;
		}

		public int GetIDFromName(string TableName, string ColumnID, string ColumnName, string Name)
		{
			if (objConn.State == ConnectionState.Closed)
			{
				return 0;
			}

			// build SQL quary
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append("SELECT ");
			strSQL.Append(ColumnID);
			strSQL.Append(" FROM ");
			strSQL.Append(TableName);
			strSQL.Append(" WHERE ");
			strSQL.Append(ColumnName);
			// Only the compared Name is a parameter; the table and column names are appended as
			// given.
			strSQL.Append("=?");

			// create command
			OleDbCommand objComm = new OleDbCommand(strSQL.ToString(), objConn);
			objComm.Parameters.AddWithValue("?", Name);
			object strRet = objComm.ExecuteScalar();
			objComm.Dispose();

			// ExecuteScalar gives null when no row matches, and Convert.ToInt32 turns that into 0.
			return Convert.ToInt32(strRet);
		}

		public string GetSiteStyle
		{
			get
			{
				// For example, language code "it" and property 2 "blue" give "IUC_it-blue". With a
				// closed connection both parts are empty and the result is "IUC_-".
				string tmpStyle = "IUC_" + this.GetLanguageText() + "-" + GetPropertyValue(2);
				return tmpStyle;
			}
		}
}
