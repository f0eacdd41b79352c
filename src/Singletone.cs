/// <summary>
/// Base of every manager: Instance is created on first use and shared from then on.
/// </summary>
public class Singletone<T> where T : class, new()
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
