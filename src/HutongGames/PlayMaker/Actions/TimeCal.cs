/*
 * Parses two date-time strings, stores their gap in seconds as text and as a float, then fires one
 * of two events by comparing that gap with a threshold and finishes.
 */
using UnityEngine;
using System;
using HutongGames.PlayMaker;
using System.Globalization;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Time)]
	public class TimeCal : FsmStateAction
	{
		public FsmString TimeStart;
		public FsmString TimeEnd;
		public FsmString TimeOut;
		public FsmFloat SecondCompare;
		public FsmFloat TimeOut_float;
		public FsmEvent yes;
		public FsmEvent no;
		float seconds;
		public override void OnEnter()
		{
			DateTime timeStart = Convert.ToDateTime(TimeStart.Value);
			DateTime timeEnd = Convert.ToDateTime(TimeEnd.Value);

			// Start minus end is positive only when start is later: 10:00:30 minus 10:00:00 gives
			// 30.
			TimeSpan timeDiff = timeStart.Subtract(timeEnd);
			TimeOut.Value = timeDiff.TotalSeconds.ToString ();
			// Only a decimal point is allowed, so a negative gap fails to parse and seconds becomes 0.
			float.TryParse (TimeOut.Value, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out seconds);
			TimeOut_float.Value = seconds;
			// Uses the unparsed gap, so a negative gap is still compared as negative.
			Fsm.Event (timeDiff.TotalSeconds >= SecondCompare.Value ? yes : no);

			Finish ();
		}
	}
}
