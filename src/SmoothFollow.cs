using UnityEngine;

/// <summary>
/// Moves the camera smoothly to the current view around target, relative to its facing, and looks
/// at it. SetTar1 .. SetTar7 pick the view; SetTar7 goes back to the one the camera starts with.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public Vector3 view=new Vector3(0f,4f,-8f);
	public float damping=3f;
	
	Vector3 startView;
	
	void Start () {
		startView=view;
	}
	
	void LateUpdate () {
		transform.position=Vector3.Lerp(transform.position,target.position+target.rotation*view,damping*Time.deltaTime);
		transform.LookAt(target);
	}
	
	public void SetTar1 () { view=new Vector3(8f,3f,0f); }
	
	public void SetTar22 () { view=new Vector3(0f,12f,0f); }
	
	public void SetTar3 () { view=new Vector3(-8f,3f,0f); }
	
	public void SetTar4 () { view=new Vector3(0f,3f,-8f); }
	
	public void SetTar5 () { view=new Vector3(0f,3f,8f); }
	
	public void SetTar6 () { view=new Vector3(0f,0.5f,-6f); }
	
	public void SetTar7 () { view=startView; }
}
