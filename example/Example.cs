using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scripts: builds the objects of a scene in code, as Unity
/// would load them from the scene files, plays them frame by frame through the stand-in engine and
/// sends the physics events.
/// </summary>
public static class Example {

	static void Main () {
		PlayerPrefs.SetInt("LevelOpen",3);
		PlayerPrefs.SetInt("Cash",250);
		
		LevelSelection menu=LevelSelectionScene();
		Host.Frame();
		Click(menu.levels[2]);
		Debug.Log("loading shown: "+menu.loading.activeSelf+"; scene asked for: "+Application.loadedLevelName);
		
		// The build settings put level n at scene n+2.
		Detection2 vehicle=LevelScene(int.Parse(Application.loadedLevelName.Substring("Level".Length))+2);
		GameDialogs dialogs=Camera.main.GetComponent<GameDialogs>();
		raycastTruck truck=vehicle.GetComponent<raycastTruck>();
		Drive(vehicle.transform,18);
		Debug.Log("progress: "+truck.tmprogress.text);
		
		dialogs.Change_Camera_Angles();
		Host.Frame();
		
		Collision cone=new Collision { collider=GameObject.Find("cone").GetComponent<BoxCollider>() };
		vehicle.gameObject.SendMessage("OnCollisionEnter",cone);
		vehicle.gameObject.SendMessage("OnCollisionExit",cone);
		
		vehicle.gameObject.SendMessage("OnTriggerEnter",truck.parking.GetComponent<BoxCollider>());
		Frames(60);
		
		Debug.Log("Cash "+PlayerPrefs.GetInt("Cash")+", LevelOpen "+PlayerPrefs.GetInt("LevelOpen")+", lives left "+System.Array.FindAll(vehicle.jalnotraLife,l => l.activeSelf).Length);
		Debug.Log("success "+dialogs.success.activeSelf+", failed "+dialogs.failed.activeSelf+", paused "+dialogs.paused.activeSelf);
		Debug.Log("Time.timeScale "+Time.timeScale+", scene "+Application.loadedLevel);
	}
	
	/// <summary>
	/// Scene 2, the level selection: ten locked level buttons named after their scenes, the back,
	/// left and right buttons and the main camera in front of them.
	/// </summary>
	public static LevelSelection LevelSelectionScene () {
		Application.LoadLevel(2);
		MainCamera(new Vector3(0f,0f,-10f));
		LevelSelection menu=new GameObject("levelselection").AddComponent<LevelSelection>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.bsound=new AudioClip();
		menu.levels=new GameObject[10];
		for(int i=0;i<10;i++) {
			menu.levels[i]=Box("Level"+(i+1),new Vector3(i*2f,0f,0f));
			menu.levels[i].GetComponent<BoxCollider>().enabled=false;
			menu.levels[i].AddComponent<SpriteRenderer>();
		}
		menu.backBtn=Box("back",new Vector3(0f,-4f,0f));
		menu.left=Box("left",new Vector3(4f,-4f,0f));
		menu.rite=Box("right",new Vector3(8f,-4f,0f));
		menu.loading=Hidden("loading");
		menu.secpart1=Hidden("secpart1");
		menu.secpart1.AddComponent<Animation>();
		menu.lev=new GameObject("lev");
		return menu;
	}
	
