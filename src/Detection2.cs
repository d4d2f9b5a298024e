/*
 * Handles the vehicle's parking and crash logic. Entering a trigger named as a parking zone snaps
 * the vehicle onto a reference object, makes its rigidbody kinematic and hides the driving
 * controls. Some zones also start LevelComplete, which shows the success dialog through
 * GameDialogs, pauses time and pays cash once. Counted collisions hide one life icon each, and the
 * last one shows the failure dialog and pauses time. The network callbacks pass their result on to
 * MelrovikAds.init.
 */
using UnityEngine;
using System.Collections;
using SelteMex;

public class Detection2 : GSSNetworkHandlerDelegate {
	
	/// <summary>
	/// Receives the result of the downward raycast made in Update.
	/// </summary>
	RaycastHit hit;
	public GameObject parking;
	public GameObject parking3;
	public GameObject parkingRef;
	public GameObject parkingRef2;
	public GameObject parkingRef4;
	
	bool parked;
	bool parked2;
	
	bool parked11;
	bool parked22;
	Camera cam;
	
	/// <summary>
	/// Lowered on each counted collision and only logged; lifeCount decides when the level fails.
	/// </summary>
	int life=150;
	
	public GameObject[] jalnotraLife;
	public AudioClip completeSound;
	public AudioClip crash;
	public Transform park;
	public Transform park2;
	public Transform parkTwo1;
	
	public Transform parkTwo2;
	
	int level;
	
	bool charbost;
	
	public TextMesh tmCash;
	
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	public GameObject arrow4;
	
	public static bool c2;
	
	public GameObject front;
	public GameObject hand;
	public GameObject woodsb;
	
	float direction=0f;
	float direction2=0f;
	
	public Transform target;
	public Transform parkk;
	public Transform parkk2;
	
	
		
	public GameObject parking22;
	public GameObject parking33;
	public GameObject parking44;
	
	public GameObject wall2;
	public GameObject liefs;
	
	public SmoothFollow sm;
	
	static bool cashPaid=false;
		
	bool parking3Done;
	bool parking2Done;
	bool parking4Done;
	
	bool parkingDone=false;
	
	public GameObject gamecontrol;
	public GameObject hukIcon;
	
	/// <summary>
	/// Set in the inspector and counted down to 1; a hit taken while it is 1 fails the level.
	/// </summary>
	public int lifeCount;
	
	/// <summary>
	/// Set by a counted collision so one contact costs one life; OnCollisionExit clears it.
	/// </summary>
	private bool isCollided;
	
	void Start ()
{
		// cashPaid is static and outlives a scene reload, so it is reset here to let this load pay
		// its cash reward.
		cashPaid=false;
		parked11=false;
		charbost=false;
		
		
		GameObject.FindWithTag ("pause").SetActive (true);
		level=Application.loadedLevel;
		// Cached so LevelComplete can reach the GameDialogs component on the main camera.
		cam=GameObject.FindWithTag("MainCamera").camera;
		
		failAdShown=false;
	}
	
	void Update ()
	{
		// While levelCompl stays true, LevelComplete is started again every frame; cashPaid below
		// keeps the payout to one.
		if(TimeController.levelCompl==true)
		{
			
			StartCoroutine("LevelComplete");
		}
		
		
		Vector3 up=transform.TransformDirection(Vector3.up);
		// Casts 20 units along the vehicle's local down axis.
		if(Physics.Raycast(transform.position, -up,out hit, 20))
		{
		}
		
	}
	
