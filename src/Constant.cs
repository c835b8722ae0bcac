namespace AssemblyCSharp
{
	public class Constant
	{
		// Placeholders: the game's App42 keys go here.
		public string apiKey = "APP42_API_KEY";
		public string secretKey = "APP42_SECRET_KEY";
		public string gameName = "ScoreBoard";
		public string userName = "";
	}
}
