// Stand-in for the Facebook SDK for Unity (a sign-in service): no network. The host sets the
// device's account and the answer of the invite dialog; the calls answer from those.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(IResult result);

	public enum HttpMethod { GET }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	class Result : IResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
	}

	public static class FB
	{
		// The device's account, set by the host; null when there is none.
		public static string AccountName, AccountId;
		static string signedIn;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return signedIn != null && signedIn == AccountName; } }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate callback)
		{
			signedIn = AccountName;
			if (signedIn == null)
				callback(new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" });
			else
				callback(new Result { RawResult = "{\"user_id\":\"" + AccountId + "\",\"permissions\":\"" + string.Join(",", permissions) + "\"}" });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback)
		{
			if (!IsLoggedIn)
				callback(new Result { Error = "not signed in", RawResult = "{\"error\":\"not signed in\"}" });
			else
				callback(new Result { RawResult = "{\"name\":\"" + AccountName + "\",\"id\":\"" + AccountId + "\"}" });
		}

		public static class Mobile
		{
			// Whether the invite dialog completes, set by the host.
			public static bool DidComplete;

			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate callback)
			{
				callback(new Result { RawResult = "{\"didComplete\":" + (DidComplete ? "true" : "false") + ",\"appLink\":\"" + appLinkUrl + "\"}" });
			}
		}
	}
}
