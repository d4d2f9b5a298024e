/*
 * Counts cleared blocks with three downward rays from offsets on the object; each pCube2 collider
 * hit gets a new texture, has its collider turned off, raises the shared counter and updates the
 * percentage text. It plays no animations or particles. Start resets the static counters and sets
 * a target per level, and reaching that target reveals the parking marker and arrow.
 */
using UnityEngine;

public class raycastTruck1 : MonoBehaviour
{
	public GameObject truckmud;
	public GameObject arrow;
	public Texture trexdifuse1;
	public GameObject t;
	public GameObject parking;
	public GameObject particalsL;
	public GameObject particalsR;
	RaycastHit hit;
	Ray ray;
	public GameObject truckBack;
	public GameObject truckBody;
	public Vector3 frontoffSets;
	public Vector3 frontoffSets2;
	public Vector3 frontoffSets3;
	bool check =false;
	bool check2=false;
	bool check3=false;
	/// <summary>
	/// Static, so it is the same count across every instance of this class.
	/// </summary>
	public static int counter=0;
	public int levelvalue;
	public static int perc;
	public TextMesh tmprogress;
	void Start () 
	{
		perc = 0;
		counter = 0;
		check = false;
		check2 = false;
		check3 = false ;
		// Scenes other than 4, 5, 7, 8, 10 and 11 keep the Inspector value.
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5) 
		{
			levelvalue = 84;
		} 
		else if (Application.loadedLevel == 7 || Application.loadedLevel == 8) 
		{
			levelvalue = 76;
		}
		else if (Application.loadedLevel == 10 || Application.loadedLevel == 11 ) 
		{
			levelvalue = 88;
		}


		
		
	}
	void Update()
	{
		Vector3 down = transform.TransformDirection (Vector3.down);
		Debug.DrawRay (transform.position + frontoffSets, down, Color.red);
		
		
		if (Physics.Raycast (transform.position + frontoffSets, down, out hit, 6)) {
			if(hit.collider.name == "pCube2")
			{
			hit.collider.gameObject.renderer.material.mainTexture=trexdifuse1;
			// With the collider off, no later ray counts this block again.
			hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				counter = counter + 1;
				Debug.Log("counter value"+counter);
			// Integer math: with levelvalue 84 and counter 5, 500/84 truncates to 5, so the text
			// reads "5 %".
			perc = Mathf.RoundToInt ((100*counter)/levelvalue);
			tmprogress.text=perc + " %";
			}
		}
		
		Debug.DrawRay (transform.position + frontoffSets2, down, Color.red);
		
		
		if (Physics.Raycast (transform.position + frontoffSets2, down, out hit, 6)) {
			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture=trexdifuse1;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				counter = counter + 1;
				Debug.Log("counter value"+counter);
				perc = Mathf.RoundToInt ((100*counter)/levelvalue);
				tmprogress.text=perc + " %";			
			}
			
		}	

		Debug.DrawRay (transform.position + frontoffSets3, down, Color.red);
		
		
		if (Physics.Raycast (transform.position + frontoffSets3, down, out hit, 6)) {
			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture=trexdifuse1;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				counter = counter + 1;
				Debug.Log("counter value"+counter);
				perc = Mathf.RoundToInt ((100*counter)/levelvalue);
				tmprogress.text=perc + " %";
			}
			
		}	
		
		// Only an exact match counts, checked after all three rays so it sees this frame's hits.
		if (counter == levelvalue) {
		
			parking.SetActive(true);
			arrow.SetActive(true);
			
		}
	}
	
	
}
