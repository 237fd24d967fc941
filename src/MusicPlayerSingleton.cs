using UnityEngine;

public class MusicPlayerSingleton : MonoBehaviour
{

	private static MusicPlayerSingleton instance;

	public static MusicPlayerSingleton GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// The first instance persists across scene loads and later copies destroy themselves.
	/// Runs in Awake, so GetInstance is set before any MusicManager's Start.
	/// </summary>
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}


		DontDestroyOnLoad(this.gameObject);
	}

	void Update()
	{

	}

}
