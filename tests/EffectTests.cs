/*
 * Checks the small effect scripts on bare objects. Make builds a named object at a point with a
 * one-unit renderer, so the engine's view and contact passes see it, then adds the script under
 * test. The last test checks the music and effect statics in the menu scene.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	static T Make<T>(float x = 0, float y = 0) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = new Vector3(x, y, 0);
		Scenes.Add<Renderer>(go).size = new Vector3(1, 1, 1);
		return Scenes.Add<T>(go);
	}

	[Fact]
	public void TimedEffectsGoAndTheOutOfCameraOnesResetTheBonusWhenItCounts()
	{
		World.Play();
		ScheduleDestroyObject effect = Make<ScheduleDestroyObject>();
		DestroyOutOfCamera outside = Make<DestroyOutOfCamera>(), counted = Make<DestroyOutOfCamera>();
		// The counted object lives two seconds and resets the bonus when it goes; the uncounted
		// ones are gone after 1.1 seconds and leave bonus 3 as it was.
		counted.timeLife = 2;
		counted.bonusAccount = true;
		Simulator.SCORE_BONUS = 3;
		World.Seconds(1.1f);
		Assert.False(effect || outside);
		Assert.True(counted);
		Assert.Equal(3, Simulator.SCORE_BONUS);
		World.Seconds(1);
		Assert.False(counted);
		Assert.Equal(0, Simulator.SCORE_BONUS);
		Assert.False(Simulator.IS_PERFECT);
	}

	[Fact]
	public void SpinsShockWavesAndScoreUpsMoveGrowAndFade()
	{
		World.Play();
		Addtorque spin = Make<Addtorque>();
		// At torqueZ 90, one second turns the right vector to y 1.
		spin.torqueZ = 90;
		ShockWave wave = Make<ShockWave>();
		ScoreUp score = Make<ScoreUp>();
		World.Seconds(1);
		Vector3 turned = spin.transform.rotation * Vector3.right;
		Assert.Equal(1, turned.y, 1);
		Assert.True(score.transform.position.y > 0.8f && score.renderer.material.color.a < 0.35f);
		// After a second the wave's scale y is 2 and it is fading; both the wave and the score-up
		// are gone within four more seconds.
		Assert.Equal(2, wave.transform.localScale.y, 1);
		Assert.True(wave.renderer.material.color.a < 1);
		World.Seconds(4);
		Assert.False(wave || score);
	}

	[Fact]
	public void LocationsSlideIntoPlace()
	{
		World.Play();
		InitAndFinalLocation location = Make<InitAndFinalLocation>();
		location.initLocation = new Vector2(0, 1);
		location.finalLocation = new Vector2(0.5f, 0.5f);
		GIUButtonsGroup group = Make<GIUButtonsGroup>();
		World.Frames(2);
		// The group starts below its place and reaches y 0 within 14 frames; fractions 0.5, 0.5
		// land at 240, 160, so the screen is 480 by 320.
		Assert.Equal(-0.9f, group.transform.position.y, 3);
		World.Frames(2);
		Assert.Equal(new Vector3(240, 160, 0), location.transform.position);
		World.Frames(10);
		Assert.Equal(0, group.transform.position.y);
	}

	[Fact]
	public void MusicPlaysLoopsOnceStopsAndSetsTheVolumeAndEffectsPlayTheirClips()
	{
		// One frame of the menu scene wakes the managers before their statics are used.
		World.Start(GameManager.LOAD_MENU);
		World.Frames(1);
		MusicManager.PlayOnce(SoundsLibrary.LEVEL_COMPLETED);
		Assert.Equal("level_completed", MusicManager.audioSource.clip.name);
		Assert.False(MusicManager.audioSource.loop);
		MusicManager.Stop();
		Assert.False(MusicManager.audioSource.isPlaying);
		MusicManager.Volume(0.5f);
		Assert.Equal(0.5f, MusicManager.audioSource.volume);
		MusicManager.Play(SoundsLibrary.MUSIC_MAIN_MENU);
		Assert.True(MusicManager.audioSource.isPlaying && MusicManager.audioSource.loop);
		EffectManager.PlaySound(SoundsLibrary.GEN_CHARGE);
		Assert.True(World.Played("gen_charge"));
	}
}
