/*
 * Pairs an SQL command text with its SQLite parameters; the parameterless constructor leaves both
 * null for later assignment.
 */
using System.Data.SQLite;

internal class QueryInfo
{
	internal string CommandText;
	internal SQLiteParameter[] SQLiteParameterList;

	internal QueryInfo(string commandText, SQLiteParameter[] parameters)
	{
		this.CommandText = commandText;
		this.SQLiteParameterList = parameters;
	}

	internal QueryInfo()
	{
	}
}
