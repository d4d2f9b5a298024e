/*
 * Checks the level selection scene from Example.LevelSelectionScene, along with Mybutton's pointer
 * hit test and PathShow's gizmo lines, by stepping Host.Frame and setting Input fields by hand.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Play {
	LevelSelection menu;
	
	/// <summary>
	/// LevelOpen is stored before the scene is built, and one frame lets the menu's Start read it.
	/// </summary>
	void Open (int stored) {
		PlayerPrefs.SetInt("LevelOpen",stored);
		menu=Example.LevelSelectionScene();
		Host.Frame();
	}
	
	[Theory]
	[InlineData(0,1)]
	[InlineData(3,3)]
	[InlineData(11,10)]
	public void StoredLevelsOpenTheirButtons (int stored,int open) {
		Open(stored);
		Assert.Equal(open,PlayerPrefs.GetInt("LevelOpen"));
		for(int i=0;i<10;i++)
			Assert.True(menu.levels[i].GetComponent<BoxCollider>().enabled==i<open && menu.levels[i].GetComponent<SpriteRenderer>().enabled==i>=open);
	}
	
	[Fact]
	public void ClickingAnOpenLevelLoadsItsScene () {
		Open(3);
		// With 3 open, index 3 is locked and a click on it does nothing; index 2 loads "Level3" by
		// name and plays bsound once.
		Example.Click(menu.levels[3]);
		Assert.True(Application.loadedLevelName==null && !menu.loading.activeSelf);
		Example.Click(menu.levels[2]);
		Assert.True(Application.loadedLevelName=="Level3" && menu.loading.activeSelf);
		Assert.Same(menu.bsound,Assert.Single(menu.audio.played));
	}
	
	[Fact]
	public void BackAndEscapeOnAndroidGoTwoScenesBack () {
		Open(1);
		// Off Android, Escape keeps scene 2, while on Android it goes to scene 0, as the back
		// button does.
		Input.keyUp=KeyCode.Escape;
		Host.Frame();
		Assert.Equal(2,Application.loadedLevel);
		Example.Click(menu.backBtn);
		Assert.True(Application.loadedLevel==0 && Application.loadedLevelName==null);
		Open(1);
		Application.platform=RuntimePlatform.Android;
		Input.keyUp=KeyCode.Escape;
		Host.Frame();
		Assert.Equal(0,Application.loadedLevel);
	}
	
	[Fact]
	public void PageButtonsSwapThePages () {
		Open(1);
		Example.Click(menu.rite);
		Assert.True(menu.secpart1.activeSelf && !menu.lev.activeSelf);
		Assert.Single(menu.secpart1.animation.played);
		// Within 60 frames the menu hides lev again after it is switched back on.
		menu.lev.SetActive(true);
		Example.Frames(60);
		Assert.False(menu.lev.activeSelf);
		Example.Click(menu.left);
		Assert.True(!menu.secpart1.activeSelf && menu.lev.activeSelf);
		Assert.True(Application.loadedLevel==2 && Application.loadedLevelName==null);
	}
	
	[Fact]
	public void AndroidStartCreatesTheExitDialog () {
		Open(1);
		Assert.Empty(AndroidJavaObject.calls);
		Application.platform=RuntimePlatform.Android;
		Open(1);
		// The second entry is the call on the object that the static instance call returned.
		Assert.Equal(new[] { "com.unity.exitdialog.MainActivity.instance", "com.unity.exitdialog.MainActivity.instance().CreateExitDialog" },AndroidJavaObject.calls);
	}
	
	[Fact]
	public void HitCheckerIsTrueOnlyForTheFirstColliderUnderThePointer () {
		Application.LoadLevel(1);
		Example.MainCamera(new Vector3(0f,0f,-10f));
		new GameObject("buttons").AddComponent<Mybutton>();
		GameObject button=Example.Box("button",new Vector3(3f,0f,0f)), side=new GameObject("side camera");
		Host.Frame();
		// The camera at (0,0,-10) looks along +z, so the pointer at (3,0) casts from (3,0,-10)
		// into the button's box.
		Input.mousePosition=new Vector3(3f,0f,0f);
		Assert.True(Mybutton.HitChecker(button));
		Input.mousePosition=new Vector3(3f,-5f,0f);
		side.transform.position=new Vector3(0f,5f,-10f);
		// The side camera at y 5 maps pointer y -5 back to y 0 and hits; the main camera's ray at
		// y -5 passes below the box's 0.5 half-height.
		Assert.True(Mybutton.HitChecker(button,side.AddComponent<Camera>()) && !Mybutton.HitChecker(button));
		// The cover lies nearer the camera along the same ray, so it is hit first.
		Example.Box("cover",new Vector3(3f,0f,-2f));
		Input.mousePosition=new Vector3(3f,0f,0f);
		Assert.False(Mybutton.HitChecker(button));
	}
	
	[Fact]
	public void PathShowJoinsEachChildToTheOneBefore () {
		Application.LoadLevel(1);
		GameObject path=new GameObject("path");
		path.AddComponent<PathShow>();
		Vector3[] at={ new Vector3(1f,0f,0f), new Vector3(2f,0f,0f), new Vector3(3f,0f,5f) };
		foreach(Vector3 position in at) {
			GameObject point=new GameObject("point");
			point.transform.position=position;
			point.transform.parent=path.transform;
		}
		path.SendMessage("OnDrawGizmos");
		// Three children give two lines, each from the child before to the next.
		Assert.Equal(new[] { new[] { at[0], at[1] }, new[] { at[1], at[2] } },Gizmos.lines);
	}
}
