// Does the engine's part on the stand-ins in stubs/: builds the objects as a scene would, sets their
// fields as the inspector would, calls Start/Update/FixedUpdate and the actions, and taps the buttons.
using System;
using System.Linq;
using Facebook.Unity;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld.Demo;

public static class Scene
{
	/// <summary>
	/// The same object as FsmVariables.GlobalVariables: a variable asked for by name is created on
	/// first use and keeps its value for the whole run, shared by every helper, the example and the
	/// tests.
	/// </summary>
	public static FsmVariables globals = FsmVariables.GlobalVariables;

	/// <summary>
	/// The new GameObject joins the scene list that GameObject.Find searches, and AddComponent sets
	/// the component's gameObject, so its transform works at once.
	/// </summary>
	public static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Builds the action with its own yes and no events and a 60-second compare, runs OnEnter at
	/// once and hands it back so its TimeOut values and Fsm.LastEvent can be read.
	/// </summary>
	public static TimeCal TimeGap(string start, string end)
	{
		var action = new TimeCal { TimeStart = new FsmString { Value = start }, TimeEnd = new FsmString { Value = end }, TimeOut = new FsmString(),
			SecondCompare = new FsmFloat { Value = 60 }, TimeOut_float = new FsmFloat(), yes = new FsmEvent("yes"), no = new FsmEvent("no") };
		action.OnEnter();
		return action;
	}

	public static drawLine Line()
	{
		// Registers the prefab that SmartPool.Spawn copies for this pool; it carries a
		// PlayMakerFSM so the spawned copy has variables, which Main reads after OnEnter.
		SmartPool.Prefabs["bullet"] = Add<PlayMakerFSM>("bullet").gameObject;
		var action = new drawLine { owner = new FsmGameObject { Value = new GameObject("gun") }, target = new FsmGameObject { Value = new GameObject("enemy") },
			goLineRenderer = new FsmGameObject(), wid1 = new FsmFloat(), wid2 = new FsmFloat(), mat = new Material { name = "laser" } };
		action.owner.Value.transform.position = new Vector3(1, 2, 3);
		// Reset sets the widths (0.5 each, as the tests expect); OnEnter is left to the caller.
		action.Reset();
		return action;
	}

	public static ScoreBoardTest Board()
	{
		var board = Add<ScoreBoardTest>("scoreboard");
		// Rows reads the listed rows as the children of this object.
		board.parrent = new GameObject("rows");
		// The row prefab needs an Image and a PlayMakerFSM, because Rows reads its colour alpha,
		// its variables and its last event.
		board.preffab = Add<Image>("row").gameObject;
		board.preffab.AddComponent<PlayMakerFSM>();
		board.stt = Add<Text>("stt");
		board.myname = Add<Text>("myname");
		board.points = Add<Text>("points");
		// SendMessage finds Start by reflection even when it is private.
		board.gameObject.SendMessage("Start");
		return board;
	}

	public static void Save(ScoreBoardTest board, string user, int score)
	{
		// Both globals are set first so that toprankofme runs with this user and score; the
		// in-memory ScoreBoardService answers inside that call, so the one Update after it finds
		// the answer.
		globals.GetFsmString("user").Value = user;
		globals.GetFsmInt("spawned").Value = score;
		board.toprankofme();
		board.gameObject.SendMessage("Update");
	}

	// Each row as st:name=point@alpha.
	public static string Rows(ScoreBoardTest board)
	{
		return string.Join(" ", board.parrent.transform.Cast<Transform>().Select(t =>
		{
			var fsm = t.GetComponent<PlayMakerFSM>();
			var vars = fsm.FsmVariables;
			return vars.GetFsmString("st").Value + ":" + vars.GetFsmString("name").Value + "=" + vars.GetFsmString("point").Value + "@" + t.GetComponent<Image>().color.a + fsm.LastEvent;
		}));
	}

	// A chunk with nine parts, the chunk controller's last chunk at z 90.
	public static CW_Demo_ClassicRunner_Translate Chunk(float z)
	{
		var controller = Add<CW_Demo_ClassicRunner_ChunkController>("chunks");
		controller.lastChunk = new GameObject("last").transform;
		controller.lastChunk.position = new Vector3(0, 0, 90);
		// Awake is sent so that CW_Demo_ClassicRunner_ChunkController.get is this controller
		// before the chunk runs.
		controller.gameObject.SendMessage("Awake");
		var runner = Add<Renderer>("chunk").gameObject.AddComponent<CW_Demo_ClassicRunner_Translate>();
		// The parts and the chunk each have a Renderer, so Materials can read all ten.
		for (int i = 0; i < 9; i++)
			Add<Renderer>("part" + i).transform.parent = runner.transform;
		runner.inMat = new Material { name = "in" };
		runner.outMat = new Material { name = "out" };
		runner.inBorder = new Material { name = "inBorder" };
		runner.outBorder = new Material { name = "outBorder" };
		runner.inCave = new Material { name = "inCave" };
		runner.outCave = new Material { name = "outCave" };
		runner.direction = new Vector3(0, 0, -10);
		runner.transform.position = new Vector3(0, 0, z);
		return runner;
	}

	public static string Materials(CW_Demo_ClassicRunner_Translate runner)
	{
		// Joins the distinct material names of the parts and then the chunk, so ten renderers
		// sharing three materials print three names; a Renderer starts with no material here, so
		// call this only after FixedUpdate has set them.
		return string.Join(" ", runner.transform.Cast<Transform>().Append(runner.transform).Select(t => t.GetComponent<Renderer>().material.name).Distinct());
	}

