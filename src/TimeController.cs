using UnityEngine;

/// <summary>
/// Level state that the scripts share: levelCompl starts the success routine, counter is set when
/// a bay is reached, isGamePaused is set by the dialogs.
/// </summary>
public class TimeController : MonoBehaviour {
	public static bool levelCompl;
	public static int counter;
	public static bool isGamePaused;
}
