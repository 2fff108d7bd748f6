using System.Collections.Generic;

/// <summary>
/// The stores answer that FBHolder.requestHttp maps with JsonMapper.
/// </summary>
public class Users
{
	public string status;
	public List<UsersResult> result;
}

public class UsersResult
{
	public int id;
	public string name;
}
