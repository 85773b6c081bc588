// The engine's part: builds the objects of each scene that the scripts look up or are handed in the
// inspector, as Unity's scene files would, and runs its frames. Sounds and textures are blank, named placeholders.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Seconds a frame, 50 frames a second.</summary>
	public const float step = 0.02f;

	/// <summary>Builds the scene of a level; false where the level has no scene here.</summary>
	public static bool Build(string level)
	{
		if (level == "main") Menu();
		else if (level == "2") Level2();
		else return false;
		return true;
	}

	/// <summary>Runs frames for the seconds given; stops at a level load and returns its name.</summary>
	public static string Run(float seconds)
	{
		for (float t = 0; t < seconds; t += step)
		{
			string level = Engine.Frame(step);
			if (level != null) return level;
		}
		return null;
	}

	/// <summary>What a button, trigger or animation event sends to an object.</summary>
	public static void Send(string target, string message, object value = null)
	{
		GameObject.Find(target).SendMessage(message, value);
	}

	/// <summary>Scene "main": the start menu and its shop.</summary>
	public static void Menu()
	{
		foreach (string name in new[] { "Pane0", "Panel", "Pane2", "Pane4", "Panel6", "Panel7" }) new GameObject(name);
		foreach (string name in new[] { "goldNumber", "jineng1", "jineng2" }) new GameObject(name).AddComponent<UILabel>();
		new GameObject("Menu").AddComponent<receiver>().tex = new Texture2D(1, 1);
		new GameObject("Advert").AddComponent<AdvertisementTest2>();
	}

	/// <summary>Level "2": the hero before an enemy, a chest, pickups, a spawn trigger, a far boss and the goal.</summary>
	public static void Level2()
	{
		foreach (string name in new[] { "Panel", "Panel1", "Panel2", "Panel5", "Panel6", "Panel8" }) new GameObject(name);
		foreach (string name in new[] { "Less_Mp", "Hp_text", "Mp_text", "gold_number", "enemyHp_text" }) new GameObject(name).AddComponent<UILabel>();
		foreach (string name in new[] { "Hp", "Mp", "CD_1", "CD_2", "enemy_Hp" }) new GameObject(name).AddComponent<UISlider>();
		new GameObject("Ngui").AddComponent<Receiver2_Ngui>();
		hero player = Actor<hero>(new GameObject("Hero"), 0, 0);
		player.gameObject.AddComponent<CharacterController>();
		player.particle1 = player.gameObject.AddComponent<ParticleSystem>();
		player.particle1_2 = player.gameObject.AddComponent<ParticleSystem>();
		player.particle2_1 = player.gameObject.AddComponent<ParticleSystem>();
		player.particle2_2 = player.gameObject.AddComponent<ParticleSystem>();
		Actor<gold>(new GameObject("gold"), -5, 0);
		Actor<gold_Big>(new GameObject("gold_Big"), -5, 2);
		Actor<addHp>(new GameObject("addHp"), -5, 4);
		Actor<addMp>(new GameObject("addMp"), -5, 6);
		Enemy<Enemy_2>(new GameObject("Enemy_2"), 0, 8);
		Enemy<Enemy_boss>(new GameObject("Enemy_boss"), 0, 40);
		Actor<break_Other>(new GameObject("Chest"), 1.5f, 1.5f).gameObject.tag = "Baby";
		Actor<addEnmey>(new GameObject("Spawn"), 0, 20).enemy = new[] { Enemy<Enemy_2>(Engine.Prefab("Enemy_2"), 0, 0).gameObject };
		Actor<win>(new GameObject("Goal"), 0, 50);
		GameObject camera = new GameObject("Camera");
		collider_Camera bump = camera.AddComponent<collider_Camera>();
		bump.followJS = camera.AddComponent<SmoothFollow>();
		bump.aa = new GameObject("Wall");
		bump.aa.AddComponent<BoxCollider>();
		GameObject sparks = new GameObject("Sparks");
		sparks.AddComponent<Particle_Play>().particle = sparks.AddComponent<ParticleSystem>();
		new GameObject("Tap").AddComponent<putoff>().obj = GameObject.Find("Panel8");
	}

	/// <summary>An object with animation, sound and the script, each of its sounds a named placeholder.</summary>
	static T Actor<T>(GameObject go, float x, float z) where T : MonoBehaviour, new()
	{
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
		return script;
	}

	static T Enemy<T>(GameObject go, float x, float z) where T : MonoBehaviour, new()
	{
		go.tag = "Enemy";
		go.AddComponent<BoxCollider>();
		return Actor<T>(go, x, z);
	}
}
