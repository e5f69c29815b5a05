/*
 * Drives the main menu through the static stage field, which records the panel in front: 0 none, 1
 * settings, 2 ranking, 3 mode select, 4 exit prompt, 5 resume prompt. Start restores the sound
 * settings, the player name and, once per run, the saved game, then handles ads and any ranking
 * request from the game-over screen. Each click handler closes the panel the stage names, opens
 * its own and sets the new stage. Escape and the popup buttons branch on the same values.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Rank;
using Assets.Scripts.GamePlay;

public class MenuController : MonoBehaviour {

	public GameObject setting;
	public GameObject highScore;
	public GameObject selectMode;
	public GameObject btnPlay;
	public GameObject menuSound;
	public GameObject popup;
    public GameObject enteryourName;
	public Image imgS;
	public Image imgM;
	public Image imgBtnSetting;
    public Text txt_Popup;
    public Text txt_yourName;

    public Sprite[] imgSetting;
	public static bool isSound;
	public static int stage;
	public static bool isUsingTime;
	public static bool isMusic = false;
    public static string NamePlayer;
    public static bool isGetMapSave;
	// Use this for initialization
	void Start () {
		stage = 0;
		// Settings are stored as bool.ToString text, True or False, which Convert.ToBoolean reads
		// back; on first run both default to true.
		isMusic = System.Convert.ToBoolean(PlayerPrefs.GetString("Setting_Music", "true"));
		isSound = System.Convert.ToBoolean(PlayerPrefs.GetString("Setting_Sound", "true"));
		if (isMusic)
			menuSound.audio.Play ();
        NamePlayer = PlayerPrefs.GetString("NameOfMe", string.Empty);
        if (NamePlayer.Equals(string.Empty))
        {
            enteryourName.SetActive(true);
        }
        else
        {
            enteryourName.SetActive(false);
        }
        // The static flag stops the saved game from being reread, over the in-memory copy, each
        // time scene 0 loads again.
        if (!isGetMapSave)
        {
            isGetMapSave = true;
            SaveMap.ReadRegister();
        }
		// Even values are exactly half of 0 to 1249, so an interstitial is tried on about half of
		// menu loads.
		if(Random.Range(0,1250)%2 == 0)
        	AdModController.instance.ShowInterstitial ();
		AdModController.instance.RequestBannerBot();
        if (GameOverController.isShowHigh)
        {
            Debug.Log("xem rank");
            GameOverController.isShowHigh = false;
            Ranking_Click();
        }
    }

    // Update is called once per frame
    void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (isSound)
    			audio.Play ();
            if (enteryourName.activeSelf)
            {
                Application.Quit();
            }
            else if (stage == 4)
            {
                Application.Quit();
            }
            // From the bare menu Escape opens the exit prompt, from settings or ranking it closes
            // that panel, and any other stage returns to the play button.
            if (stage == 0){
				stage = 4;
                txt_Popup.text = "Do you want to exit game ?";
				popup.SetActive(true);
			}
			else if(stage == 1){
				imgBtnSetting.sprite = imgSetting[4];
				setting.GetComponent<Animator> ().Play ("DeActiveSetting");
				stage = 0;
			}
			else if(stage == 2){
				highScore.GetComponent<Animator> ().Play ("DeActiveRanking");
				AdModController.instance.ShowBot();
				stage = 0;
			}
			else{
				btnPlay.SetActive(true);
				selectMode.SetActive(false);
				popup.SetActive(false);
				stage = 0;
			}
		}
	}

	// On Click Button Play
	public void PlayGame_Click(){
		if (isSound)
			audio.Play ();
		if (stage == 1) {
			imgBtnSetting.sprite = imgSetting [4];
			setting.GetComponent<Animator> ().Play ("DeActiveSetting");
		} else if (stage == 2) {
			highScore.GetComponent<Animator> ().Play ("DeActiveRanking");
			AdModController.instance.ShowBot();
		}
        // With a pending save the player is asked to resume; OK_Click then loads scene 2 directly,
        // and Cancle_Click discards the save.
        if (SaveMap.isSaveData)
        {
            txt_Popup.text = "Do you want to resume game ?";
            popup.SetActive(true);
            stage = 5;
        }
        else
        {
            btnPlay.SetActive(false);
            selectMode.SetActive(true);
            stage = 3;
        }
	}

	// On Click Button Setting
	public void Setting_Click(){
		if (isSound)
			audio.Play ();
		if (stage == 1) {
			stage = 0;
			imgBtnSetting.sprite = imgSetting [4];
			setting.GetComponent<Animator> ().Play ("DeActiveSetting");
		} else {
			if(stage == 3){
				btnPlay.SetActive(true);
				selectMode.SetActive(false);
			}
			else if(stage == 2){
				highScore.GetComponent<Animator> ().Play ("DeActiveRanking");
				AdModController.instance.ShowBot();
			}
			stage = 1;
			imgBtnSetting.sprite = imgSetting [5];
			// Sprites 0 and 1 show sound on and off, 2 and 3 music on and off, and 5 and 4 mark
			// the settings button as open or closed.
			imgS.sprite = imgSetting [isSound ? 0 : 1];
			imgM.sprite = imgSetting [isMusic ? 2 : 3];
			setting.SetActive(true);
		}
	}

	// On Click Button Ranking
	public void Ranking_Click(){
		if (isSound)
			audio.Play ();
		if (stage == 1) {
			imgBtnSetting.sprite = imgSetting [4];
			setting.GetComponent<Animator> ().Play ("DeActiveSetting");
		} else if (stage == 3) {
			btnPlay.SetActive(true);
			selectMode.SetActive(false);
		}
		stage = 2;
		highScore.SetActive(true);
		// The banner stays hidden while the ranking is open; leaving it through Escape,
		// PlayGame_Click, Setting_Click or Btn_Exit_Click shows it again.
		AdModController.instance.HideBot();
	}

	// On Click Button Mode Time Attack
	public void Mode_TimeAttack_Click(){
		if (isSound)
			audio.Play ();
		isUsingTime = true;
		Application.LoadLevel (1);
	}

	// On Click Button Mode Custom
	public void Mode_Custom_Click(){
		if (isSound)
			audio.Play ();
		isUsingTime = false;
		Application.LoadLevel (1);
	}

	// On Click btn Music
	public void btn_Music_Click(){
		if (isSound)
			audio.Play ();
		isMusic = !isMusic;
		PlayerPrefs.SetString ("Setting_Music", isMusic.ToString ());
		imgM.sprite = imgSetting [isMusic ? 2 : 3];
		if (isMusic)
			menuSound.audio.Play ();
		else
			menuSound.audio.Stop ();
	}
	
	// On Click btn Sound
	public void btn_Sound_Click(){
		if (isSound)
			audio.Play ();
		isSound = !isSound;
		PlayerPrefs.SetString ("Setting_Sound", isSound.ToString ());
		imgS.sprite = imgSetting [isSound ? 0 : 1];
		
	}

	public void OK_Click(){
        if (isSound)
			audio.Play ();
		// Stage 4 is the exit prompt; any other stage here means the resume prompt, so scene 2
		// opens with the saved data.
		if (stage == 4)
			Application.Quit ();
		else
			Application.LoadLevel(2);
		
	}
	public void Cancle_Click(){
        if (isSound)
			audio.Play ();
		if (stage == 4) {
			stage = 0;
			popup.SetActive (false);
		} else {
            // With the flag cleared, the following PlayGame_Click takes the mode-select branch;
            // the stored copy is blanked later when SelectMapController.Start calls SaveRegister.
            SaveMap.isSaveData = false;
			popup.SetActive(false);
			PlayGame_Click();
		}
	}
    public void OK_EnterName_Click()
    {
        string tempStr = txt_yourName.text;
        if(!tempStr.Equals(string.Empty))
        {
            NamePlayer = tempStr;
            PlayerPrefs.SetString("NameOfMe", NamePlayer);
            HTTPControllerScript httpController = new HTTPControllerScript();
            StartCoroutine(httpController.updateName());
            // A zero score is submitted under both mode ids, 10 and 11.
            StartCoroutine(httpController.SubmitScore(0, NamePlayer, 10));
            StartCoroutine(httpController.SubmitScore(0, NamePlayer, 11));
            enteryourName.SetActive(false);
        }
    }
}
