using SQLite;

/// <summary>
/// The moves database: opens the file and creates the Move table when it is not there.
/// </summary>
public class DataService
{
	public SQLiteConnection _connection;

	public DataService (string DatabaseName)
	{
		_connection = new SQLiteConnection (DatabaseName);
		_connection.CreateTable<Move> ();
	}
}
