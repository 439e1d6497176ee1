/// <summary>
/// One instance for the whole run, kept across scene loads. loadName names the scene that
/// loadingScene opens next.
/// </summary>
public class Global
{
	private static Global instance;

	public string loadName;

	public static Global GetInstance ()
	{
		if (instance == null) {
			instance = new Global ();
		}
		return instance;
	}
}
