using UnityEngine;

/// <summary>
/// The one object of T is made on first use of instance and kept across scene loads. The static
/// instance is set before Init runs, because Init may read instance itself.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance = null;

	public static T instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject singletonObject = new GameObject(typeof(T).ToString());
				T component = singletonObject.AddComponent<T>();
				DontDestroyOnLoad(singletonObject);
				m_Instance = component;
				m_Instance.Init();
			}
			return m_Instance;
		}
	}

	public virtual void Init()
	{
	}
}
