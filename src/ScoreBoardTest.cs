/*
 * Saves the player's score to the App42 scoreboard, fetches the top five rankers and shows both in
 * the UI. Both requests share one ScoreBoardResponse callback, and Update checks it every frame.
 * The updated and listUpdated flags stop a result from being applied twice, and the list is only
 * drawn after the save result has been shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using HutongGames.PlayMaker;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

public class ScoreBoardTest : MonoBehaviour {
	public GameObject parrent;
	public GameObject preffab;
	/// <summary>
	/// Created in Start, so toprankofme and toprank need Start to have run first.
	/// </summary>
	ServiceAPI sp;
	ScoreBoardService scoreBoardService;
	public string success;
	public Text stt;
	public Text myname;
	public Text points;
	bool updated;
	bool listUpdated;
	private Constant cons = new Constant () ;
	public double userScore = 1000;
	public double Score1 =2000;
	private ScoreBoardResponse callBack = new ScoreBoardResponse();
	bool colored;

	public int max = 2;
	public int offSet = 1;
	IList<Game.Score> scores;

	void Start() {
		sp = new ServiceAPI(cons.apiKey, cons.secretKey);
	}

	void Update() {


		if (!string.IsNullOrEmpty(callBack.getResult()) && !updated) {
			updated = true;
			stt.text = callBack.getResult_rank ();
			myname.text = callBack.getResult_name ();
			points.text = callBack.getResult_point ();

			// A new callback is made before toprank runs, so the list check below reads the new
			// request and not the old save result.
			callBack = new ScoreBoardResponse();

			toprank ();
		
		}

		// Needs updated to be set, so rows appear only after the player's own rank has been shown.
		if (!listUpdated && updated && callBack.getScoreList()!=null)
		{
			listUpdated = true;

			scores =callBack.getScoreList();
			Debug.Log(scores.Count);
			for (int i = 0; i < scores.Count; i++)
			{
				GameObject scorelist = Instantiate(preffab, parrent.transform);
				scorelist.transform.parent = parrent.transform;
				scorelist.transform.localScale = Vector3.one;
				scorelist.transform.localPosition = Vector3.zero;
					scorelist.transform.localRotation = Quaternion.identity;
				// colored flips after each row, so rows alternate between alpha 0.15 and 0. It
				// keeps its value into the next list.
				if(colored){
					scorelist.GetComponent<Image>().color = new Color(scorelist.GetComponent<Image>().color.r,scorelist.GetComponent<Image>().color.g,scorelist.GetComponent<Image>().color.b, 0.15f);
				}
				else
					scorelist.GetComponent<Image>().color = new Color(scorelist.GetComponent<Image>().color.r,scorelist.GetComponent<Image>().color.g,scorelist.GetComponent<Image>().color.b, 0);

				PlayMakerFSM playmaker = scorelist.GetComponent<PlayMakerFSM> ();
				playmaker.FsmVariables.GetFsmString ("name").Value = scores [i].GetUserName ();
				playmaker.FsmVariables.GetFsmString ("point").Value = scores[i].GetValue().ToString ();
				// The rank shown is the row's position plus one, so index 0 shows "1".
				playmaker.FsmVariables.GetFsmString ("st").Value = (i + 1).ToString ();
				playmaker.SendEvent ("y");
				colored = !colored;

			}
		}
			

	}

	public void toprankofme()
	{
		userScore = FsmVariables.GlobalVariables.GetFsmInt ("spawned").Value;
		cons.userName = FsmVariables.GlobalVariables.GetFsmString ("user").Value;
		scoreBoardService = sp.BuildScoreBoardService();
		scoreBoardService.SaveUserScore(cons.gameName,cons.userName,userScore, callBack);
		// Clearing updated lets Update apply the next save result.
		updated = false;
	}

	public void toprank()
	{

		// Old rows are removed before the new list is requested.
		foreach(Transform child in parrent.transform) {
			Destroy(child.gameObject);
		}
	
		scoreBoardService = sp.BuildScoreBoardService();
		scoreBoardService.GetTopNRankers(cons.gameName,5,callBack);

		listUpdated = false;
	}
		

}