	public static facebookPanel Panel()
	{
		var panel = Add<facebookPanel>("facebook");
		panel.linkFBacc = new GameObject("linkFBacc");
		panel.invitebt = new GameObject("invitebt");
		panel.codeID = new GameObject("codeID");
		panel.inviteNow = new GameObject("inviteNow");
		panel.ranking = new GameObject("ranking");
		// Starts hidden at scale zero; signing in shows it.
		panel.ranking.transform.localScale = Vector3.zero;
		panel.idname = Add<Text>("idname");
		return panel;
	}

	static void Main()
	{
		var gc = new GcAlloc();
		gc.OnEnter();
		Console.WriteLine("1 GcAlloc: finished " + gc.Finished);

		// Three updates from a zero offset give (3, 3), the value the tests check.
		var offset = new OffSetMaterial { mat = new FsmMaterial { Value = new Material() }, x = new FsmFloat(), y = new FsmFloat() };
		for (int i = 0; i < 3; i++)
			offset.OnUpdate();
		Console.WriteLine("2 OffSetMaterial: offset (" + offset.mat.Value.mainTextureOffset.x + ", " + offset.mat.Value.mainTextureOffset.y + ")");

		var list = new GameObject("list");
		// Added as c, a, b; SortName reorders the children by name, so the line prints a b c.
		foreach (string name in new[] { "c", "a", "b" })
			new GameObject(name).transform.parent = list.transform;
		var sort = new SortName { owner = new FsmOwnerDefault { GameObject = list } };
		sort.OnEnter();
		Console.WriteLine("3 SortName: " + string.Join(" ", list.transform.Cast<Transform>().Select(t => t.name)) + ", finished " + sort.Finished);

		// A start 90 seconds after the end: against the 60-second compare the tests expect TimeOut
		// 90 and event yes.
		var time = TimeGap("2026-12-13 10:01:30", "2026-12-13 10:00:00");
		Console.WriteLine("4 TimeCal: TimeOut " + time.TimeOut.Value + ", float " + time.TimeOut_float.Value + ", event " + time.Fsm.LastEvent.Name);

		var line = Line();
		// OnEnter spawns a bullet copy at the gun's position (1, 2, 3) and gives its variables the
		// material and the enemy as pos2.
		line.OnEnter();
		var bullet = line.goLineRenderer.Value;
		var vars = bullet.GetComponent<PlayMakerFSM>().FsmVariables;
		Console.WriteLine("5 drawLine: widths " + line.wid1.Value + "/" + line.wid2.Value + "; " + bullet.name + " at " + bullet.transform.position
			+ ", mat " + vars.GetFsmMaterial("mat").Value.name + ", pos2 " + vars.GetFsmGameObject("pos2").Value.name + ", finished " + line.Finished);

		var board = Board();
		// Ranks come from each user's best score: Sam's 500 is beaten only by Bob's 700, so the
		// rank line shows 2, Sam, 500.
		Save(board, "Ann", 300);
		Save(board, "Bob", 700);
		Save(board, "Sam", 500);
		Console.WriteLine("6 ScoreBoardTest: rank " + board.stt.text + ", " + board.myname.text + ", " + board.points.text);
		Console.WriteLine("7 rows (st:name=point@alpha, event): " + Rows(board));

		var runner = Chunk(-15);
		// The bossing global is never set here, so it reads false and Update moves the chunk.
		Time.deltaTime = 1;
		runner.gameObject.SendMessage("Update");
		Console.WriteLine("8 Translate: after Update at " + runner.transform.position);
		runner.gameObject.SendMessage("FixedUpdate");
		Console.WriteLine("8 Translate: after FixedUpdate at " + runner.transform.position + " with " + Materials(runner)
			+ ", last chunk: " + (CW_Demo_ClassicRunner_ChunkController.get.lastChunk == runner.transform));

		var panel = Panel();
		// The device account and the facebook key are in place before Start, which signs in only
		// when the key exists.
		FB.AccountName = "Sam";
		FB.AccountId = "42";
		PlayerPrefs.SetString("facebook", "1");
		panel.gameObject.SendMessage("Start");
		Console.WriteLine("9 facebookPanel Start: linkFBacc " + panel.linkFBacc.transform.localScale + ", signed in " + FB.IsLoggedIn);
		panel.CallFBLogin();
		Console.WriteLine("10 facebookPanel sign in: " + panel.idname.text + ", user " + globals.GetFsmString("user").Value + ", ranking " + panel.ranking.transform.localScale);
		// The invite dialog reports completion, so invitefriend adds 1 to the gold bonus, which
		// starts at 0 in this run.
		FB.Mobile.DidComplete = true;
		panel.invitefriend();
		Console.WriteLine("11 facebookPanel invite: bonus " + globals.GetFsmFloat("gold_drop_bonusall").Value);

		var agent = Add<NavMeshAgent>("walker");
		// gogonow goes on the agent's own object; gotonow sets that agent's destination.
		agent.gameObject.AddComponent<gogonow>().gotonow(new Vector3(4, 0, 2));
		Console.WriteLine("12 gogonow: destination " + agent.destination);

		var touch = Add<touchpos>("touch");
		touch.prefabb = new GameObject("marker");
		// poshere places a copy of prefabb at the point with the identity rotation, so w prints 1;
		// Find gives the newest object named marker(Clone).
		touch.poshere(new Vector3(5, 0, 1));
		var marker = GameObject.Find("marker(Clone)");
		Console.WriteLine("13 touchpos: " + marker.name + " at " + marker.transform.position + ", rotation w " + marker.transform.localRotation.w);
	}
}
