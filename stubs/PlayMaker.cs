// Stand-in for the PlayMaker runtime: variables, events and actions as src/ uses them. There is no
// state machine here: the host (the example or a test) runs the actions and reads what they sent.
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Logic, Minigames, Optimization, Script, Time }

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category) { }
	}

	public class FsmInt { public int Value; }
	public class FsmFloat { public float Value; }
	public class FsmBool { public bool Value; }
	public class FsmString { public string Value; }
	public class FsmMaterial { public Material Value; }
	public class FsmGameObject { public GameObject Value; }
	public class FsmTemplate { }

	// The FSM's owner, unless a GameObject is chosen.
	public class FsmOwnerDefault { public GameObject GameObject; }

	public class FsmEvent
	{
		public string Name;

		public FsmEvent(string name) { Name = name; }
	}

	public class FsmVariables
	{
		public static FsmVariables GlobalVariables = new FsmVariables();
		Dictionary<string, object> variables = new Dictionary<string, object>();

		// A variable asked for the first time is created.
		T Get<T>(string name) where T : new()
		{
			object variable;
			if (!variables.TryGetValue(name, out variable))
				variables[name] = variable = new T();
			return (T)variable;
		}

		public FsmInt GetFsmInt(string name) { return Get<FsmInt>(name); }
		public FsmFloat GetFsmFloat(string name) { return Get<FsmFloat>(name); }
		public FsmBool GetFsmBool(string name) { return Get<FsmBool>(name); }
		public FsmString GetFsmString(string name) { return Get<FsmString>(name); }
		public FsmMaterial GetFsmMaterial(string name) { return Get<FsmMaterial>(name); }
		public FsmGameObject GetFsmGameObject(string name) { return Get<FsmGameObject>(name); }
	}

	public class Fsm
	{
		public GameObject Owner;
		public FsmEvent LastEvent;

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault.GameObject ?? Owner;
		}

		public void Event(FsmEvent fsmEvent) { LastEvent = fsmEvent; }
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm = new Fsm();
		public bool Finished;

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }

		public void Finish() { Finished = true; }
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	public FsmVariables FsmVariables = new FsmVariables();
	public string LastEvent;

	public void SendEvent(string eventName) { LastEvent = eventName; }

	// A copy gets variables of its own.
	internal override Component Copy(GameObject owner)
	{
		PlayMakerFSM copy = (PlayMakerFSM)base.Copy(owner);
		copy.FsmVariables = new FsmVariables();
		return copy;
	}
}
