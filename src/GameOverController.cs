/*
 * Runs when the game-over panel is enabled: it applies the map multiplier to the score, compares
 * the result with the stored best for the current mode, saves and submits a new best, and shows an
 * interstitial. Its buttons return to scene 0, optionally opening the ranking there through the
 * static isShowHigh flag, or restart in place.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Rank;

public class GameOverController : MonoBehaviour {

	public GameControllerScript gameController;
	public Text txt_curScore;
	public Text txt_maxScore;
    public static bool isShowHigh;

	void OnEnable(){
        GameControllerScript.Score *= GameControllerScript.hesoMap;
        txt_curScore.text = GameControllerScript.Score.ToString ();
        // Best scores are kept per mode under HighestScore_time or HighestScore_custom.
        int maxScore = PlayerPrefs.GetInt("HighestScore_" + (MenuController.isUsingTime ? "time" : "custom"), 0);
		if (maxScore < GameControllerScript.Score){
            if(MenuController.isMusic)
			    gameController.audiosInGame [3].Play ();
            maxScore = (int)GameControllerScript.Score;
            PlayerPrefs.SetInt("HighestScore_" + (MenuController.isUsingTime ? "time" : "custom"), maxScore);
            StartCoroutine(new HTTPControllerScript().SubmitScore(maxScore, MenuController.NamePlayer, (MenuController.isUsingTime ? 11 : 10)));
        }
        else
        {
            if (MenuController.isMusic)
                gameController.audiosInGame[4].Play();
        }
		txt_maxScore.text = maxScore.ToString ();
        AdModController.instance.ShowInterstitial();
    }

	public void Btn_Home(){
        isShowHigh = false;
        if (MenuController.isSound)
			gameController.audiosInGame [1].Play ();
		GameControllerScript.isEndGame = false;
        Application.LoadLevel(0);
	}

    public void Btn_HighScore()
    {
        // MenuController.Start reads this static flag after scene 0 loads and then opens the
        // ranking.
        isShowHigh = true;
        if (MenuController.isSound)
            gameController.audiosInGame[1].Play();
        GameControllerScript.isEndGame = false;
        Application.LoadLevel(0);
    }

    public void Btn_Retry(){
        if (MenuController.isSound)
			gameController.audiosInGame [1].Play ();
		gameController.CreateGame ();
		// Resetting the count makes GenerateTemplateBlocks build a fresh set of three blocks on
		// its next Update.
		GenerateTemplateBlocks.countTempBlocks = 0;
		gameObject.SetActive (false);
    }
}
