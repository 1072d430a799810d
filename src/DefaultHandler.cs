/// <summary>
/// Keeps the one instance of a plain handler class, made on first use.
/// </summary>
public class DefaultHandler<T> where T : class, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
