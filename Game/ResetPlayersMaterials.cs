/*
 * At scene start, resets both players' body-mark materials to the level-0 wound texture, then
 * loads the stored gym values through GameConstants.
 */
using UnityEngine;

public class ResetPlayersMaterials : MonoBehaviour {
	
	public Material ownPlayerBodyMarks;
	public Material enemyPlayerBodyMarks;
	
	void Start () 
	{
		ownPlayerBodyMarks.mainTexture = Resources.Load("Textures/Wounds/WoundLevel_0") as Texture2D;
		enemyPlayerBodyMarks.mainTexture = Resources.Load("Textures/Wounds/WoundLevel_0") as Texture2D;
        GameConstants.loadAllPlayerGymValues();
	}

    void Update() { }
}
