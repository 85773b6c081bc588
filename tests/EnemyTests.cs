// Enemies chase, attack, take hits and skills, drop a pickup and die; the boss ends the level.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts from its own Level() call.
	/// </summary>
	public EnemyTests() { Level(); }

	[Fact]
	public void AnEnemyChasesAttacksHurtsTheHeroAndDies()
	{
		GameObject go = new GameObject("Enemy");
		go.AddComponent<Animation>();
		Enemy enemy = go.AddComponent<Enemy>();
		// Set after the scripts are added but before the first frame runs their Start.
		go.transform.position = new Vector3(0, 0, 5);
		Scenes.Run(1);
		Assert.True(enemy.animation.IsPlaying("run"));
		// Precision 0 rounds both sides to whole numbers, so from 5 the enemy has closed to about
		// 2.5 to 3.5.
		Assert.Equal(3, go.transform.position.z, 0);
		Scenes.Run(1);
		Assert.True(enemy.animation.IsPlaying("attack"));
		Scenes.Send("Enemy", "ReceiverAttack");
		// The hero starts at 100, so one attack event took 5.
		Assert.Equal(95, Script<hero>("Hero").heroHp);
		Scenes.Send("Enemy", "ReceiveInjure", 10);
		Scenes.Run(0.1f);
		Assert.True(enemy.animation.IsPlaying("injurt"));
		// Together, 10 and 90 make the full 100.
		Scenes.Send("Enemy", "ReceiveInjure", 90);
		Scenes.Run(0.1f);
		Assert.True(enemy.animation.IsPlaying("death"));
		Scenes.Run(4);
		Assert.False(Shown("Enemy"));
	}

	[Fact]
	public void EnemiesChaseBetweenOneAndAHalfAndTwentyUnitsAndAttackCloser()
	{
		Enemy_2 enemy = Script<Enemy_2>("Enemy_2");
		Animation boss = Script<Animation>("Enemy_boss");
		Scenes.Run(1);
		Assert.True(enemy.animation.IsPlaying("run") && boss.IsPlaying("idle"));
		Assert.Equal(6, enemy.transform.position.z, 0);
		Assert.Equal(40, boss.transform.position.z);
		Scenes.Run(3);
		Assert.True(enemy.animation.IsPlaying("attack"));
		Assert.InRange(enemy.transform.position.z, 1.45f, 1.5f);
	}

	[Fact]
	public void AHitShowsTheEnemyBarSkillsHurtAndDeathDropsOnePickup()
	{
		Enemy_2 enemy = Script<Enemy_2>("Enemy_2");
		GameObject panel1 = Any("Panel1");
		Scenes.Send("Enemy_2", "ReceiveInjure", 30);
		Scenes.Run(0.1f);
		Assert.Equal("70", Text("enemyHp_text"));
		Assert.Equal(0.7f, Script<UISlider>("enemy_Hp").sliderValue, 3);
		Assert.True(panel1.activeSelf);
		Scenes.Run(0.5f);
		Assert.False(panel1.activeSelf);
		Scenes.Send("Enemy_2", "ReceiveJinengInjure1", 10);
		float z = enemy.transform.position.z;
		Scenes.Send("Enemy_2", "ReceiveJinengInjure2", 20);
		// 100 − 30 − 10 − 20 leaves 40, and skill 2 also pushes the enemy 4 along z.
		Assert.Equal(40, enemy.enemy_1Hp);
		Assert.Equal(z + 4, enemy.transform.position.z, 3);
		Scenes.Send("Enemy_2", "ReceiveInjure", 40);
		Scenes.Run(0.1f);
		// Destroy takes effect at the end of a frame, so a frame must run before the collider is
		// gone.
		Assert.Null(enemy.GetComponent("BoxCollider"));
		Assert.Single(Sounds(enemy).FindAll(sound => sound == "enemy_dead"));
		// Instantiate names its copies with "(Clone)", so exactly one such object means exactly
		// one drop.
		GameObject drop = Assert.Single(Engine.scene.FindAll(go => go.name.EndsWith("(Clone)")));
		Assert.Contains(drop.name, new[] { "gold(Clone)", "addHp(Clone)", "addMp(Clone)" });
		Assert.Equal(1, drop.transform.position.y);
		Scenes.Run(1);
		Assert.False(Shown("Enemy_2"));
	}

	[Fact]
	public void TheBossAtNoHealthWinsTheLevel()
	{
		Scenes.Send("Enemy_boss", "ReceiveInjure", 100);
		// Frame returns the loaded level's name after it clears the scene.
		Assert.Equal("win", Scenes.Run(0.1f));
	}
}
