/*
 * Checks each job under xUnit with the Scene helpers of the example, reading back what the actions
 * and components leave in variables, transforms and texts. The tests play the engine themselves:
 * they set Time.deltaTime and globals, then send Start, Update or FixedUpdate by name. The
 * globals, PlayerPrefs, the Facebook account, the chunk controller's get and the scene list are
 * static and live across tests.
 */
using System.Linq;
using Facebook.Unity;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using VacuumShaders.CurvedWorld.Demo;
using Xunit;
using static Scene;

// The stand-ins keep static state (globals, PlayerPrefs, the Facebook account).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	[Fact]
	public void GcAllocFinishes()
	{
		var action = new GcAlloc();
		action.OnEnter();
		Assert.True(action.Finished);
	}

	[Fact]
	public void OffSetMaterialGrowsEachUpdate()
	{
		var action = new OffSetMaterial { mat = new FsmMaterial { Value = new Material() }, x = new FsmFloat(), y = new FsmFloat() };
		for (int i = 0; i < 3; i++)
			action.OnUpdate();
		Assert.Equal(new Vector2(3, 3), action.mat.Value.mainTextureOffset);
	}

	[Fact]
	public void SortNameOrdersTheOwnersChildren()
	{
		var list = new GameObject("list");
		foreach (string name in new[] { "d", "b", "c", "a" })
			new GameObject(name).transform.parent = list.transform;
		// An empty FsmOwnerDefault leaves the target to Fsm.Owner, which is set to the list on the
		// next line.
		var action = new SortName { owner = new FsmOwnerDefault() };
		action.Fsm.Owner = list;
		action.OnEnter();
		Assert.Equal("a b c d", string.Join(" ", list.transform.Cast<Transform>().Select(t => t.name)));
		Assert.True(action.Finished);
	}

	[Fact]
	public void TimeCalComparesTheGap()
	{
		var later = TimeGap("2026-12-13 10:01:30", "2026-12-13 10:00:00");
		// A start 90 seconds after the end gives TimeOut "90" and event yes against the 60-second
		// compare; the reverse order gives "-90", a float of 0 and no.
		Assert.Equal(new object[] { "90", 90f, "yes", true }, new object[] { later.TimeOut.Value, later.TimeOut_float.Value, later.Fsm.LastEvent.Name, later.Finished });
		var earlier = TimeGap("2026-12-13 10:00:00", "2026-12-13 10:01:30");
		Assert.Equal(new object[] { "-90", 0f, "no" }, new object[] { earlier.TimeOut.Value, earlier.TimeOut_float.Value, earlier.Fsm.LastEvent.Name });
	}

	[Fact]
	public void DrawLineSpawnsABullet()
	{
		var action = Line();
		// Reset alone has set both widths, before OnEnter runs.
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { action.wid1.Value, action.wid2.Value });
		action.OnEnter();
		var bullet = action.goLineRenderer.Value;
		// The bullet is a copy of the registered prefab, so its PlayMakerFSM has fresh variables
		// of its own.
		Assert.NotSame(SmartPool.Prefabs["bullet"], bullet);
		Assert.Equal(new Vector3(1, 2, 3), bullet.transform.position);
		var vars = bullet.GetComponent<PlayMakerFSM>().FsmVariables;
		Assert.Same(action.mat, vars.GetFsmMaterial("mat").Value);
		Assert.Same(action.target.Value, vars.GetFsmGameObject("pos2").Value);
		Assert.True(action.Finished);
	}

	[Fact]
	public void ScoreBoardShowsMyRank()
	{
		var board = Board();
		Save(board, "Bob", 700);
		Save(board, "Ann", 300);
		// Ann's 300 is below Bob's best of 700, so she ranks 2.
		Assert.Equal(new[] { "2", "Ann", "300" }, new[] { board.stt.text, board.myname.text, board.points.text });
	}

	[Fact]
	public void ScoreBoardListsTopFiveAndReranks()
	{
		var board = Board();
		foreach (var user in new[] { "A", "B", "C", "D", "E", "F" })
			Save(board, user, user[0] * 10);
		Assert.Equal("1:F=700@0.15y 2:E=690@0y 3:D=680@0.15y 4:C=670@0y 5:B=660@0.15y", Rows(board));
		// A's new best of 1000 goes to the top and B drops out of the five, while the alpha
		// pattern stays with the row position.
		Save(board, "A", 1000);
		Assert.Equal("1", board.stt.text);
		Assert.Equal("1:A=1000@0y 2:F=700@0.15y 3:E=690@0y 4:D=680@0.15y 5:C=670@0y", Rows(board));
	}

	[Fact]
	public void RunnerChunkMovesAndRecycles()
	{
		var runner = Chunk(-18);
		Time.deltaTime = 0.5f;
		globals.GetFsmBool("bossing").Value = true;
		runner.gameObject.SendMessage("Update");
		Assert.Equal(new Vector3(0, 0, -18), runner.transform.position);

		// With bossing set the chunk stayed put; cleared, Update moves it by direction times
		// deltaTime, -10 × 0.5 = -5, from z -18 to -23.
		globals.GetFsmBool("bossing").Value = false;
		runner.gameObject.SendMessage("Update");
		Assert.Equal(new Vector3(0, 0, -23), runner.transform.position);

		// FixedUpdate moves the chunk from z -23 to 100, 10 past the last chunk at 90, makes it
		// the controller's last chunk and gives its renderers the in materials.
		runner.gameObject.SendMessage("FixedUpdate");
		Assert.Equal(new Vector3(0, 0, 100), runner.transform.position);
		Assert.Same(runner.transform, CW_Demo_ClassicRunner_ChunkController.get.lastChunk);
		Assert.Equal("inBorder inCave in", Materials(runner));

		// At z 60 the same chunk gets the out materials instead.
		runner.transform.position = new Vector3(0, 0, 60);
		runner.gameObject.SendMessage("FixedUpdate");
		Assert.Equal("outBorder outCave out", Materials(runner));
	}

	[Fact]
	public void FacebookPanelStartHidesPanelsAndSignsInWithTheKey()
	{
		FB.AccountName = "Kim";
		var without = Panel();
		without.gameObject.SendMessage("Start");
		Assert.Equal(Vector3.one, without.linkFBacc.transform.localScale);
		Assert.Equal(Vector3.zero, without.inviteNow.transform.localScale);
		Assert.False(FB.IsLoggedIn);

		PlayerPrefs.SetString("facebook", "1");
		var with = Panel();
		with.gameObject.SendMessage("Start");
		Assert.Equal(Vector3.zero, with.linkFBacc.transform.localScale);
		Assert.True(FB.IsLoggedIn);
	}

	[Fact]
	public void FacebookSignInSetsTheName()
	{
		globals.GetFsmString("user").Value = "";
		// With no device account the sign-in is cancelled, so neither the name text nor the user
		// global is written.
		FB.AccountName = null;
		var panel = Panel();
		panel.CallFBLogin();
		Assert.Null(panel.idname.text);
		Assert.Equal("", globals.GetFsmString("user").Value);

		FB.AccountName = "Sam";
		// Signing in twice still gives one name, and shows inviteNow, ranking and codeID.
		panel.CallFBLogin();
		panel.CallFBLogin();
		Assert.Equal(new[] { "Sam", "Sam" }, new[] { panel.idname.text, globals.GetFsmString("user").Value });
		foreach (var shown in new[] { panel.inviteNow, panel.ranking, panel.codeID })
			Assert.Equal(Vector3.one, shown.transform.localScale);
	}

	[Fact]
	public void FacebookInviteAddsBonusOnlyWhenCompleted()
	{
		var bonus = globals.GetFsmFloat("gold_drop_bonusall");
		// The bonus grows only when the dialog reports completion: 2 stays 2, then becomes 3.
		bonus.Value = 2;
		var panel = Panel();
		FB.Mobile.DidComplete = false;
		panel.invitefriend();
		Assert.Equal(2f, bonus.Value);
		FB.Mobile.DidComplete = true;
		panel.invitefriend();
		Assert.Equal(3f, bonus.Value);
	}

	[Fact]
	public void GogonowSetsTheDestination()
	{
		var agent = Add<NavMeshAgent>("walker");
		agent.gameObject.AddComponent<gogonow>().gotonow(new Vector3(4, 0, 2));
		Assert.Equal(new Vector3(4, 0, 2), agent.destination);
	}

	[Fact]
	public void TouchposPlacesACopy()
	{
		var touch = Add<touchpos>("touch");
		touch.prefabb = new GameObject("touchMarker");
		// The prefab is given another rotation so the check shows the copy ends with the identity
		// rotation whatever the prefab's.
		touch.prefabb.transform.localRotation = new Quaternion(0, 1, 0, 0);
		touch.poshere(new Vector3(5, 0, 1));
		var copy = GameObject.Find("touchMarker(Clone)");
		Assert.Equal(new Vector3(5, 0, 1), copy.transform.position);
		Assert.Equal(new Quaternion(0, 0, 0, 1), copy.transform.localRotation);
	}
}
