/*
 * A whale that swims straight across the screen, loses health on left-clicks and pays out score
 * and money when killed. Start passes the object to GameController.RespawnWhale. Update moves it
 * toward dest and calls setPosition once it gets there, which resets health for the current map
 * and picks a new side, size, height and depth. OnMouseOver takes the gun level and map index from
 * PlayerPrefs and adds to the "money" key in PlayerPrefs as well as calling the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class Whale : MonoBehaviour {
	
	private float currentHp;
	public GameObject hpBar;
	public Vector3 dest;
	private bool move;
	private int maxHp;
	public SoundsController sounds;
	
	// Use this for initialization
	void Start () {
		Camera.main.GetComponent<GameController>().RespawnWhale(gameObject);
		sounds = GameObject.Find("Audio").GetComponent<SoundsController>();

	}
	
	// Update is called once per frame
	void Update () {
		
		if (move) 
		{
			// At 5 units per second, a 24-unit crossing from x 12 to x -12 takes about 4.8
			// seconds.
			transform.position = Vector3.MoveTowards(transform.position, dest, Time.deltaTime * 5);
		}
		// An exact equality test works because MoveTowards returns dest itself once the remaining
		// distance is within one step.
		if (transform.position == dest)
		{
			setPosition();
		}
	}
	
	
	void OnMouseOver()
	{
		if (Input.GetKeyDown("mouse 0") && currentHp > 0)
		{
			// Gun 0 is treated as gun 1, because level 0 would multiply the damage down to zero.
			if (PlayerPrefs.GetInt("currentGun") == 0)
				PlayerPrefs.SetInt("currentGun", 1);
			// Damage is gun × 25 × 1.5^gun. Gun 1 deals 37.5, so a 100 HP whale on map 0 dies on
			// the third click. Gun 2 deals 112.5.
			currentHp -= (PlayerPrefs.GetInt("currentGun")*25*Mathf.Pow(1.5f,PlayerPrefs.GetInt("currentGun")));
			sounds.shootWhale();
			// This reduces to currentHp / maxHp. For example, 62.5 / 100 fills 0.625. The division
			// is float because currentHp is a float.
			hpBar.GetComponent<Image>().fillAmount = 1 - ((-currentHp / maxHp) + 1);
			
			
			if (currentHp <= 0)
			{
				sounds.dieWhale();
				switch(PlayerPrefs.GetInt("currentMap"))
				{
				case 0: 
					Camera.main.GetComponent<GameController>().increaseScore(25);
					Camera.main.GetComponent<GameController>().increaseMoney(5);
					PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 5);
				break;
				case 1: 
					Camera.main.GetComponent<GameController>().increaseScore(40);
					Camera.main.GetComponent<GameController>().increaseMoney(10);
					PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 10);
				break;
				case 2: 
					Camera.main.GetComponent<GameController>().increaseScore(100);
					Camera.main.GetComponent<GameController>().increaseMoney(20);
					PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 20);
				break;
				}
				gameObject.SetActive(false);
				Camera.main.GetComponent<GameController>().RespawnWhale(gameObject);
			}
			else
			{
				Camera.main.GetComponent<GameController>().increaseScore(10);
			}
		}
	}
	
	public void setPosition()
	{
		move = true;
		// A map index outside 0–2 leaves both HP values as they were.
		switch(PlayerPrefs.GetInt("currentMap"))
		{
			case 0: 
				maxHp = 100;
				currentHp = 100;
			break;
			case 1: 
				maxHp = 250;
				currentHp = 250;
			break;
			case 2: 
				maxHp = 700;
				currentHp = 700;
			break;
		}
		hpBar.GetComponent<Image>().fillAmount = 1 - ((-currentHp / maxHp) + 1);
		
		// The integer Random.Range excludes its upper bound, so this picks 0 or 1. Case 1 mirrors
		// case 0 by flipping the x scale and the health bar, and it swims left to right.
		switch (Random.Range(0, 2))
		{
		case 0:
			// rn is scoped to the whole switch, so case 1 reuses it without declaring it again.
			float rn = Random.Range(0.7f,1.2f);
			hpBar.transform.localScale = new Vector3(1,1,1);
			transform.localScale = new Vector3(Mathf.Abs(rn), Mathf.Abs(rn), rn);
			// Whales scaled above 1 may use heights from -4. Smaller ones stay between -0.86 and
			// 3.7.
			if (rn > 1)
			{
				rn = Random.Range(-4f,3.7f);
				// Scales above 1 are placed at z -4, and others at z -1.
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					transform.position = new Vector3(12,rn,-4);
				}
				else
				{
					transform.position = new Vector3(12,rn,-1);
				}
				rn = Random.Range(-4f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					dest = new Vector3(-12,rn,-4); 
				}
				else
				{
					dest = new Vector3(-12,rn,-1);
				}
			}
			else
			{
				rn = Random.Range(-0.86f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					transform.position = new Vector3(12,rn,-4);
				}
				else
				{
					transform.position = new Vector3(12,rn,-1);
				}
				rn = Random.Range(-0.86f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					dest = new Vector3(-12,rn,-4); 
				}
				else
				{
					dest = new Vector3(-12,rn,-1);
				}
			}
		break;
		case 1: 
			rn = Random.Range(0.7f,1.2f);
			hpBar.transform.localScale = new Vector3(-1,1,1);
			transform.localScale = new Vector3(-Mathf.Abs(rn), Mathf.Abs(rn), rn);
			if (rn > 1)
			{
				rn = Random.Range(-4f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					transform.position = new Vector3(-12,rn,-4);
				}
				else
				{
					transform.position = new Vector3(-12,rn,-1);
				}
				rn = Random.Range(-4f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					dest = new Vector3(12,rn,-4); 
				}
				else
				{
					dest = new Vector3(12,rn,-1);
				}
			}
			else
			{
				rn = Random.Range(-0.86f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					transform.position = new Vector3(-12,rn,-4);
				}
				else
				{
					transform.position = new Vector3(-12,rn,-1);
				}
				rn = Random.Range(-0.86f,3.7f);
				if (Mathf.Abs(transform.localScale.y) > 1)
				{
					dest = new Vector3(12,rn,-4); 
				}
				else
				{
					dest = new Vector3(12,rn,-1);
				}
			}
		break;
		}
	}
}
