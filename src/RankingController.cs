/*
 * Fills the leaderboard panel from the server and switches between the custom and timed boards.
 * OnEnable resets the current-board marker, so the custom board is fetched each time the panel
 * opens, and getTopScore writes the reply into the 22 rankInfor texts.
 */
using UnityEngine;
using Assets.Scripts.Rank;
using UnityEngine.UI;
using SimpleJSON;

public class RankingController : MonoBehaviour {

	public Text txt_default;
	public InputField input;

    HTTPControllerScript tempHTTP;

    public Button btncustom;
    public Button btntimer;

    private string Rank_Cusom;

	public Text[] rankInfor;
	// Use this for initialization
	void Start () {

	}
	
	void OnEnable(){
        input.text = string.Empty;
        txt_default.text = PlayerPrefs.GetString("NameOfMe", string.Empty);
        tempHTTP = new HTTPControllerScript();
        Rank_Cusom = string.Empty;
        CustomerRanking();
    }

	// Update is called once per frame
	void Update () {
	}

	public void Btn_Exit_Click(){
		if (MenuController.isSound)
			audio.Play ();
		MenuController.stage = 0;
		GetComponent<Animator> ().Play ("DeActiveRanking");
		AdModController.instance.ShowBot();
	}
    public void deActive()
    {
        gameObject.SetActive(false);
    }

	public void ApplyChangeName(){
		if(!input.text.Equals(string.Empty)){
			MenuController.NamePlayer = input.text;
			PlayerPrefs.SetString("NameOfMe", MenuController.NamePlayer);
			StartCoroutine(new HTTPControllerScript().updateName());
		}
	}

    public void CustomerRanking()
    {
        // Fetches only when custom is not already showing, so repeated clicks do not resend the
        // request.
        if (!Rank_Cusom.Equals("custom"))
        {
            // All 22 slots are blanked first so rows missing from the new reply do not keep old
            // values.
            for (int i = 0; i < 22; i++)
            {
                rankInfor[i].text = string.Empty;
            }
            Rank_Cusom = "custom";
            StartCoroutine(tempHTTP.getTopScore(this, 10));
            // The grey tint marks the board being shown.
            btncustom.image.color = new Color32(150, 150, 150, 150);
            btntimer.image.color = Color.white;
        }
    }

    public void TimerRanking()
    {
        // Switches only when the custom board is showing; with Rank_Cusom empty or already timer,
        // nothing happens.
        if (Rank_Cusom.Equals("custom"))
        {
            for (int i = 0; i < 22; i++)
            {
                rankInfor[i].text = string.Empty;
            }
            Rank_Cusom = "timer";
            StartCoroutine(tempHTTP.getTopScore(this, 11));
            btntimer.image.color = new Color32(150, 150, 150, 150);
            btncustom.image.color = Color.white;
        }
    }
}
