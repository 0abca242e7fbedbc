// Stand-in for the Access (Jet) OLE DB provider, which Mono does not implement and which runs only on Windows.
// It holds the members of System.Data.OleDb that visit_h calls and runs visit_h's own Access SQL on SQLite
// through Mono.Data.Sqlite: "SELECT top N ..." runs as "... LIMIT N", a #yyyy-MM-dd# literal as 'yyyy-MM-dd',
// parameters bind by position as in OLE DB, and a DateTime parameter is bound as yyyy-MM-dd text.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		VarChar,
		Date
	}

	public class OleDbConnection
	{
		internal SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			Sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
		}

		public void Open()
		{
			Sqlite.Open();
		}

		public void Close()
		{
			Sqlite.Close();
		}
	}

	public class OleDbParameter
	{
		public OleDbParameter(string name, OleDbType type, int size, string sourceColumn)
		{
		}

		public object Value { get; set; }
	}

	public class OleDbParameterCollection
	{
		internal List<OleDbParameter> List = new List<OleDbParameter>();

		public OleDbParameter this[int index]
		{
			get { return List[index]; }
		}

		public OleDbParameter Add(OleDbParameter parameter)
		{
			List.Add(parameter);
			return parameter;
		}

		public OleDbParameter Add(string name, OleDbType type)
		{
			return Add(new OleDbParameter(name, type, 0, null));
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter parameter = Add(name, OleDbType.VarChar);
			parameter.Value = value;
			return parameter;
		}
	}

	public class OleDbCommand
	{
		public OleDbCommand()
		{
			Parameters = new OleDbParameterCollection();
		}

		public OleDbCommand(string commandText, OleDbConnection connection) : this()
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }

		public OleDbConnection Connection { get; set; }

		public OleDbParameterCollection Parameters { get; private set; }

		public int ExecuteNonQuery()
		{
			return ToSqlite().ExecuteNonQuery();
		}

		internal SqliteCommand ToSqlite()
		{
			string sql = Regex.Replace(CommandText, "#(\\d{4}-\\d{2}-\\d{2})#", "'$1'");
			sql = Regex.Replace(sql, "^\\s*select\\s+top\\s+(\\d+)\\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			sql = Regex.Replace(sql, "@\\w+", "?");
			SqliteCommand command = new SqliteCommand(sql, Connection.Sqlite);
			foreach (OleDbParameter parameter in Parameters.List)
			{
				object value = parameter.Value ?? DBNull.Value;
				if (value is DateTime)
				{
					value = ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				}
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			return command;
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection))
		{
		}

		public OleDbCommand SelectCommand { get; set; }

		public int Fill(DataSet dataSet)
		{
			return Fill(dataSet, "Table");
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataSet, srcTable);
		}
	}
}
