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
	/// GetInstance is null until a Start has run.
	/// </summary>
	void Start()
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
