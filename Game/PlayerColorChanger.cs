using UnityEngine;

public class PlayerColorChanger : MonoBehaviour {
	// X and Y position of the color selecting image.
	public int paramX;
	public int paramY;
	public UITexture uiTexture;
	Texture2D colorPicker;
	
	public Material itemColor; // the material to be changed.


	// Image dimensions.
	int imageWidth;
	int imageHeight;
	Material matCar;
	MeshRenderer meshCar;
	public GameObject car;
	// Use this for initialization
	void Start () {
		imageWidth = uiTexture.width;
		imageHeight = uiTexture.height;
		
		colorPicker = (Texture2D) uiTexture.mainTexture;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnClick()
	{
		// Get the position where the image was tapped.
		Vector3 position = Input.mousePosition;
		int mouseX = (int) position.x;
		int mouseY = (int) position.y;
		
		// Get the colour value of the pixel that was tapped.
		Color pixel = colorPicker.GetPixel(mouseX + paramX, mouseY + paramY);
		itemColor.color = pixel;
		print ("Plane Color: " + itemColor.color);
	}


}
