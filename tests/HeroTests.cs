// The hero's moves, swings, skills, health and death.
using UnityEngine;
using Xunit;

public class HeroTests : Play
{
	readonly hero player;

	public HeroTests() { player = Level(); }

	[Fact]
	public void ForwardRunsAndTurnsWaitTillNothingElseGoesOn()
	{
		Scenes.Send("Hero", "ReceiverForwardPress");
		// Both keys are pressed together: forward runs while the turn waits, so forward.x stays 0.
		Scenes.Send("Hero", "ReceiverLeftPress");
		Scenes.Run(0.5f);
		Assert.True(player.transform.position.z > 1.5f && player.animation.IsPlaying("run") && player.audio.isPlaying);
		Assert.Equal("Hero_run", player.audio.clip.name);
		Assert.Equal(0, player.transform.forward.x, 3);
		Scenes.Send("Hero", "ReceiverForwardRelease");
		Scenes.Run(0.5f);
		// forward is rotation × (0,0,1), so an x of −0.5 to one digit is a turn of about 30° left
		// in the half second after running stops.
		Assert.Equal(-0.5f, player.transform.forward.x, 1);
		Assert.False(player.audio.isPlaying);
		Scenes.Send("Hero", "ReceiverLeftPressRelease");
		Scenes.Send("Hero", "ReceiverRightPress");
		Scenes.Run(0.5f);
		Assert.Equal(0, player.transform.forward.x, 1);
	}

	[Fact]
	public void OffTheGroundTheHeroFallsAndBelowMinusTenDies()
	{
		// The stub controller stands on the ground until this is cleared.
		player.GetComponent<CharacterController>().isGrounded = false;
		Scenes.Run(0.2f);
		Assert.True(player.transform.position.y < -1 && player.heroHp == 100);
		// Falling on past −10 loads level "over" within the next second.
		Assert.Equal("over", Scenes.Run(1));
	}

	[Fact]
	public void ASwingHitsTheEnemyInReachAndMissesTheOneAway()
	{
		Enemy_2 enemy = Script<Enemy_2>("Enemy_2");
		enemy.transform.position = new Vector3(0, 0, 1);
		Scenes.Send("Hero", "ReceiverAttackPress");
		Scenes.Run(0.1f);
		Assert.True(player.animation.IsPlaying("attack"));
		Scenes.Send("Hero", "ReceiverAttack1");
		Scenes.Send("Hero", "ReceiverAttack2");
		// The two swing events together took 11 from 100.
		Assert.Equal(89, enemy.enemy_1Hp);
		Assert.Equal(new[] { "Attack1", "AttackNo", "Attack2", "AttackNo" }, Sounds(player));
	}

	[Fact]
	public void ASwingReachesUnderTwoUnitsAndWithinSixtyDegrees()
	{
		Enemy_2 enemy = Script<Enemy_2>("Enemy_2");
		// With the hero at the origin facing +z: 2.1 away is out of reach; (1.5, 0.7) is 1.66 away
		// but 65° off; (1.5, 1.1) is 1.86 away and 54° off, so only the last one hits, for 1.
		foreach (Vector3 place in new[] { new Vector3(0, 0, 2.1f), new Vector3(1.5f, 0, 0.7f), new Vector3(1.5f, 0, 1.1f) })
		{
			enemy.transform.position = place;
			Scenes.Send("Hero", "ReceiverAttack1");
		}
		Assert.Equal(99, enemy.enemy_1Hp);
	}

	[Fact]
	public void SkillsSpendManaFireParticlesAndSkill2HitsEnemiesNear()
	{
		Scenes.Run(6.1f);
		Scenes.Send("Hero", "ReceiverJineng1");
		Scenes.Run(0.1f);
		// Skill 1 costs 10 mana from 100.
		Assert.True(player.heroMp == 90 && player.particle1.enableEmission && player.particle1_2.enableEmission);
		Assert.True(Script<UISlider>("CD_1").sliderValue > 0.9f);
		Scenes.Run(1.2f);
		Assert.False(player.particle1.enableEmission);
		Scenes.Send("Hero", "ReceiverJineng2");
		// Each skill-2 particle system emitted once, and particleCount in the stub adds up the
		// Emit counts.
		Assert.Equal(new[] { 80, 1, 1 }, new[] { player.heroMp, player.particle2_1.particleCount, player.particle2_2.particleCount });
		Enemy_2 enemy = Script<Enemy_2>("Enemy_2");
		float z = enemy.transform.position.z;
		player.Jineng2Number = 2;
		Scenes.Send("Hero", "ReceiveJinengInjure2");
		// With Jineng2Number at 2, the event took 40 and pushed the near enemy 4 along z, while
		// the boss, 40 away, kept 100.
		Assert.Equal(60, enemy.enemy_1Hp);
		Assert.Equal(z + 4, enemy.transform.position.z, 3);
		Assert.Equal(100, Script<Enemy_boss>("Enemy_boss").enemy_1Hp);
	}

	[Fact]
	public void SkillsAreRefusedOnCooldownAndWithoutMana()
	{
		Scenes.Send("Hero", "ReceiverJineng2");
		Scenes.Run(4.1f);
		Scenes.Send("Hero", "ReceiverJineng2");
		Scenes.Send("Hero", "ReceiverJineng2");
		Scenes.Send("Hero", "ReceiverJineng1");
		// Only the first cast spent mana; the three casts after 4.1 s were refused.
		Assert.Equal(90, player.heroMp);
		player.heroMp = 9;
		// 9 is under skill 1's cost of 10.
		Scenes.Send("Hero", "ReceiverJineng1");
		Assert.Equal("lack of Mp", Text("Less_Mp"));
		Scenes.Run(1.1f);
		Assert.Equal(new[] { "", "9" }, new[] { Text("Less_Mp"), Text("Mp_text") });
	}

	[Fact]
	public void DamageShowsOnTheHudAndNoHealthLosesTheLevel()
	{
		Scenes.Send("Hero", "RecriverInjurt_enemy1", 30);
		Scenes.Run(0.1f);
		// 100 − 30 = 70, and the slider holds 70/100.
		Assert.Equal("70", Text("Hp_text"));
		Assert.Equal(0.7f, Script<UISlider>("Hp").sliderValue, 3);
		Assert.True(player.animation.IsPlaying("injurt"));
		Scenes.Send("addMp", "OnTriggerEnter", HeroBody());
		Scenes.Run(Scenes.step);
		Assert.Equal(100, player.heroMp);
		// Find sees only active objects, so Panel is fetched while it still shows.
		GameObject panel = GameObject.Find("Panel"), panel2 = Any("Panel2");
		Scenes.Send("Hero", "RecriverInjurt_enemy1", 80);
		// 80 is more than the 70 left.
		Assert.Equal("over", Scenes.Run(1));
		// The load cleared the scene, but the objects held here keep their last active state.
		Assert.True(panel2.activeSelf && !panel.activeSelf && player.death_bool);
	}
}
