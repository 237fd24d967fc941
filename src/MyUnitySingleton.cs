using UnityEngine;

public class MyUnitySingleton : MonoBehaviour
{
	
	private static MyUnitySingleton instance;
	
	/// <summary>
	/// Runs in Awake, so the instance is set before any Start.
	/// </summary>
	void Awake()
	{
		if(instance != null && instance != this)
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

	public static MyUnitySingleton GetInstance()
	{
		return instance;
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
