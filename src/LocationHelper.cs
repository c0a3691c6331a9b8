using UnityEngine;

/// <summary>
/// Where the game's shipped files are.
/// </summary>
public class LocationHelper
{
	/// <summary>
	/// The WWW URL of a file under StreamingAssets, path starting with a separator, as in
	/// "/assets/bytes/character.byte". Where streamingAssetsPath is already a URL (the jar:file://
	/// of an Android package) the path is appended to it; otherwise it is a folder, and the result
	/// is a file:// URL with forward slashes, e.g. "file:///game/StreamingAssets/assets/bytes/a.byte".
	/// </summary>
	public static string GetLoadFileURL(string path)
	{
		string root = Application.streamingAssetsPath;
		if (root.Contains("://"))
		{
			return root + path.Replace('\\', '/');
		}
		string full = (root + path).Replace('\\', '/');
		if (!full.StartsWith("/"))
		{
			full = "/" + full;
		}
		return "file://" + full;
	}
}
