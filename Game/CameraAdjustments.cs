/*
 * Moves the camera toward a preset close-up position while the player-edit menu shows the beard,
 * hair, moustache, glove, shorts or tattoo screen, and eases it back to where it started for any
 * other menu state. Start records that starting position, and LateUpdate reads the shared static
 * editPlayerMenuListener.customMenuState each frame to choose a target.
 */
using UnityEngine;

public class CameraAdjustments : MonoBehaviour {

	public bool shouldTrack;
	private Vector3 initialCameraPosition;
	private Vector3 currentCameraPosition;	
	private Vector3 initialCameraAngles;	
	public float distance = 1.0f;
	public float height = 0.04f;
	public float heightDamping = 1.0f;
	// Use this for initialization
	void Start () {
		// Captured once, before the first LateUpdate, so the fallback branch always returns to the
		// camera's placed scene position.
		initialCameraPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Runs after every Update of the frame, so it sees whatever menu state was set during that
	/// frame.
	/// </summary>
	void LateUpdate() {
		
		if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU
					|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU
					|| editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU){
			currentCameraPosition= new Vector3(0.26f,2.72f,1.26f);
			// Lerp moves a fraction of the remaining distance each frame: with heightDamping 1 and
			// a 0.016 s frame, t is about 0.064.
			transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime *4);
		}else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU){
			currentCameraPosition= new Vector3(0.53f,2.24f,2.92f);
			transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime * 4);
		}else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU){
			currentCameraPosition= new Vector3(0.43f,1.41f, 2.19f);
			transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime *4);
		}else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU){
			currentCameraPosition= new Vector3(0.64f,2.25f, 2.62f);
			transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime *4);
		}else{
			// Without the factor of 4, the return to the start position is four times slower than
			// the moves to the presets.
			transform.position = Vector3.Lerp(gameObject.transform.position, initialCameraPosition, heightDamping * Time.deltaTime);
		}
	}
}