	/// <summary>
	/// Colliders are matched by exact name. Each zone except Parking5 has its own done flag, so it
	/// acts once per scene load.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		
		if(col.collider.name=="Parking" && parkingDone==false)
		{
			
			// Deactivating the trigger object keeps it from firing again.
			col.collider.gameObject.SetActive(false);
			
			// A kinematic rigidbody keeps physics from moving the vehicle off the snapped spot.
			rigidbody.isKinematic=true;
			
			arrow1.SetActive(false);
			
			gameObject.GetComponent<Rotation>().enabled=false;
			
			// Only x and z come from the reference, so the vehicle keeps its height: a reference
			// at (4,0,9) with the vehicle at y 1.2 gives (4,1.2,9).
			transform.position=new Vector3 (parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation=parkingRef.transform.rotation;
			
			hukIcon.SetActive(true);
			
			gamecontrol.SetActive(false);
			
			parkingDone=true;
		}
		
		
		if(col.collider.name=="Parking3" && parking3Done==false)
		{
			
			transform.position=new Vector3 (parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			transform.rotation=parkingRef.transform.rotation;
			
			col.collider.gameObject.SetActive(false);
			
			// Also turns on parking44 and arrow4 so the next zone is shown.
			TimeController.counter=2;
			
			rigidbody.isKinematic=true;
			
			arrow3.SetActive(false);
			arrow4.SetActive(true);
			
			parking44.SetActive(true);
			
			gamecontrol.SetActive(false);
			
			parking3Done=true;
		
		}
		
		
			// Snaps x and z only, keeps the current rotation and leaves the trigger active; the
			// done flag stops repeats.
			if(col.collider.name=="Parking2" && parking2Done==false)
			{
				
			transform.position=new Vector3 (parkingRef2.transform.position.x,transform.position.y,parkingRef2.transform.position.z);
			rigidbody.isKinematic=true;
			gamecontrol.SetActive(false);
			
				StartCoroutine("LevelComplete");
				
			parking2Done=true;
		}
		
		
		
		if(col.collider.name=="Parking4" && parking4Done==false)
		{
			parking44.SetActive(true);
			arrow3.SetActive(false);
			col.collider.gameObject.SetActive(false);
			
			rigidbody.isKinematic=true;
			
			
			gamecontrol.SetActive(false);
			
			transform.position=new Vector3 (parkingRef4.transform.position.x,transform.position.y,parkingRef4.transform.position.z);
			transform.rotation=parkingRef4.transform.rotation;
			
			parking4Done=true;
		}
		
			
		
		// No done flag here, so deactivating the trigger is the only thing that stops repeats.
		if(col.collider.name=="Parking5")
		{
				
			
			col.collider.gameObject.SetActive(false);
			
			rigidbody.isKinematic=true;
			
			gamecontrol.SetActive(false);
			
				transform.position=new Vector3 (parkingRef4.transform.position.x,transform.position.y,parkingRef4.transform.position.z);
			
				transform.rotation=parkingRef4.transform.rotation;
			
			StartCoroutine("LevelComplete");

		}
		
	}
	
	IEnumerator LevelComplete()
	{
		// WaitForSeconds uses scaled time, so a copy started after timeScale reaches 0 waits until
		// time runs again.
		yield return new WaitForSeconds(1.0f);
		
		
		rigidbody.isKinematic=true;
			
						
		audio.clip=completeSound;
		audio.PlayOneShot(completeSound);
		cam.GetComponent<GameDialogs>().Dia_Success();
		
		gamecontrol.SetActive(false);
		
		Time.timeScale=0f;
		
		if(cashPaid==false)
		{
		// GetInt gives 0 when Cash is unset; a saved 250 becomes 350.
		PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+100);
		tmCash.text=PlayerPrefs.GetInt("Cash").ToString();
		cashPaid=true;
		}
	}
	
	
	bool failAdShown;
	
	public AudioClip failSound;
	
	
	
 void OnCollisionEnter( Collision col) 
		{	
			 // Contacts with the listed tags cost nothing. isCollided ignores further hits until
			 // an exit clears it.
			 if (col.collider.tag!="ground" && col.collider.tag!="roadpatch" && col.collider.tag!="wood2" && col.collider.tag!="parkref" && !isCollided) 
			 {
				life--;
				 Debug.Log ("Bus Takra with Cone " +life);
				transform.audio.Play();
				
				 // lifeCount is a 1-based count into jalnotraLife, so lifeCount 3 hides icon 2. It
				 // must stay between 1 and the array length.
				 jalnotraLife[lifeCount-1].SetActive (false);

				if(lifeCount>1)
				{
					lifeCount--;	
				}
				
				else
				{
					GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
				
					Time.timeScale = 0;
				
					Debug.Log ("Bhai g dobara start karo");
			
				
					rigidbody.isKinematic = true;
			
			
					audio.clip=failSound;
					audio.PlayOneShot(failSound);
					
					
					// failAdShown keeps the failure interstitial to one request per scene load.
					if(failAdShown==false)
					{
						MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
						failAdShown=true;
					}
				}
					// Set on both branches, so even the failing hit blocks further counting.
					isCollided = true;
				
	        }
			
			
			if (col.collider.name=="cone")
			{
				Debug.Log("Bus Takra with Cone");
			}
			
		}
	
		
	 void OnCollisionExit( Collision col) 
		{	
			// Leaving any collider not tagged ground clears the flag, including the other excluded
			// tags.
			if(col.collider.tag != "ground")
			{
				isCollided = false;
			}
			
		}
		
		/// <summary>
		/// A failed call passes null to init and a successful one passes the response text.
		/// </summary>
		public override  void NetworkCallFailure (string errorMsg)
        {
            SelteMex.MelrovikAds.init(null);
        }

        public override void NetworkCallSuccess (string data)
        {
            SelteMex.MelrovikAds.init(data);
			
        }
}
