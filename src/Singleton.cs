using UnityEngine;

/// <summary>
/// Base of the game's managers. instance is the scene's object of T, or, when the scene has none,
/// a new object kept across scene loads; Init runs once on whichever instance is handed out first.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if (_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
				(_instance as Singleton<T>).Init();
			}
			return _instance;
		}
	}

	public virtual void Init()
	{
	}
}
