using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;

namespace eCDFObjects.SqlData
{
  /// <summary>
  /// The engine of the accounting databases: its name is also the appSettings key that holds the
  /// ADO.NET provider invariant of that engine.
  /// </summary>
  public enum DataBaseIGE
  {
    dbiSqlServer,
    dbiAccess
  }

  /// <summary>
  /// The connection string of one database, as the accounting program hands it on.
  /// </summary>
  public class InfosConnectIGE
  {
    public InfosConnectIGE(String _connectionstring)
    {
      this.ConnectionString = _connectionstring;
    }

    public String ConnectionString { get; private set; }
  }

  /// <summary>
  /// Every connection goes through DbProviderFactories, so the settings choose the engine. The
  /// SQL stays plain, and every value goes in as a parameter named @p0, @p1, ... in order
  /// (named for SQL Server, positional for Access).
  /// </summary>
  public static class CConnexion
  {
    public static DbConnection Open(DataBaseIGE _dbitype, String _connectionstring)
    {
      DbProviderFactory myFactory =
        DbProviderFactories.GetFactory(ConfigurationManager.AppSettings[_dbitype.ToString()]);
      DbConnection myConnection = myFactory.CreateConnection();
      myConnection.ConnectionString = _connectionstring;
      myConnection.Open();
      return myConnection;
    }

    /// <summary>
    /// The .MDB files (eCDF models, history) are always Access databases.
    /// </summary>
    public static DbConnection OpenMDB(String _file)
    {
      return Open(DataBaseIGE.dbiAccess,
                  String.Format(ConfigurationManager.AppSettings["MDB"], _file));
    }

    public static List<object[]> Select(DbConnection _connection, String _sql,
                                        params object[] _values)
    {
      List<object[]> myRows = new List<object[]>();
      using (DbCommand myCommand = CreateCommand(_connection, _sql, _values))
      using (DbDataReader myReader = myCommand.ExecuteReader())
      {
        while (myReader.Read())
        {
          object[] myRow = new object[myReader.FieldCount];
          myReader.GetValues(myRow);
          myRows.Add(myRow);
        }
      }
      return myRows;
    }

    public static int Execute(DbConnection _connection, String _sql, params object[] _values)
    {
      using (DbCommand myCommand = CreateCommand(_connection, _sql, _values))
        return myCommand.ExecuteNonQuery();
    }

    private static DbCommand CreateCommand(DbConnection _connection, String _sql,
                                           object[] _values)
    {
      DbCommand myCommand = _connection.CreateCommand();
      myCommand.CommandText = _sql;
      for (int i = 0; i < _values.Length; i++)
      {
        DbParameter myParameter = myCommand.CreateParameter();
        myParameter.ParameterName = "@p" + i;
        myParameter.Value = _values[i];
        myCommand.Parameters.Add(myParameter);
      }
      return myCommand;
    }
  }
}
