// Pickups, the chest, the spawn trigger, the goal, the scene buttons, the camera and the mouse.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the second level through the Play helpers. Each test starts from a fresh engine with the
/// level one frame in. It sends trigger, collision or button messages to named objects and advances
/// time with Scenes.Run. It then checks saved prefs, hero stats, played sounds, labels and which
/// objects are still in the scene.
/// </summary>
public class LevelTests : Play
{
	readonly hero player;
	readonly string[] pickups = { "gold", "gold_Big", "addHp", "addMp" };

	public LevelTests() { player = Level(); }

	[Fact]
	public void PickupsGiveTheHeroGoldHealthAndMana()
	{
		// Both stats start at 50 so each pickup's gain can be seen: addHp and addMp take them to
		// 80.
		player.heroHp = player.heroMp = 50;
		foreach (string name in pickups) Scenes.Send(name, "OnTriggerEnter", HeroBody());
		// Play emptied the save, so 1100 is the gold from gold and gold_Big together.
		Assert.Equal(new[] { 1100, 80, 80 }, new[] { PlayerPrefs.GetInt("GoldNumber"), player.heroHp, player.heroMp });
		Assert.Equal(new[] { "goldClip", "goldClip", "addHpClip", "addMpClip" }, System.Array.ConvertAll(pickups, name => Sounds(Script<AudioSource>(name))[0]));
		// The label update and the removal of the pickups are checked only after 0.4 seconds of
		// play.
		Scenes.Run(0.4f);
		Assert.Equal("1100", Text("gold_number"));
		Assert.DoesNotContain(pickups, Shown);
	}

	[Fact]
	public void OnlyTheHeroPicksUp()
	{
		player.heroHp = player.heroMp = 50;
		// The same trigger with an enemy's collider must change nothing and leave every pickup in
		// place.
		foreach (string name in pickups) Scenes.Send(name, "OnTriggerEnter", Script<Collider>("Enemy_2"));
		Scenes.Run(0.4f);
		Assert.Equal(new[] { 0, 50, 50 }, new[] { player.goldnumber, player.heroHp, player.heroMp });
		Assert.All(pickups, name => Assert.True(Shown(name)));
	}

	[Fact]
	public void WithNoEnemyLeftASwingOpensTheChestThatTurnsToCoins()
	{
		Object.Destroy(GameObject.Find("Enemy_2"));
		Object.Destroy(GameObject.Find("Enemy_boss"));
		// A destroy takes effect only after a frame, so a step runs before the swing.
		Scenes.Run(Scenes.step);
		GameObject chest = GameObject.Find("Chest");
		// (0,0,1) is the spot these tests use as within the hero's swing.
		chest.transform.position = new Vector3(0, 0, 1);
		Scenes.Send("Hero", "ReceiverAttack1");
		Assert.True(chest.GetComponent<Animation>().IsPlaying("Open"));
		Assert.Equal(new[] { "Open_muisce" }, Sounds(chest.transform));
		Scenes.Run(2.1f);
		Assert.False(Shown("Chest"));
		// The opened chest is replaced by between one and five coin clones.
		Assert.InRange(Engine.scene.FindAll(go => go.name == "gold(Clone)").Count, 1, 5);
	}

	[Fact]
	public void ASwingHitsEachChestInReachOnceWhateverTheEnemies()
	{
		Enemy counter = new GameObject("Counter").AddComponent<Enemy>();
		// With the Baby tag, the counter is struck as a chest would be; one hit leaves its health
		// at 90 while the level's enemies are still alive.
		counter.gameObject.tag = "Baby";
		counter.transform.position = new Vector3(0, 0, 1);
		Scenes.Send("Hero", "ReceiverAttack2");
		Assert.Equal(90, counter.enemy_1Hp);
	}

