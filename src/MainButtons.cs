using UnityEngine;

/// <summary>
/// Main menu button hook; Btn_Play takes no action.
/// </summary>
public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void  Btn_Play () {
    
  }
}
