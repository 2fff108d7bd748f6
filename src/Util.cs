/// <summary>
/// Graph API paths.
/// </summary>
public static class Util
{
	// The Graph path of a profile picture at that width and height.
	public static string GetPictureURL (string facebookID, int width, int height)
	{
		return "/" + facebookID + "/picture?width=" + width + "&height=" + height;
	}
}
