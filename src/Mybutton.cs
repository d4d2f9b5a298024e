/*
 * Mouse hit testing. Start stores the instance in a static field, and the static HitChecker calls
 * use it. They return true only when the nearest collider under the mouse ray belongs to the given
 * object.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
	
	RaycastHit hit;
	
	Ray ray;

	static public Mybutton mybutton;
	
	// Use this for initialization
	void Start () {
	
		mybutton=this;
	}
	
	static public bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	static public bool HitChecker(GameObject button, Camera hcamera)
	{
		return mybutton.Basichit(button, hcamera);
	}
   public bool Basichit(GameObject button)
	{
		ray=Camera.main.ScreenPointToRay(Input.mousePosition);
	
		if(Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject==button)
			{
				return true;
					
			}
				else
				{
					return false;
					
				}
		
		}
		
		else
		{
			return false;
		}
		
	}
	 public bool Basichit(GameObject button, Camera camera)
	{
		ray=camera.ScreenPointToRay(Input.mousePosition);
	
		if(Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject==button)
			{
				return true;
					
			}
				else
				{
					return false;
					
				}
		
		}
		
		else
		{
			return false;
		}
		
	}
}
