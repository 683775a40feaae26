using UnityEngine;

/// <summary>
/// This script calculate the objects's width and changes the scale in relation to the width of the screen
/// </summary>

public class XScaleModifayer : MonoBehaviour {

	/// <summary>
	/// If false object will be scaled up and down to get to XMaxSize
	/// If true objcet will only be scaled down if its width exceeds to the XMaxSize
	/// </summary>
	public bool scaleDownOnly = false;
	
	/// <summary>
	/// Calulates gameobject scale at first frame only
	/// </summary>
	public bool calulateStartOnly = false;
	
	/// <summary>
	/// XMaxSize is relatve to the width of the screen.
	/// Recommended XMinSize >0 <= 100
	/// If XMaxSize = 100 then object width will be same as screen width.
	/// </summary>
	public float XMaxSize = 10;

	private void Awake () {
		Calculate();
	}

	/// <summary>
	/// This runs on the physics step, not on every rendered frame.
	/// </summary>
	private void FixedUpdate () {
		if(!calulateStartOnly) {
			Calculate();
		}
	}

	/// <summary>
	/// This multiplies the current scale, so bounds must measure the object at its present scale.
	/// Example: a 1080 px screen with XMaxSize 10 gives 108 px, and an object 216 px wide has its
	/// scale halved.
	/// </summary>
	public void Calculate() {
		Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);
		float maxWidth = ((float)Screen.width / 100)*XMaxSize;
		
		if(bounds.width < maxWidth && scaleDownOnly) {
			//no need to scale down
			return;
		}
		
		transform.localScale = transform.localScale * (maxWidth / bounds.width);
	}
}
