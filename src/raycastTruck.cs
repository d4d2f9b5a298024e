/*
 * Two downward rays from offsets on the truck count colliders named pCube2 as cleared blocks,
 * retexturing each one and showing progress as a percentage. Hits on polySurface17 play the return
 * animations after blocks were counted. Start resets the shared static counters and picks the
 * target count for the level, and reaching that target reveals the parking marker and arrow.
 */
using UnityEngine;

public class raycastTruck : MonoBehaviour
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
	
	bool check =false;
	bool check2=false;
	bool check3=false;

	public int levelvalue;
	/// <summary>
	/// Static and shared by every instance of this class; Start resets it to zero.
	/// </summary>
	public static int counter=0;
	public static int perc;
	public TextMesh tmprogress;
	void Start () 
	{
		counter = 0;
		perc = 0;
		check = false;
		check2 = false;
		check3 = false ;

		// Targets are chosen by scene index; other scenes keep the Inspector value of levelvalue.
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5) 
		{
			levelvalue = 36;
		} 
		else if (Application.loadedLevel == 7 || Application.loadedLevel == 8) 
		{
			levelvalue = 38;
		}
		else if (Application.loadedLevel == 10) 
		{
			levelvalue = 44;
		}




		
	}
	void Update()
	{
		Vector3 down = transform.TransformDirection (Vector3.down);
		Debug.DrawRay (transform.position + frontoffSets, down, Color.red);
		
		
		if (Physics.Raycast (transform.position + frontoffSets, down, out hit, 6)) {
						 
			Debug.Log(hit.collider.name);
			
			
			
			
			if(hit.collider.name=="polySurface17")
			{
				Debug.Log("polySurface17");
				check3 = false;
				check = false;
				// check2 records that blocks were counted since the last return, so the return
				// animations play once per visit.
				if(check2==true)
				{
					truckBack.animation.Play("truckBackPartAnim2");	
					truckBody.animation.Play("truckBodyAnim2");
					check2 = false;
				}
			}
			if (hit.collider.name == "pCube2") {
				Debug.Log("pCube");
			
				// Disabling the box collider stops later rays from counting this block again.
				hit.collider.gameObject.renderer.material.mainTexture=trexdifuse1;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				counter = counter + 1;
				// Integer division truncates before rounding: with levelvalue 36 and counter 1,
				// 100/36 gives 2, shown as "2 %".
				perc = Mathf.RoundToInt ((100*counter)/levelvalue);
				tmprogress.text=perc + " %";
			
				Debug.Log("counter value"+counter+"perc % value"+perc);
				
				Debug.Log("counter value onnnnnn");
					particalsL.SetActive(true);
			   	 	particalsR.SetActive(true);
					check2 = true;
				// Only the front ray shrinks the mud, by 0.03 on x and z and 1.0 on y per block.
				truckmud.transform.localScale -= new Vector3(0.015f,0.5f, 0.015f);
					truckmud.transform.localScale -= new Vector3(0.015f,0.5f, 0.015f);
					// check3 keeps the forward animations from restarting on every block until
					// polySurface17 resets it.
					if(check3==false)
					{
					truckBack.animation.Play("truckbackPartAnim");	
					truckBody.animation.Play("truckBodyAnim");
					check3 = true;

					}
				
			}

		}


		Debug.DrawRay (transform.position + frontoffSets2, down, Color.red);
		
		
		if (Physics.Raycast (transform.position + frontoffSets2, down, out hit, 6)) {		

			if(hit.collider.name=="polySurface17")
			{
				Debug.Log("polySurface1722");
				
				check = false;
				check3 = false;
				if(check2==true)
				{
					truckBack.animation.Play("truckBackPartAnim2");	
					truckBody.animation.Play("truckBodyAnim2");
					check2 = false;
				}
			}
			if (hit.collider.name == "pCube2") {
				Debug.Log("pCube222222");
				
				
				hit.collider.gameObject.renderer.material.mainTexture=trexdifuse1;
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				counter = counter + 1;
				particalsL.SetActive(true);
				particalsR.SetActive(true);
				perc = Mathf.RoundToInt ((100*counter)/levelvalue);
				tmprogress.text=perc + " %";

				Debug.Log("counter value"+counter+"perc % value"+perc);
				
					check2 = true;
					if(check3==false)
					{
						truckBack.animation.Play("truckbackPartAnim");	
						truckBody.animation.Play("truckBodyAnim");
						check3 = true;
						
					}
				
			}
						
		}		
							
		
				// Checked every frame, so once the count reaches the target the finish objects are
				// set again each frame.
				if (counter == levelvalue) {
						particalsL.SetActive(false);
						particalsR.SetActive(false);
						truckmud.SetActive(false);
						parking.SetActive(true);
						arrow.SetActive(true);
						

				}
		}
	

	
}
