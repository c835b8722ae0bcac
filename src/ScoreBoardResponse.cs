/*
 * Stores the score list and text of the last successful App42 answer for later reads; a failed
 * call is only logged and leaves any earlier answer in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
	// Keeps the App42 answer that ScoreBoardTest polls for in Update.
	public class ScoreBoardResponse : App42CallBack
	{
		private string result = "";
		private IList<Game.Score> scoreList;

		public void OnSuccess(object response)
		{
			scoreList = ((Game)response).GetScoreList();
			result = response.ToString();
		}

		public void OnException(Exception e)
		{
			Debug.Log("Exception : " + e);
		}

		public string getResult() { return result; }

		/// <summary>
		/// scoreList is null until the first OnSuccess, and these three getters read element 0
		/// only, so they need an answer holding at least one score.
		/// </summary>
		public string getResult_rank() { return scoreList[0].GetRank(); }

		public string getResult_name() { return scoreList[0].GetUserName(); }

		public string getResult_point() { return scoreList[0].GetValue().ToString(); }

		public IList<Game.Score> getScoreList() { return scoreList; }
	}
}
