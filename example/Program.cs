// The start: opens scene "main" and plays a short fixed run of what a player's buttons, triggers and
// animation events send, printing after each step the labels, sliders and shown panels.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	static void Main()
	{
		// Built before any frame runs: each script's Awake runs as it is added, and its Start runs
		// in the first frame of the next Step.
		Scenes.Menu();
		Step("splash", 2.5f);
		// Send looks up the first active object of that name, so a target that is not in the
		// current scene makes it throw on null.
		Scenes.Send("Menu", "ReceiverBegain");
		Step("Begin: the shop", 0.5f);
		Scenes.Send("Menu", "Receiverji_1");
		Step("buy skill 1", 0.1f);
		Scenes.Send("Menu", "Receiverji_1");
		Step("buy skill 1 again: too little gold", 0.1f);
		Scenes.Send("Menu", "ReceiverStartGame");
		Step("start the game", 0.5f);
		// Ngui is built only in level "2", so the step before must have loaded that level.
		Scenes.Send("Ngui", "ReceiverKnow");
		Step("tip read", 0.5f);
		Scenes.Send("Hero", "ReceiverForwardPress");
		Step("run forward", 0.5f);
		Scenes.Send("Hero", "ReceiverForwardRelease");
		Scenes.Send("Hero", "ReceiverRightPress");
		Step("turn right", 0.5f);
		Scenes.Send("Hero", "ReceiverRightRelease");
		Step("the enemy comes", 1.5f);
		Swing();
		Scenes.Send("Enemy_2", "ReceiverAttack");
		Step("the enemy's attack event", 0.5f);
		Scenes.Send("Hero", "ReceiverJineng2");
		Scenes.Send("Hero", "ReceiveJinengInjure2");
		Step("skill 2", 2.1f);
		Scenes.Send("Hero", "ReceiverRightPress");
		Step("turn to the chest", 1f);
		Scenes.Send("Hero", "ReceiverRightRelease");
		Swing();
		Step("the chest opens", 2f);
		// The Hero's first Collider is its CharacterController, and gold(Clone) must already
		// exist.
		Scenes.Send("gold(Clone)", "OnTriggerEnter", GameObject.Find("Hero").GetComponent<Collider>());
		Step("pick up a coin", 0.5f);
		Scenes.Send("Goal", "OnTriggerEnter", GameObject.Find("Hero").GetComponent<Collider>());
		Step("enter the goal", 0.5f);
		Scenes.Send("Ngui", "ReceiverNext");
		Step("next level", 0.1f);
	}

	static void Swing()
	{
		Scenes.Send("Hero", "ReceiverAttackPress");
		Step("attack", 0.3f);
		Scenes.Send("Hero", "ReceiverAttack1");
		Scenes.Send("Hero", "ReceiverAttack2");
		Scenes.Send("Hero", "ReceiverAttackRelease");
		Step("the swing's events", 0.6f);
	}

	/// <summary>Runs the frames, builds a level a script loads and starts it, or ends at one that has no scene here; prints the screen.</summary>
	static void Step(string what, float seconds)
	{
		// A load cuts the rest of the seconds short; each level built then runs one 0.02 s frame,
		// which starts its scripts and may load again.
		for (string level = Scenes.Run(seconds); level != null; level = Scenes.Run(Scenes.step))
		{
			Console.WriteLine("level \"" + level + "\" loads");
			// Build knows only "main" and "2", so any other level ends the run before this step
			// prints.
			if (!Scenes.Build(level)) Environment.Exit(0);
		}
		// Widgets print even when hidden, but shown takes only active objects whose names start
		// with "Pane", which covers both Pane0 and Panel6.
		List<string> widgets = new List<string>(), shown = new List<string>();
		foreach (GameObject go in Engine.scene)
		{
			UILabel label = go.GetComponent<UILabel>();
			UISlider slider = go.GetComponent<UISlider>();
			if (label != null) widgets.Add(go.name + " \"" + label.text + "\"");
			if (slider != null) widgets.Add(go.name + " " + slider.sliderValue.ToString("0.00"));
			if (go.activeSelf && go.name.StartsWith("Pane")) shown.Add(go.name);
		}
		// A level load does not reset Time.time.
		Console.WriteLine("== " + what + " (time " + Time.time.ToString("0.00") + ")");
		Console.WriteLine("   " + string.Join(", ", widgets));
		Console.WriteLine("   shown: " + string.Join(" ", shown));
		// Hero is only in level "2", so menu steps print no position.
		GameObject player = GameObject.Find("Hero");
		if (player != null) Console.WriteLine("   Hero at " + player.transform.position);
	}
}
