using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class collider : MonoBehaviour
{

	public virtual void Start()
	{
	}
	
	
	/// <summary>
	/// Logs every trigger contact, but plays the "boat" clip only when the other object's name is
	/// exactly "collider".
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log(("TRIGGER " + gameObject.name) + " with " + other.gameObject.name);
		if (other.gameObject.name == "collider")
		{
			animation.Play("boat");
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class collider2 : MonoBehaviour
{

	public virtual void Start()
	{
	}
	
	
	/// <summary>
	/// Same check as collider, without logging; plays "boat2" instead.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "collider")
		{
			animation.Play("boat2");
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class collider3 : MonoBehaviour
{

	public virtual void Start()
	{
	}
	
	
	/// <summary>
	/// Same check again, playing "boat3".
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "collider")
		{
			animation.Play("boat3");
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class fps : MonoBehaviour
{
	
	public GUIText eh;
	
	public int m_frameCounter;
	
	public float m_timeCounter;
	
	public float m_lastFramerate;
	
	public float m_refreshTime;
	
	public string apiv;
	
	
	public virtual void Start()
	{
		m_frameCounter = 0;
		m_timeCounter = 0;
		m_lastFramerate = 0;
		m_refreshTime = 0.5f;
	}
	
	
	/// <summary>
	/// Frames and elapsed time build up until the window reaches m_refreshTime, then the average
	/// rate is taken. For example, 30 frames over 0.5 s gives 60. The label is rewritten every
	/// frame with the last computed value.
	/// </summary>
	public virtual void Update()
	{
		if (m_timeCounter < m_refreshTime)
		{
			m_timeCounter = m_timeCounter + Time.deltaTime;
			m_frameCounter = m_frameCounter + 1;
		}
		else
		{
			// The int count divided by the float time gives a float rate. The frame that closes
			// the window is not counted, and both counters restart from zero.
			m_lastFramerate = UnityBuiltins.parseFloat(m_frameCounter / m_timeCounter);
			m_frameCounter = 0;
			m_timeCounter = 0;
		}
		eh.text = string.Empty + m_lastFramerate;
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class kill : MonoBehaviour
{
	
	public Transform iRadar;
	
	
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		// While clearing, any object past z 2000 is destroyed and mult's spawn state is put back
		// to its Start values, so terrain generation restarts at z 2000.
		if (HealthBar.clearing)
		{
			if (gameObject.transform.position.z > 2000)
			{
				Object.Destroy(gameObject);
				mult.n = 0;
				mult.gap = 2000;
			}
		}
		if (gameObject.name.Equals("Terrain(Clone)"))
		{
			// A terrain tile is removed once the radar is 2100 past its origin. Lowering mult.n
			// lets mult spawn a replacement further ahead.
			if (iRadar.gameObject.transform.position.z > (gameObject.transform.position.z + 2100))
			{
				mult.n--;
				Object.Destroy(gameObject);
				Debug.Log("KILLING " + gameObject.name);
			}
		}
		if (gameObject.name.Equals("Plane(Clone)"))
		{
			if (iRadar.gameObject.transform.position.z > (gameObject.transform.position.z + 1100))
			{
				Object.Destroy(gameObject);
				Debug.Log("KILLING " + gameObject.name);
			}
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class mult : MonoBehaviour
{
	
	public Transform terrain;
	
	public Transform plane;
	
	
	[System.NonSerialized]
	public static int n;
	
	[System.NonSerialized]
	public static int gap;
	
	
	public virtual void Start()
	{
		n = 0;
		gap = 2000;
	}
	
	
	/// <summary>
	/// Keeps two terrain tiles ahead, each 2000 further on. From gap 2000, tiles are placed at z
	/// 2000 and 4000, and gap ends at 6000. Each plane sits at x 1000 and half a tile further in z,
	/// just above the terrain.
	/// </summary>
	public virtual void Update()
	{
		if (n < 2)
		{
			HealthBar.clearing = false;
			Instantiate(terrain, new Vector3(0, 0, gap), Quaternion.identity);
			Instantiate(plane, new Vector3(1000, 0.1f, gap + 1000), Quaternion.identity);
			gap = gap + 2000;
			n = n + 1;
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class obstacles : MonoBehaviour
{
	
	public Transform tree;
	
	public Transform tree2;
	
	public Transform sign;
	
	public Transform sign2;
	
	public Transform bridge;
	
	public Transform boat1;
	
	public int rand;
	
	[System.NonSerialized]
	public static int ono;
	
	[System.NonSerialized]
	public static int gap;
	
	public int ogap;
	
	
	public virtual void Start()
	{
		ono = 0;
		gap = 500;
		ogap = 300;
	}
	
	
	public virtual void Update()
	{
		// Spawns at most ten obstacles while not clearing, starting at z 500 and spaced ogap (300)
		// apart. Each spawn adds 2 to the shared speed while it is below 180.
		if ((ono < 10) && !HealthBar.clearing)
		{
			if (accelerometer.speed < 180)
			{
				accelerometer.speed = accelerometer.speed + 2;
			}
			// Weights for a roll from 0 to 999: tree2 20%, sign2 10%, boat1 25%, bridge 10%, tree
			// 25%, sign 10%.
			rand = Random.Range(0, 1000);
			if (rand < 200)
			{
				Instantiate(tree2, new Vector3(957, 0, gap), Quaternion.identity);
			}
			else if (rand < 300)
			{
				Instantiate(sign2, new Vector3(993, 5, gap), Quaternion.identity);
			}
			else if (rand < 550)
			{
				Instantiate(boat1, new Vector3(1095, 0, gap), Quaternion.identity);
			}
			else if (rand < 650)
			{
				Instantiate(bridge, new Vector3(966, 0, gap), Quaternion.Euler(0, 90, 0));
			}
			else if (rand < 900)
			{
				Instantiate(tree, new Vector3(957, 0, gap), Quaternion.identity);
			}
			else
			{
				Instantiate(sign, new Vector3(993, 5, gap), Quaternion.identity);
			}
			gap = gap + ogap;
			ono = ono + 1;
		}
	}
	
	
	public virtual void Main()
	{
	}
	
}
[System.Serializable]
public class textsize : MonoBehaviour
{

	public virtual void Start()
	{
		// Integer division scales the font to a twelfth of the screen height. For example, 1080
		// gives 90.
		gameObject.guiElement.guiText.fontSize = Screen.height / 12;
	}
	
	
	public virtual void Update()
	{
	}
	
	
	public virtual void Main()
	{
	}
	
}
