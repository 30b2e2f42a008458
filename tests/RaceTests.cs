/*
 * Builds a race Scene from the example code for each case and checks what the race script leaves
 * behind in scene objects, statics and PlayerPrefs. Each test runs Awake and Start through the
 * constructor, then drives the script with frames, the Finish step or button presses. PlayerPrefs
 * and the statics carry over from one test to the next, so money is measured as a change from a
 * reading taken after construction. Some statics are also set on purpose before construction, to
 * show that Start clears them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so every test stays in this one class and runs in turn.
public class RaceTests
{
	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 1)]
	[InlineData(5, 2)]
	public void AwakeShowsRivalsForTheHorseCount(int horses, int shown)
	{
		// The arguments are horses, division, level, scene index and steering. Three, four and
		// five horses show zero, one and two of the two rival horses and riders.
		Scene s = new Scene(horses, 0, 1, 5, 0);
		Assert.Equal(shown, s.game.horses.Count(o => o.activeSelf));
		Assert.Equal(shown, s.game.riders.Count(o => o.activeSelf));
	}

	[Theory]
	[InlineData(2, 10)]
	[InlineData(3, 12)]
	[InlineData(10, 19)]
	public void StartShowsTheDivisionAndSetsStamina(int division, float stamina)
	{
		// This AudioSource lies outside the scene. It and every static are first set to the values
		// Start must clear, so a pass shows a reset rather than a clean start.
		AudioSource music = new GameObject().AddComponent<AudioSource>();
		music.mute = true;
		gamecode.iswon = gamecode.isloose = gamecode.ispause = true;
		gamecode.myposition = 2;
		Time.timeScale = 0;
		Scene s = new Scene(3, division, 1, 5, 0);
		// Division n lights only entry n-1 of the ten. The stamina of 10 that Scene sets comes out
		// as 10 for division 2, 12 for division 3 and 19 for division 10.
		Assert.Equal(division - 1, Array.FindIndex(s.game.end_division_no, o => o.activeSelf));
		Assert.Equal(1, s.game.end_division_no.Count(o => o.activeSelf));
		Assert.Equal(stamina, s.horse.stamina);
		Assert.False(gamecode.iswon || gamecode.isloose || gamecode.ispause || music.mute);
		Assert.Equal(0, gamecode.myposition);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(false, 16, 4, 200, 250)]
	[InlineData(false, 17, 5, 400, 200)]
	[InlineData(true, 16, 1, 1000, 2000)]
	[InlineData(true, 17, 3, 2000, 600)]
	public void ResultPaysOnce(bool won, int scene, int position, int cash, int coin)
	{
		// Setting the lock to 2 first shows a win raising it to the level, 6, and a loss leaving
		// it unchanged.
		PlayerPrefs.SetInt("lock", 2);
		Scene s = new Scene(3, 1, 6, scene, 0);
		// Earlier tests may already have paid into these keys, so only the change is checked.
		int cashBefore = PlayerPrefs.GetInt("cash"), coinBefore = PlayerPrefs.GetInt("coin");
		s.Finish(won, position);
		// This frame comes after the two that Finish runs, so the payout counts show the prize is
		// not paid a second time.
		s.Frame();
		Assert.Equal(cash, PlayerPrefs.GetInt("cash") - cashBefore);
		Assert.Equal(coin, PlayerPrefs.GetInt("coin") - coinBefore);
		Assert.Equal(won ? 6 : 2, PlayerPrefs.GetInt("lock"));
		Assert.Equal(cash.ToString(), s.game.winning.text);
		Assert.Equal(cash.ToString(), s.game.totalwinning.text);
		Assert.True(s.game.wonpanel.activeSelf);
		Assert.False(s.game.winimage.activeSelf || s.game.looseimage.activeSelf || s.game.mainpanel.activeSelf || s.game.finishline.activeSelf);
	}

	[Fact]
	public void PauseMutesAndStopsTimeUnpauseUndoesIt()
	{
		Scene s = new Scene(3, 1, 1, 5, 0);
		s.Press("pause");
		Assert.True(s.sound.mute && s.game.pausepanel.activeSelf);
		Assert.False(s.game.mainpanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		s.Press("unpause");
		Assert.False(s.sound.mute || s.game.pausepanel.activeSelf);
		Assert.True(s.game.mainpanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WatchedVideoPays500()
	{
		Scene s = new Scene(3, 1, 1, 5, 0);
		int before = PlayerPrefs.GetInt("cash");
		// The button string must match the handler's method name exactly, because the stub's
		// SendMessage finds the method by reflection. The ad stub always reports a finished video.
		s.Press("watach");
		Assert.Equal(500, PlayerPrefs.GetInt("cash") - before);
	}

	[Fact]
	public void RestartNextAndHomeLoadScenes()
	{
		Scene s = new Scene(3, 1, 1, 5, 0);
		// Restart reloads the scene index given at construction, 5, and next loads 6.
		s.Press("restart");
		Assert.Equal(5, Application.loadedLevel);
		s.Press("next");
		Assert.Equal(6, Application.loadedLevel);
		// Level 4 is stored so that home can be seen setting it to 1. Pausing first shows that
		// home also unmutes.
		PlayerPrefs.SetInt("level", 4);
		s.Press("pause");
		s.Press("home");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.False(s.sound.mute);
	}

	[Fact]
	public void CarMovesWithSharedSteeringAtFullThrottle()
	{
		// The 0.5 goes into CarUserControl's static steering input, which a frame passes to the
		// car along with a throttle of 1.
		Scene s = new Scene(3, 1, 1, 5, 0.5f);
		s.Frame();
		Assert.Equal(0.5f, s.car.steering);
		Assert.Equal(1f, s.car.accel);
	}
}
