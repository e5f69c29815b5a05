/*
 * Lets the player step through 20 maps before starting; the chosen number lives in
 * GameControllerScript.Level, and Start_Click opens scene 2 with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMapController : MonoBehaviour {

	public Text txt_Level;
	public Image imgMap;
	private static int MAX_MAP = 20;

	void Start () {
		GameControllerScript.Level = 1;
		// Writes the save state out, which blanks both stored strings once a resume has been
		// declined.
		Assets.Scripts.GamePlay.SaveMap.SaveRegister ();
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
            if (MenuController.isSound)
                audio.Play();
			Application.LoadLevel (0);
		}
	}

	public void ShowMap(){
		txt_Level.text = "Level " + GameControllerScript.Level;
		imgMap.sprite = Resources.Load<Sprite> ("Images/SelectMap/Maps/Map"+GameControllerScript.Level);
	}

	public void NextMap(){
        if (MenuController.isSound)
            audio.Play();
		GameControllerScript.Level++;
		// Levels wrap, so Next from 20 gives 1 and Previous from 1 gives 20.
		if (GameControllerScript.Level > MAX_MAP) {
			GameControllerScript.Level = 1;
		}
		ShowMap ();
	}
	public void PreviousMap(){
        if (MenuController.isSound)
            audio.Play();
		GameControllerScript.Level--;	
		if (GameControllerScript.Level < 1) {
			GameControllerScript.Level = MAX_MAP;
		}
		ShowMap ();
	}

	public void Start_Click(){
        if (MenuController.isSound)
            audio.Play();
		Application.LoadLevel (2);
	}
}
