/*
 * Drives the vehicle scene that Example.LevelScene(5) builds through the host: physics events go
 * straight to the vehicle's scripts through SendMessage, frames are stepped with Host.Frame, and
 * the asserts read the dialogs on the main camera, PlayerPrefs, Time.timeScale and the MoPub and
 * SelteMex recorders. xUnit makes a new instance for each test, so each test gets a freshly built
 * scene from the field initializers, which run in textual order.
 */
using System;
using UnityEngine;
using SelteMex;
using Xunit;

public class LevelPlayTests : Play {
	Detection2 vehicle=Example.LevelScene(5);
	/// <summary>
	/// This must follow the vehicle field: Camera.main only finds the MainCamera-tagged camera,
	/// with its GameDialogs, once LevelScene has built it.
	/// </summary>
	GameDialogs dialogs=Camera.main.GetComponent<GameDialogs>();
	
	/// <summary>
	/// Each MonoBehaviour on the vehicle that defines the named method gets the call, public or
	/// not.
	/// </summary>
	void Send (string message,object value) { vehicle.gameObject.SendMessage(message,value); }
	void Enter (GameObject bay) { Send("OnTriggerEnter",bay.GetComponent<BoxCollider>()); }
	
	/// <summary>
	/// Every call adds a new box 50 units along x, tagged with the given name, so each hit arrives
	/// from a distinct collider.
	/// </summary>
	Collision With (string tag) {
		GameObject g=Example.Box(tag,new Vector3(50f,0f,0f));
		g.tag=tag;
		return new Collision { collider=g.GetComponent<BoxCollider>() };
	}
	
	/// <summary>
	/// With afterContactEnds, an OnCollisionExit from another new collider is sent before the hit.
	/// </summary>
	void Hit (string tag,bool afterContactEnds=false) {
		if(afterContactEnds) Send("OnCollisionExit",With(tag));
		Send("OnCollisionEnter",With(tag));
	}
	
	/// <summary>
	/// The active flag of each life icon in order; the crash test shows them lost from the last one
	/// back.
	/// </summary>
	bool[] Lives () { return Array.ConvertAll(vehicle.jalnotraLife,l => l.activeSelf); }
	
	[Fact]
	public void LevelStartRestoresTimeHidesBannerAndShowsCash () {
		Time.timeScale=0f;
		MoPubAds.showBanner();
		PlayerPrefs.SetInt("Cash",250);
		Host.Frame();
		Assert.True(Time.timeScale==1f && !MoPubAds.bannerShown);
		Assert.Equal("pause",dialogs.btn_Paused.name);
		Assert.Equal("250",dialogs.tmcash.text);
	}
	
	[Fact]
	public void BaysSnapTheVehicleOnceAndShowTheNext () {
		Enter(vehicle.parking);
		Vector3 bay=vehicle.parkingRef.transform.position;
		// Parking sends the vehicle to parkingRef's x and z at height 1, so it is expected at
		// (22,1,2), turned to face +x.
		Assert.Equal(new Vector3(bay.x,1f,bay.z),vehicle.transform.position);
		Assert.Equal(vehicle.parkingRef.transform.rotation,vehicle.transform.rotation);
		Assert.True(vehicle.rigidbody.isKinematic && vehicle.hukIcon.activeSelf);
		Assert.False(vehicle.parking.activeSelf || vehicle.gamecontrol.activeSelf || vehicle.arrow1.activeSelf || vehicle.GetComponent<Rotation>().enabled);
		vehicle.transform.position=Vector3.one;
		// A second entry into the same bay must leave the moved vehicle where it is.
		Enter(vehicle.parking);
		Assert.Equal(Vector3.one,vehicle.transform.position);
		Enter(vehicle.parking3);
		Assert.True(TimeController.counter==2 && vehicle.arrow4.activeSelf && vehicle.parking44.activeSelf && !vehicle.arrow3.activeSelf);
		Enter(GameObject.Find("Parking4"));
		Assert.Equal(vehicle.parkingRef4.transform.rotation,vehicle.transform.rotation);
	}
	
