// Stand-in for the App42 cloud SDK's score board (a game's server): no network; each ServiceAPI
// keeps its games' scores in memory and answers the callback at once.
using System;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	public class ServiceAPI
	{
		Dictionary<string, List<Game.Score>> boards = new Dictionary<string, List<Game.Score>>();

		public ServiceAPI(string apiKey, string secretKey) { }

		public ScoreBoardService BuildScoreBoardService()
		{
			return new ScoreBoardService(boards);
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class ScoreBoardService
	{
		Dictionary<string, List<Game.Score>> boards;

		internal ScoreBoardService(Dictionary<string, List<Game.Score>> boards)
		{
			this.boards = boards;
		}

		// Answers the saved score with its rank among the users' best scores.
		public void SaveUserScore(string gameName, string userName, double score, App42CallBack callBack)
		{
			if (!boards.ContainsKey(gameName))
				boards[gameName] = new List<Game.Score>();
			boards[gameName].Add(new Game.Score(userName, score, null));
			int rank = 1 + Best(gameName).Count(s => s.GetValue() > score);
			callBack.OnSuccess(new Game(new List<Game.Score> { new Game.Score(userName, score, rank.ToString()) }));
		}

		// Answers each user's best score, highest first, at most max of them.
		public void GetTopNRankers(string gameName, int max, App42CallBack callBack)
		{
			callBack.OnSuccess(new Game(Best(gameName).Take(max).Select((s, i) => new Game.Score(s.GetUserName(), s.GetValue(), (i + 1).ToString())).ToList()));
		}

		IEnumerable<Game.Score> Best(string gameName)
		{
			List<Game.Score> board;
			boards.TryGetValue(gameName, out board);
			return (board ?? new List<Game.Score>()).GroupBy(s => s.GetUserName()).Select(g => g.OrderByDescending(s => s.GetValue()).First()).OrderByDescending(s => s.GetValue());
		}
	}

	public class Game
	{
		IList<Score> scoreList;

		public Game(IList<Score> scoreList) { this.scoreList = scoreList; }

		public IList<Score> GetScoreList() { return scoreList; }

		public class Score
		{
			string userName, rank;
			double value;

			public Score(string userName, double value, string rank)
			{
				this.userName = userName;
				this.value = value;
				this.rank = rank;
			}

			public string GetUserName() { return userName; }
			public double GetValue() { return value; }
			public string GetRank() { return rank; }
		}
	}
}
