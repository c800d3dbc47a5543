/// <summary>
/// PlayerPrefs key names.
/// </summary>
public static class MyGamePrefs
{
	// Present once the first level has been won or failed.
	public static string Is_NewGame = "Is_NewGame";
}
