/// <summary>
/// A process-wide flag, true until code clears it; it is never saved.
/// </summary>
public static class Tutorial
{
	public static bool isFirstTime = true;
}