	[Fact]
	public void TheSpawnTriggerSpawnsOnceAndOnlyForTheHero()
	{
		// An enemy entering the trigger spawns nothing, and the hero entering twice still yields
		// exactly one clone.
		Scenes.Send("Spawn", "OnTriggerEnter", Script<Collider>("Enemy_2"));
		Assert.False(Shown("Enemy_2(Clone)"));
		Scenes.Send("Spawn", "OnTriggerEnter", HeroBody());
		Scenes.Send("Spawn", "OnTriggerEnter", HeroBody());
		GameObject spawned = Assert.Single(Engine.scene.FindAll(go => go.name == "Enemy_2(Clone)"));
		Assert.Equal(30, spawned.transform.position.z);
		// Any also finds hidden objects, so the clone's link is checked against Panel1 even while
		// that panel is hidden.
		Assert.Same(Any("Panel1"), spawned.GetComponent<Enemy_2>().panel1);
		// The clone joins the level's two enemies, making three.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void TheGoalWinsWithTwoEnemiesLeftAndPlaysItsSoundOnce()
	{
		Scenes.Send("Goal", "OnTriggerEnter", HeroBody());
		// Entering twice checks that the win sound plays only once.
		Scenes.Send("Goal", "OnTriggerEnter", HeroBody());
		Assert.True(Shown("Panel5"));
		Assert.Equal(new[] { "win_misce" }, Sounds(Script<AudioSource>("Goal")));
	}

	[Fact]
	public void WithThreeEnemiesLeftTheGoalFlashesPanel6()
	{
		Scenes.Send("Spawn", "OnTriggerEnter", HeroBody());
		// One frame lets the spawned third enemy register before the goal counts the enemies.
		Scenes.Run(Scenes.step);
		Scenes.Send("Goal", "OnTriggerEnter", HeroBody());
		Assert.True(Shown("Panel6") && !Shown("Panel5"));
		// Panel6 hides again within 1.1 seconds.
		Scenes.Run(1.1f);
		Assert.False(Shown("Panel6"));
	}

	[Fact]
	public void Panel8ShowsTillReadAndAgainReloadsTheMenuWithTimeRunning()
	{
		Assert.True(Shown("Panel8"));
		Scenes.Send("Ngui", "ReceiverKnow");
		Assert.False(Shown("Panel8"));
		// Time is frozen first, so the test shows that ReceiverAgain restores timeScale to 1.
		Time.timeScale = 0;
		Scenes.Send("Ngui", "ReceiverAgain");
		// Run returns the name of the level loaded during the step.
		Assert.Equal("main", Scenes.Run(Scenes.step));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("ReceiverOver", "main")]
	[InlineData("ReceiverBack", "main")]
	[InlineData("ReceiverNext", "3")]
	[InlineData("ReceiverNext3", "4")]
	public void SceneButtonsLoadTheirLevel(string button, string level)
	{
		Scenes.Send("Ngui", button);
		Assert.Equal(level, Scenes.Run(Scenes.step));
	}

	[Fact]
	public void TheCameraComesInAtItsWallAndGoesOutToEightAtMost()
	{
		SmoothFollow follow = Script<SmoothFollow>("Camera");
		Scenes.Send("Camera", "OnCollisionEnter", new Collision { collider = HeroBody() });
		// Hero contact leaves the distance at 8 and the wall pulls it in to 7. Further hero
		// contacts move it back out but stop at 8.
		Assert.Equal(8, follow.distance);
		Scenes.Send("Camera", "OnCollisionEnter", new Collision { collider = Script<Collider>("Wall") });
		Assert.Equal(7, follow.distance);
		Scenes.Send("Camera", "OnCollisionEnter", new Collision { collider = HeroBody() });
		Scenes.Send("Camera", "OnCollisionEnter", new Collision { collider = HeroBody() });
		Assert.Equal(8, follow.distance);
	}

	[Fact]
	public void TheLeftButtonTurnsTheSparksOnAndOff()
	{
		ParticleSystem sparks = Script<ParticleSystem>("Sparks");
		// Releasing button 0 stops the sparks' emission and pressing it restarts it, each seen
		// after a frame.
		Engine.mouseUp = 0;
		Scenes.Run(Scenes.step);
		Assert.False(sparks.enableEmission);
		Engine.mouseDown = 0;
		Scenes.Run(Scenes.step);
		Assert.True(sparks.enableEmission);
	}

	[Fact]
	public void AClickHidesItsPanel()
	{
		// Panel8 is shown when the level starts, as the test above checks.
		Engine.mouseUp = 0;
		Scenes.Run(Scenes.step);
		Assert.False(Shown("Panel8"));
	}
}