	[Fact]
	public void FinalBayOpensTheSuccessDialogAfterOneSecond () {
		PlayerPrefs.SetInt("Cash",250);
		Host.Frame();
		Enter(vehicle.GetComponent<raycastTruck>().parking);
		Example.Frames(45);
		Assert.False(dialogs.success.activeSelf);
		Example.Frames(10);
		Assert.True(dialogs.success.activeSelf && dialogs.allBG.activeSelf && TimeController.isGamePaused && MoPubAds.bannerShown && Time.timeScale==0f);
		Assert.False(dialogs.gearpad.activeSelf || vehicle.gamecontrol.activeSelf);
		Assert.Same(vehicle.completeSound,Assert.Single(vehicle.audio.played));
		Assert.Single(MoPubAds.interstitials);
		Assert.Equal(4,PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal("350",vehicle.tmCash.text);
	}
	
	[Fact]
	public void SuccessPaysOncePerLoadAndLevelOpenOnlyRises () {
		PlayerPrefs.SetInt("LevelOpen",8);
		Enter(GameObject.Find("Parking5"));
		Example.Frames(60);
		// Resuming and raising levelCompl again in the same scene must show the dialog again
		// without paying a second time.
		dialogs.Btn_Resume();
		TimeController.levelCompl=true;
		Example.Frames(60);
		Assert.True(dialogs.success.activeSelf && Time.timeScale==0f);
		Assert.Equal(100,PlayerPrefs.GetInt("Cash"));
		// A rebuilt scene 5 clears the old objects and routines; the reward is paid again, 100 to
		// 200, while a stored LevelOpen of 8 is not lowered to 4.
		Example.LevelScene(5);
		Example.Frames(60);
		Assert.Equal(200,PlayerPrefs.GetInt("Cash"));
		Assert.Equal(8,PlayerPrefs.GetInt("LevelOpen"));
	}
	
	[Fact]
	public void CrashesCostALifeEachUntilTheLastFails () {
		Host.Frame();
		// Hits from these tags cost no life.
		foreach(string tag in new[] { "ground", "roadpatch", "wood2", "parkref" })
			Hit(tag);
		Assert.Equal(new[] { true, true, true },Lives());
		Hit("cone");
		Hit("cone");
		// Two cone hits in a row and then an exit before a third leave exactly one life lost.
		Send("OnCollisionExit",With("ground"));
		Hit("cone");
		Assert.Equal(new[] { true, true, false },Lives());
		Hit("cone",true);
		Assert.False(dialogs.failed.activeSelf);
		Hit("cone",true);
		Assert.Equal(new[] { false, false, false },Lives());
		Assert.True(dialogs.failed.activeSelf && vehicle.rigidbody.isKinematic && Time.timeScale==0f);
		Assert.Contains(vehicle.failSound,vehicle.audio.played);
		Assert.Equal(2,MoPubAds.interstitials.Count);
		// A hit after failing still adds an interstitial, taking the count from 2 to 3.
		Hit("cone",true);
		Assert.Equal(3,MoPubAds.interstitials.Count);
	}
	
	[Fact]
	public void NetworkCallbacksStartTheAdSdk () {
		// Success passes its data to MelrovikAds.init and failure passes null, on the vehicle and
		// on the camera alike.
		vehicle.NetworkCallSuccess("vehicle data");
		vehicle.NetworkCallFailure("offline");
		dialogs.NetworkCallSuccess("camera data");
		dialogs.NetworkCallFailure("offline");
		Assert.Equal(new[] { "vehicle data", null, "camera data", null },MelrovikAds.inits);
	}
	
	[Fact]
	public void PauseHidesThePadsAndResumeBringsThemBack () {
		// Pausing hides the three pads; resuming brings them back and sets timeScale to 1 again,
		// even after it was set to 0.
		dialogs.Dia_Paused(true);
		Assert.True(dialogs.paused.activeSelf && dialogs.allBG.activeSelf && MoPubAds.bannerShown);
		Assert.False(dialogs.gearpad.activeSelf || dialogs.breakpad.activeSelf || dialogs.racepad.activeSelf);
		Time.timeScale=0f;
		dialogs.Btn_Resume();
		Assert.False(dialogs.paused.activeSelf || dialogs.allBG.activeSelf || MoPubAds.bannerShown);
		Assert.True(dialogs.gearpad.activeSelf && dialogs.breakpad.activeSelf && dialogs.racepad.activeSelf && Time.timeScale==1f);
	}
	
	[Fact]
	public void GameOverAndTimesUpOpenTheirDialogs () {
		dialogs.Dia_GameOver();
		Assert.True(dialogs.gameover.activeSelf && dialogs.allBG.activeSelf && TimeController.isGamePaused && !dialogs.gearpad.activeSelf);
		dialogs.Dia_TimesUp();
		Assert.True(dialogs.timesup.activeSelf);
		Assert.Equal(2,MoPubAds.interstitials.Count);
	}
	
	[Fact]
	public void SceneButtonsLoadTheirScenes () {
		dialogs.Btn_Restart();
		// Outside a frame the load unloads at once, so Find no longer sees the vehicle, while the
		// field keeps the dialogs readable.
		Assert.True(Application.loadedLevel==5 && GameObject.Find("vehicle")==null);
		Assert.True(dialogs.loading.activeSelf && !dialogs.joystickcontrols.activeSelf);
		dialogs.Btn_Restart();
		dialogs.Btn_Restart();
		Assert.Equal(2,MoPubAds.interstitials.Count);
		dialogs.Btn_Next();
		Assert.Equal(6,Application.loadedLevel);
		dialogs.Btn_Main();
		Assert.Equal(0,Application.loadedLevel);
	}
	
	[Fact]
	public void CameraStepsThroughSevenViewsAndWraps () {
		vehicle.transform.position=new Vector3(50f,1f,0f);
		Vector3[] views=new Vector3[9];
		for(int i=0;i<9;i++) {
			if(i>0) dialogs.Change_Camera_Angles();
			Example.Frames(150);
			views[i]=Camera.main.transform.position-vehicle.transform.position;
		}
		// Views 1 to 6 match SetTar1, SetTar22 and SetTar3 to SetTar6; view 7 returns to the start
		// view and view 8 wraps to view 1.
		Assert.True(views[1].x>5f && views[2].y>5f && views[3].x<-5f && views[4].z<-5f && views[5].z>5f && views[6].y<1f);
		Assert.True((views[7]-views[0]).magnitude<0.1f && (views[8]-views[1]).magnitude<0.1f);
		// The camera's forward must be opposite the unit offset, that is, looking at the vehicle.
		Assert.True((Camera.main.transform.rotation*Vector3.forward+views[8]*(1f/views[8].magnitude)).magnitude<0.01f);
	}
	
	[Fact]
	public void ShowAddHidesPauseAndAsksForAds () {
		Host.Frame();
		dialogs.ShowAdd();
		Assert.True(!dialogs.btn_Paused.activeSelf && MoPubAds.bannerShown);
		Assert.Single(MoPubAds.interstitials);
	}
}
