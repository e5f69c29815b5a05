/*
 * Talks to the score server over HTTP GET with WWW: it fetches a leaderboard into a
 * RankingController's text slots, updates the player's name and submits a score. The class is not
 * a MonoBehaviour, so each method is an IEnumerator that a caller runs with its own
 * StartCoroutine. Callers pass mode id 10 for the custom board and 11 for the timed one, and every
 * request carries the device's unique identifier.
 */
using UnityEngine;
using System.Collections;
using System;
using SimpleJSON;
using System.Text.RegularExpressions;

namespace Assets.Scripts.Rank
{
    class HTTPControllerScript
    {
        public string urlRequest = "http://scores.example/manager/index.php/services";
		public static string gameID = "10";
		public string deviceID = SystemInfo.deviceUniqueIdentifier;
        public IEnumerator getTopScore(RankingController ranking, int modeID)
        {
            WWW www = new WWW(urlRequest + "/topscore?deviceid=" + deviceID + "&modeid=" + modeID);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(www.error);
            }
            else
            {
                Debug.Log("Complete update Ranking");
                string data = www.text;
                // Drops the first character and then the second-to-last one before parsing, so a
                // reply ABCDE becomes BCE.
                data = data.Remove(0, 1);
                data = data.Remove(data.Length - 2, 1);

                JSONNode N = JSONNode.Parse(data);

                JSONArray ranks = N["data"].AsArray;
                foreach (JSONNode node in ranks.Childs)
                {
                    int rank = node["stt"].AsInt;
                    // A row flagged as the player's also goes to slots 20 and 21, besides its
                    // top-ten slots when its rank is 10 or less.
                    if (node["me"].AsBool)
                    {
                        ranking.rankInfor[20].text = node["stt"].Value;
                        ranking.rankInfor[21].text = node["score"].Value;
                    }
                    // Rank r writes its name to slot 2(r-1) and its score to slot 2(r-1)+1, so
                    // rank 1 uses slots 0 and 1 and rank 10 uses 18 and 19.
                    if (rank <= 10)
                    {
                        ranking.rankInfor[(rank - 1) * 2].text = node["name"].Value;
                        ranking.rankInfor[(rank - 1) * 2 + 1].text = node["score"].Value;
                    }
                }
            }
        }

        public IEnumerator updateName()
        {
            WWW www = new WWW(urlRequest + "/updatename?deviceid=" + deviceID + "&name=" 
                + WWW.EscapeURL(MenuController.NamePlayer, System.Text.Encoding.UTF8));
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(www.error);
            }
            else
            {
                Debug.Log("Complete update Name");
            }
        }


        public IEnumerator SubmitScore(int score, string name, int modeID)
        {
			WWW www = new WWW(urlRequest + "/userscore?deviceid=" + deviceID + "&gameid=" + gameID
			            + "&score=" + score + "&name=" 
				+ WWW.EscapeURL(MenuController.NamePlayer, System.Text.Encoding.UTF8)
				+"&modeid=" + modeID);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(www.error);
            }
            else
            {
                Debug.Log("Complete submit Score");
            }
        }
    }
}