	/// <summary>
	/// A level scene: the vehicle with its truck's two rays over 36 ground tiles, the main camera
	/// following it, the pause button, dialogs, pads, lives, texts, arrows, bays and a cone.
	/// </summary>
	public static Detection2 LevelScene (int scene) {
		Application.LoadLevel(scene);
		GameObject pause=new GameObject("pause");
		pause.tag="pause";
		pause.transform.parent=new GameObject("excavatorcontrollers").transform;
		
		GameObject vehicle=new GameObject("vehicle");
		vehicle.transform.position=new Vector3(0f,1f,0f);
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<Rotation>();
		vehicle.AddComponent<AudioSource>();
		Detection2 d=vehicle.AddComponent<Detection2>();
		d.completeSound=new AudioClip();
		d.failSound=new AudioClip();
		d.lifeCount=3;
		d.jalnotraLife=new[] { new GameObject("life1"), new GameObject("life2"), new GameObject("life3") };
		d.tmCash=new GameObject("cash").AddComponent<TextMesh>();
		d.gamecontrol=new GameObject("controls");
		d.arrow1=new GameObject("arrow1");
		d.arrow2=Hidden("arrow2");
		d.arrow3=new GameObject("arrow3");
		d.arrow4=Hidden("arrow4");
		d.hukIcon=Hidden("hook");
		d.parking44=Hidden("parking44");
		d.parking=Box("Parking",new Vector3(20f,0f,0f));
		d.parking3=Box("Parking3",new Vector3(20f,0f,10f));
		Box("Parking4",new Vector3(20f,0f,20f));
		Box("Parking5",new Vector3(20f,0f,30f));
		d.parkingRef=Place("parkingRef",new Vector3(22f,0f,2f),new Vector3(1f,0f,0f));
		d.parkingRef2=Place("parkingRef2",new Vector3(-22f,0f,22f),-Vector3.forward);
		d.parkingRef4=Place("parkingRef4",new Vector3(24f,0f,24f),new Vector3(-1f,0f,0f));
		Box("cone",new Vector3(-20f,0f,0f));
		
		GameObject cam=MainCamera(new Vector3(0f,4f,-8f)).gameObject;
		SmoothFollow follow=cam.AddComponent<SmoothFollow>();
		follow.target=vehicle.transform;
		GameDialogs dialogs=cam.AddComponent<GameDialogs>();
		dialogs.sm=d.sm=follow;
		dialogs.success=Hidden("success");
		dialogs.failed=Hidden("failed");
		dialogs.timesup=Hidden("timesup");
		dialogs.gameover=Hidden("gameover");
		dialogs.paused=Hidden("paused");
		dialogs.allBG=Hidden("background");
		dialogs.gearpad=new GameObject("gearpad");
		dialogs.breakpad=new GameObject("breakpad");
		dialogs.racepad=new GameObject("racepad");
		dialogs.joystickcontrols=new GameObject("joystick");
		dialogs.loading=Hidden("loading");
		dialogs.tmcash=d.tmCash;
		
		raycastTruck truck=vehicle.AddComponent<raycastTruck>();
		truck.frontoffSets=new Vector3(-1f,0f,0f);
		truck.frontoffSets2=new Vector3(1f,0f,0f);
		truck.trexdifuse1=new Texture();
		truck.tmprogress=new GameObject("progress").AddComponent<TextMesh>();
		truck.truckmud=new GameObject("mud");
		truck.particalsL=Hidden("particlesL");
		truck.particalsR=Hidden("particlesR");
		truck.truckBack=new GameObject("truckBack");
		truck.truckBack.AddComponent<Animation>();
		truck.truckBody=new GameObject("truckBody");
		truck.truckBody.AddComponent<Animation>();
		truck.arrow=d.arrow2;
		truck.parking=Box("Parking2",new Vector3(-20f,0f,20f));
		truck.parking.SetActive(false);
		Tiles(new[] { -1f, 1f },18);
		return d;
	}
	
	/// <summary>
	/// Rows of ground tiles "pCube2", one a unit along z from 0, on "polySurface17" ground.
	/// </summary>
	public static void Tiles (float[] rows,int length) {
		Box("polySurface17",new Vector3(0f,-1f,0f)).GetComponent<BoxCollider>().size=new Vector3(10f,1f,200f);
		foreach(float x in rows)
			for(int z=0;z<length;z++) {
				GameObject tile=Box("pCube2",new Vector3(x,0f,z));
				tile.GetComponent<BoxCollider>().size=new Vector3(1f,0.2f,1f);
				tile.AddComponent<Renderer>();
			}
	}
	
	public static void Frames (int count) {
		for(int i=0;i<count;i++)
			Host.Frame();
	}
	
	/// <summary>
	/// Clicks the button in one frame; the main camera's x and y are 0, so the pointer stands at the
	/// button's x and y.
	/// </summary>
	public static void Click (GameObject button) {
		Input.mousePosition=button.transform.position;
		Input.mouseButtonDown=0;
		Host.Frame();
	}
	
	/// <summary>
	/// Plays the frames, moving the vehicle a unit forward after each.
	/// </summary>
	public static void Drive (Transform vehicle,int frames) {
		for(int i=0;i<frames;i++) {
			Host.Frame();
			vehicle.position+=Vector3.forward;
		}
	}
	
	public static Camera MainCamera (Vector3 at) {
		GameObject cam=new GameObject("Main Camera");
		cam.tag="MainCamera";
		cam.transform.position=at;
		return cam.AddComponent<Camera>();
	}
	
	public static GameObject Box (string name,Vector3 at) {
		GameObject g=Place(name,at,Vector3.forward);
		g.AddComponent<BoxCollider>();
		return g;
	}
	
	static GameObject Place (string name,Vector3 at,Vector3 facing) {
		GameObject g=new GameObject(name);
		g.transform.position=at;
		g.transform.rotation=Quaternion.LookRotation(facing);
		return g;
	}
	
	public static GameObject Hidden (string name) {
		GameObject g=new GameObject(name);
		g.SetActive(false);
		return g;
	}
}
