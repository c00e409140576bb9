using UnityEngine;

/// <summary>
/// The match script on "_Main".
/// </summary>
public class MainScriptCS : MonoBehaviour
{
	public string gameState;
	// Where "Main Camera" stands in views 1 to 4.
	static Vector3[] cameraViews = {
		new Vector3 (0.0f, 10.0f, 0.0f),
		new Vector3 (0.0f, 8.0f, -5.0f),
		new Vector3 (0.0f, 6.0f, -7.5f),
		new Vector3 (-6.0f, 7.0f, 0.0f)
	};

	public void SetCameraView (int view, bool b_animate)
	{
		GameObject go_Camera = GameObject.Find ("Main Camera");
		if (b_animate) {
			iTween.MoveTo (go_Camera, iTween.Hash ("position", cameraViews [view - 1], "easeType", iTween.EaseType.easeOutQuad, "time", 0.5f));
		} else {
			go_Camera.transform.localPosition = cameraViews [view - 1];
		}
	}
}
