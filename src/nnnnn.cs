/*
 * Defines an empty Unity component whose Start and Update do nothing.
 */
using UnityEngine;

public class nnnnn : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	
	}
}
