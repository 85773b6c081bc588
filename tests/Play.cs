// Shared set-up: the engine's state is static, as Unity's is, so tests run one at a time, each on a new run
// with its scene from example/'s builders.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
	}

	/// <summary>Level "2" after its first frame, skill 2 at level 1 as the menu saves it.</summary>
	protected static hero Level()
	{
		PlayerPrefs.SetInt("Jineng2Number", 1);
		Scenes.Level2();
		Scenes.Run(Scenes.step);
		return Script<hero>("Hero");
	}

	protected static T Script<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>An object of the scene, shown or hidden.</summary>
	protected static GameObject Any(string name) { return Engine.scene.Find(go => go.name == name); }
	protected static string Text(string name) { return Script<UILabel>(name).text; }
	protected static Collider HeroBody() { return Script<Collider>("Hero"); }
	protected static int[] Saved(params string[] keys) { return Array.ConvertAll(keys, PlayerPrefs.GetInt); }
	/// <summary>The sounds an object's one-shots played, in order.</summary>
	protected static List<string> Sounds(Component part) { return part.audio.played.ConvertAll(clip => clip.name); }
}
