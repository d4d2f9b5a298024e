/*
 * Runs the level menu. Awake clamps the saved LevelOpen (0 becomes 1, 11 becomes 10) and caches
 * it. Each frame Update enables the colliders of the first levelOpen level objects, hides their
 * sprites, and raycasts from the mouse. A click loads the scene named after the hit collider, or
 * handles the back, left and right buttons.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	
	public bool check;
	RaycastHit hit;
	public GameObject[] levels;
	public GameObject backBtn;
	public int levelOpen;
	public AudioClip bsound;
	public GameObject loading;
	
	public GameObject left;
	public GameObject rite;
	
	public GameObject secpart1;
	public GameObject secpart2;
	
	public GameObject lev;
	
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	void Awake()
	{
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		// GetInt returns 0 when LevelOpen was never saved.
		if(PlayerPrefs.GetInt("LevelOpen")==0)
		{
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		
		
		if(PlayerPrefs.GetInt("LevelOpen")==11)
		{
			PlayerPrefs.SetInt("LevelOpen",10);
		}
		
		levelOpen=PlayerPrefs.GetInt("LevelOpen");
	}
	
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android)
		{
				
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject=exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");	
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel-2);
		}
		}
		
		
		// levels must hold at least levelOpen entries; levelOpen 3 enables levels 0 to 2.
		for(int i=0;i<levelOpen;i++)
		{	
			levels[i].GetComponent<BoxCollider>().enabled=true;
			levels[i].GetComponent<SpriteRenderer>().enabled=false;
		}
		
		check=Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		
		if(check && Input.GetMouseButtonDown (0))
		{
			audio.PlayOneShot(bsound);
			
			// Any collider other than the three navigation buttons is treated as a level, and its
			// name is the scene loaded.
			if(hit.collider!=null && hit.collider.gameObject!=backBtn && hit.collider.gameObject!=left && hit.collider.gameObject!=rite)
			{
				
				loading.SetActive(true);
				Application.LoadLevel(hit.collider.name);
				
			}
			
			if(hit.collider.gameObject==backBtn)
			{
				Application.LoadLevel (Application.loadedLevel-2);
			}
		
			if(hit.collider.gameObject==left)
			{
				secpart1.SetActive(false);
				lev.SetActive(true);
				
			}
			
			if(hit.collider.gameObject==rite)
			{
				secpart1.SetActive(true);
				secpart1.animation.Play();
				lev.SetActive(false);
				// del hides lev again one second later.
				StartCoroutine("del");
			}
		}
	}
	
	IEnumerator del()
	{
		yield return new WaitForSeconds(1f);
		lev.SetActive(false);
		
	}
}
