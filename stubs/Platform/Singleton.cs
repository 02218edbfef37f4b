// Stand-in for the platform SDK's singleton holder.
public class Singleton<T> where T : new(){
	public static readonly T Instance = new T();
}
