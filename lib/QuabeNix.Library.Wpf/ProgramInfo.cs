namespace QuabeNix;

/// <summary>
/// The running program's info object.
/// </summary>
public abstract class ProgramInfo
{
	public static ProgramInfo Root { get; private set; }

	public static void Initialize<T>(bool value) where T : ProgramInfo, new()
	{
		// Null until called; each call replaces the previous root.
		Root = new T();
	}
}
