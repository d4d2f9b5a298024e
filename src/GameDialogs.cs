/*
 * Shows the success, failure, pause, game-over and time-up panels, and handles the buttons that
 * leave or restart a scene. Each end-of-level dialog activates its panel and allBG, hides the
 * vehicle pads, sets TimeController.isGamePaused and requests a banner and an interstitial.
 * Success also raises the saved LevelOpen progress. Change_Camera_Angles steps the follow camera
 * through seven targets.
 */
using UnityEngine;
using SelteMex;

public class GameDialogs : GSSNetworkHandlerDelegate {

	int cash;
	
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;
	
	public GameObject siren;	
	
	public TextMesh timesuccess;
	public TextMesh timefail;
	public TextMesh tmcash;
	
	int[] timeToCompleteLevels={0,0,0,10,160,140,120,100,120,130,145,150,165};
	
	
	public GameObject btn_Paused;
	
	/// <summary>
	/// Static, so it survives reloads. Restarts alternate: the first shows an interstitial and sets
	/// it, the second only clears it.
	/// </summary>
	public static bool ads=false;
	
	int count;
	
	public  SmoothFollow sm;
	
	public GameObject joystickcontrols;
	
	public GameObject loading;
	
	
	// Use this for initialization
	void Start () {
		// timeScale is global and stays 0 after a dialog froze it, so each scene load restarts
		// time here.
		Time.timeScale=1f;
		
		MoPubAds.hideBanner();
		
		// GameObject.Find with a path only finds an active object.
		btn_Paused=GameObject.Find("excavatorcontrollers/pause");
		
		tmcash.text=PlayerPrefs.GetInt("Cash").ToString();
	}

	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowAdd()
	{
		btn_Paused.SetActive(false);
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	public void Dia_Success()
	{	
		MoPubAds.showBanner();
		TimeController.isGamePaused=true;
		if(Application.platform == RuntimePlatform.Android)
		{
		Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		success.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		
		// Stores the scene index minus one and only ever raises it: success in scene 5 saves 4
		// unless the saved value is already 4 or higher.
		if(PlayerPrefs.GetInt("LevelOpen")<Application.loadedLevel-1)
		{
			PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel-1);	
		}
	}
	
	public void Dia_Failed()
	{	
		MoPubAds.showBanner();
		TimeController.isGamePaused=true;
		
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	/// <summary>
	/// The pads take the opposite state of the panel. An interstitial is requested both when
	/// showing and when hiding.
	/// </summary>
	public void Dia_Paused(bool show)
	{
		paused.SetActive(show);
		allBG.SetActive(show);
		DisableVehControls(!show);
		if(show==true)
		{
			MoPubAds.showBanner();
		}
		
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	public void Dia_GameOver()
	{
		MoPubAds.showBanner();
		TimeController.isGamePaused=true;
		
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	public void Dia_TimesUp()
	{
		MoPubAds.showBanner();
		TimeController.isGamePaused=true;
		
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	
	/// <summary>
	/// true shows the gear, brake and race pads; false hides them.
	/// </summary>
	public void DisableVehControls(bool show)
	{
		gearpad.SetActive(show);
		breakpad.SetActive(show);
		racepad.SetActive(show);
	}
	
	public void Btn_Main()
	{
		Application.LoadLevel(0);
	}
	
	public void Btn_Restart()
	{
		
		
		// The scene swap takes effect after this frame, so the lines below still run.
		Application.LoadLevel(Application.loadedLevel);
		
		loading.SetActive(true);
		joystickcontrols.SetActive(false);
		
		if(ads==false)
		{
			MoPubAds.hideBanner();
			
		    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			ads=true;
			
			
		}else if(ads==true){
			
			ads=false;
		}
		
	}
	
	public void Btn_Next()
	{
		Application.LoadLevel(Application.loadedLevel+1);
		MoPubAds.hideBanner();
	}
	
	public void Btn_Resume()
	{
		Dia_Paused(false);
		MoPubAds.hideBanner();
		TimeController.isGamePaused=false;
		Time.timeScale = 1f;
	}
	
	/// <summary>
	/// Each call applies one target and advances count; count 6 applies SetTar7 and wraps to 0, so
	/// seven calls make a full cycle.
	/// </summary>
	public void Change_Camera_Angles()
	{
		if(count==0) {
		
			
			sm.SetTar1();
			
			count++;
			
			Debug.Log("90 degree in right direction");
		}
		
		else if(count==1) {
		
			
			sm.SetTar22();
			
			count++;
			
			Debug.Log("90 degree in up direction");
		}
		
		else if(count==2) {
		
			
			sm.SetTar3();
			
			count++;
			
			Debug.Log("90 degree in left direction");
		}
		
		else if(count==3) {
		
			
			sm.SetTar4();
			
			count++;
			
			Debug.Log("90 degree in back direction");
		}
		
		else if(count==4) {
		
			
			sm.SetTar5();
			
			count++;
			
			Debug.Log("90 degree in forward direction");
		}
		
		else if(count==5) {
		
			
			sm.SetTar6();
			
			
			count++;
			
			Debug.Log("90 degree in down direction");
		}
		
	else if(count==6) {
		
			
			sm.SetTar7();
			
			
			count=0;
			
		}
	}
	
	#region NetworkImpl
        
	 
        /// <summary>
        /// Failure passes null to init and success passes the response text.
        /// </summary>
        public override  void NetworkCallFailure (string errorMsg)
        {
            SelteMex.MelrovikAds.init(null);
        }

        public override void NetworkCallSuccess (string data)
        {
            SelteMex.MelrovikAds.init(data);
			
        }
        #endregion 
}
