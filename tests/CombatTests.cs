/*
 * Plays whole fights in the levels scene: submarines, bosses, pows and the ship's weapons, driven
 * through World's spawn, frame and click helpers and through direct calls. Sub spawns a prefab and
 * runs one frame so its scripts have woken and started. Dropped and Fired read the prefab that a
 * fire button drops or that a submarine's launcher fires, and Count counts live objects by name.
 * The assertions read the game's static counters, score, lives and the recorded sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static Submarine Sub(GameObject prefab, float x, float y)
	{
		// One frame runs Awake and Start before the test touches the submarine.
		Submarine sub = (Submarine)World.Spawn(prefab, x, y).GetComponent("Submarine");
		World.Frames(1);
		return sub;
	}

	// What the scene's fire button drops, and what a submarine prefab's launcher fires.
	static GameObject Dropped(string button) { return ((WeaponButton)World.Named(button).GetComponent("WeaponButton")).@object; }

	static GameObject Fired(GameObject submarine)
	{
		// The submarine is spawned only so its Launcher's prefab can be read, and it is destroyed
		// right away.
		Object.Destroy(World.Spawn(submarine, 30, 0));
		return Engine.objects.Select(go => go.GetComponent("Launcher")).OfType<Launcher>().Last().@object;
	}

	static int Count(string name) { return Engine.objects.Count(go => go.name == name); }

	[Fact]
	public void ASunkBonusSubmarineDropsAPowThatRisesBobsAndGivesTheShipALife()
	{
		Simulator simulator = World.Play();
		// One impact sinks a bonus submarine, and its pow exists one frame later.
		Sub(simulator.submarine_bonus, -6, 0).ReceivingImpact(-6);
		World.Frames(1);
		GameObject pow = World.Named("pow");
		VerticalSlide slide = (VerticalSlide)pow.GetComponent("VerticalSlide");
		while (!slide.enabled) World.Frames(1);
		Assert.Equal(3.5f, pow.transform.position.y, 2);
		World.Seconds(3);
		// Within three seconds the slide carries the pow below 3, and within four more it brings
		// it back up.
		float low = pow.transform.position.y;
		Assert.True(low < 3);
		World.Seconds(4);
		Assert.True(pow.transform.position.y > low);
		((PowManager)pow.GetComponent("PowManager")).powType = PowManager.TYPE_LIFE;
		// Holding left steers the ship onto a life pow: lives go from 3 to 4, the sound plays and
		// the pow is removed.
		Input.keys.Add("left");
		World.Seconds(1.5f);
		Input.keys.Clear();
		Assert.Equal(4, GameManager.currentLifes);
		Assert.True(World.Played("power_up"));
		Assert.False(pow);
	}

	[Fact]
	public void EachPowGivesItsPower()
	{
		Simulator simulator = World.Play();
		Ship ship = World.Find<Ship>();
		GameObject pow = World.Spawn(((Submarine)simulator.submarine_bonus.GetComponent("Submarine")).powObject, 5, 0);
		World.Frames(1);
		PowManager manager = (PowManager)pow.GetComponent("PowManager");
		// All five pow types through one pow give counters 3 to 6, lives 3 to 4, nuclears 1 to 2,
		// plus speed and charge.
		for (int type = 0; type < 5; type++)
		{
			manager.powType = type;
			ship.OnTriggerEnter((Collider)pow.GetComponent(typeof(Collider)));
		}
		Assert.True(ship.IsOnSpeedPow() && ship.IsOnChargePow());
		Assert.Equal(new[] { 6, 4, 2 }, new[] { GameManager.currentCounters, GameManager.currentLifes, GameManager.currentNuclears });
		// Speed and charge still hold after 751 frames and end on the 752nd.
		World.Frames(751);
		Assert.True(ship.IsOnSpeedPow() && ship.IsOnChargePow());
		World.Frames(1);
		Assert.False(ship.IsOnSpeedPow() || ship.IsOnChargePow());
	}

	[Fact]
	public void ASubmarineCrossesTurnsOutsideTheViewTakesHitsSinksScoresAndGoes()
	{
		Simulator simulator = World.Play();
		Submarine sub = Sub(simulator.submarine_1, -12, 0);
		// Spawned on the left, it heads right; after 17 seconds it has turned back, which shows as
		// a positive x scale.
		Assert.Equal(GameManager.DIRECTION_RIGHT, sub.currentDirection);
		World.Seconds(17);
		Assert.Equal(GameManager.DIRECTION_LEFT, sub.currentDirection);
		Assert.True(sub.transform.localScale.x > 0);
		// At bonus 3 the first hit shows x3; the second sinks it, adding 30 points, a defeat,
		// smoke and an explosion.
		Simulator.SCORE_BONUS = 3;
		int score = Simulator.desireScore;
		sub.ReceivingImpact(5);
		Assert.True(sub.IsAlive());
		Assert.Equal("x3", ((TextMesh)World.Find<ScoreUp>().GetComponent(typeof(TextMesh))).text);
		sub.ReceivingImpact(5);
		Assert.False(sub.IsAlive());
		Assert.Equal(score + 30, Simulator.desireScore);
		Assert.Equal(1, Simulator.SUBMARINES_DEFEATED);
		Assert.NotNull(World.Named("smoke"));
		Assert.NotNull(World.Named("explosion"));
		// Once sunk it goes down and is gone within eight more seconds.
		float y = sub.transform.position.y;
		World.Seconds(1);
		Assert.True(sub.transform.position.y < y);
		World.Seconds(7);
		Assert.False(sub);
	}

	[Fact]
	public void BossHitsScoreMoreAndEmptyItsHealthBar()
	{
		// Level 5 boss: the first hit takes its health bar to 5/6 and gives 34 points.
		Simulator simulator = World.Play(5);
		Submarine boss = Sub(simulator.boss_1, -12, -1.8f);
		Simulator.SCORE_BONUS = 1;
		int score = Simulator.desireScore;
		boss.ReceivingImpact(0);
		Assert.Equal(5f / 6, GraphicsInterface.bossHealth, 3);
		Assert.Equal(score + 34, Simulator.desireScore);
		for (int i = 0; i < 5; i++) boss.ReceivingImpact(0);
		Assert.Equal(0, GraphicsInterface.bossHealth);
		// Six hits empty the bar, and the test expects 9 × 34 = 306 points in all.
		Assert.Equal(score + 5 * 34 + 4 * 34, Simulator.desireScore);
	}

	[Fact]
	public void LaunchersFireUpwardAndMinesCostTheShipItsLivesThenItsLife()
	{
		Simulator simulator = World.Play();
		Submarine sub = Sub(simulator.submarine_0, -14, 0);
		// A first-kind submarine fires a mine within six seconds, and the mine rises frame by
		// frame.
		World.Seconds(6);
		GameObject fired = World.Named("mine");
		float y = fired.transform.position.y;
		World.Frames(1);
		Assert.True(fired.transform.position.y > y);
		Object.Destroy(sub.gameObject);
		// The launcher's mine at x -6 only splashes; at x 0 under the ship it costs a life, 3 to
		// 2, and with one life left it kills the ship and shows game over.
		GameObject mine = World.Find<Launcher>().@object;
		World.Spawn(mine, -6, 2);
		World.Seconds(1);
		Assert.True(World.Played("water_surface"));
		Assert.NotNull(World.Named("splash"));
		World.Spawn(mine, 0, 2);
		World.Seconds(1);
		Assert.Equal(2, GameManager.currentLifes);
		Assert.True(World.Played("ship_damage"));
		Assert.NotNull(World.Named("damage"));
		GameManager.currentLifes = 1;
		World.Spawn(mine, 0, 2);
		World.Seconds(1);
		Assert.False(Simulator.SHIP_ALIVE);
		Assert.True(GraphicsInterface.showGameOver);
		Assert.True(World.Played("ship_death"));
		Assert.Equal(3, Engine.objects.Count(go => go.name == "death"));
	}

	[Fact]
	public void TheChargeButtonDropsAChargeFromTheShipThatSinksTheSubmarineBelow()
	{
		Simulator simulator = World.Play();
		Submarine sub = Sub(simulator.submarine_0, -4, -1.4f);
		// After 15 frames, GUI pixel 240, 292 hits the charge button, and its charge sinks the
		// submarine within three seconds.
		World.Frames(15);
		World.Click(240, 292);
		Assert.True(World.Played("gen_charge"));
		World.Seconds(3);
		Assert.False(sub.IsAlive());
		Assert.Equal(1, Simulator.SUBMARINES_DEFEATED);
	}

	[Fact]
	public void ChargesComeOneASecondOrAtEachPressOnTheChargePowCountersAndNuclearMinesSpendOneEach()
	{
		Simulator simulator = World.Play();
		World.Frames(15);
		// Two clicks within a second drop one charge, because the button reloads for a second.
		World.Click(240, 292);
		World.Click(240, 292);
		Assert.Equal(1, Count("charge"));
		World.Seconds(1);
		World.Click(240, 292);
		Assert.Equal(2, Count("charge"));
		GameObject pow = World.Spawn(((Submarine)simulator.submarine_bonus.GetComponent("Submarine")).powObject, 5, 0);
		World.Frames(1);
		((PowManager)pow.GetComponent("PowManager")).powType = PowManager.TYPE_CHARGE;
		// With the charge pow, each click drops a charge: two more, four in all.
		World.Find<Ship>().OnTriggerEnter((Collider)pow.GetComponent(typeof(Collider)));
		World.Click(240, 292);
		World.Click(240, 292);
		Assert.Equal(4, Count("charge"));
		// The counter button at 144, 292 spends one of three counters; the nuclear button at 336,
		// 292 spends the only mine, so its second click drops nothing.
		World.Click(144, 292);
		Assert.Equal(2, GameManager.currentCounters);
		Assert.Equal(1, Count("counter"));
		Assert.True(World.Played("gen_counters"));
		World.Seconds(1);
		World.Click(336, 292);
		World.Click(336, 292);
		Assert.Equal(0, GameManager.currentNuclears);
		Assert.Equal(1, Count("nuclearMine"));
		Assert.True(World.Played("gen_mine"));
	}

	[Fact]
	public void CountersAndNuclearExplosionsDestroyEnemyWeaponsButCountersPassNuclearMissiles()
	{
		Simulator simulator = World.Play();
		// A counter over a submarine mine removes both and counts once as effective; a counter
		// beside a boss missile leaves the missile.
		GameObject mine = World.Spawn(Fired(simulator.submarine_0), -6, -2), missile = World.Spawn(Fired(simulator.boss_1), 6, -2);
		GameObject counter = World.Spawn(Dropped("buttonCounter"), -6, -2);
		World.Spawn(Dropped("buttonCounter"), 6, -2);
		World.Frames(2);
		Assert.False(mine || counter);
		Assert.True(missile);
		Assert.Equal(1, Simulator.COUNTER_EFFECTIVE);
		GameObject nuclearMine = Dropped("buttonNuclear");
		// The nuclear mine's explosion alone then removes the missile.
		World.Spawn(((ImpactManagerForComplex)nuclearMine.GetComponent("ImpactManagerForComplex")).effectExplosion, 6, -2);
		World.Frames(2);
		Assert.False(missile);
	}

	[Fact]
	public void AChargeRaisesTheBonusAndHitsASubmarineANuclearMineAndItsExplosionHitThreeTimes()
	{
		Simulator simulator = World.Play();
		// Against the level-10 boss, a charge gives bonus 1 and 34 points; the nuclear mine then
		// raises the bonus to 2 and leaves its health at 8/15.
		Submarine sub = Sub(simulator.boss_10, -5, 0);
		World.Spawn(Dropped("buttonCharge"), -5, 1.5f);
		World.Seconds(1);
		Assert.Equal(1, Simulator.SCORE_BONUS);
		Assert.Equal(34, Simulator.desireScore);
		World.Spawn(Dropped("buttonNuclear"), sub.transform.position.x, 1.5f);
		World.Seconds(1);
		Assert.Equal(2, Simulator.SCORE_BONUS);
		Assert.True(World.Played("nuclear"));
		Assert.Equal(8f / 15, GraphicsInterface.bossHealth, 3);
	}

	[Fact]
	public void AChargeOnTheSeabedResetsTheBonusAndSpoilsThePerfect()
	{
		World.Play();
		// A charge reaching the seabed at y -4.5 resets bonus 4 to 0, clears the perfect flag and
		// is removed.
		Simulator.SCORE_BONUS = 4;
		GameObject charge = World.Spawn(Dropped("buttonCharge"), 8, -4.5f);
		World.Seconds(1);
		Assert.Equal(0, Simulator.SCORE_BONUS);
		Assert.False(Simulator.IS_PERFECT || charge);
		Assert.True(World.Played("underwater"));
	}

	[Fact]
	public void AChargeDestroysEnemyNuclearMinesAndMissiles()
	{
		Simulator simulator = World.Play();
		// Charges under a submarine-1 mine and a boss missile destroy both; one nuclear
		// destruction is counted, an explosion appears and the bonus reaches 2.
		GameObject mine = World.Spawn(Fired(simulator.submarine_1), -6, -2), missile = World.Spawn(Fired(simulator.boss_1), 6, -2);
		World.Spawn(Dropped("buttonCharge"), -6, -1.5f);
		World.Spawn(Dropped("buttonCharge"), 6, -1.5f);
		World.Frames(3);
		Assert.False(mine || missile);
		Assert.NotNull(World.Named("nuclearExplosion"));
		Assert.Equal(1, Simulator.NUCLEAR_DESTROYED);
		Assert.Equal(2, Simulator.SCORE_BONUS);
		Assert.True(GraphicsInterface.showBonus);
	}
}
