/*
 * Drives the game through Program's own Load, Click and Wait while holding keys through the Input
 * stub, then checks names, positions, textures and played sounds in the shared scene list. The
 * tests run one after another because the scene, input, time and sound lists are static and
 * shared. The constructor undoes the key and time state a test can leave behind. Frames are 1/60 s
 * long, so a wait of s seconds runs s×60 frames, which is how the expected distances below are
 * worked out.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// One frame's length, which Program.Wait turns into exactly one Engine.Frame.
	/// </summary>
	const float frame = 1f / 60;

	public GameTests()
	{
		Time.timeScale = 1;
		// Releasing a held key also marks it as released for the next frame; keys that were never
		// pressed are left alone.
		foreach (var key in new[] { "right", "left", "space", "Fire1" })
			Input.Release(key);
	}

	static GameObject Find(string name) => GameObject.scene.FirstOrDefault(g => g.name == name);
	/// <summary>
	/// Throws if the object, its renderer or its texture is missing.
	/// </summary>
	static string Shows(string name) => Find(name).GetComponent<Renderer>().material.mainTexture.name;
	static float X(string name) => Find(name).transform.position.x;

	static void Tap(string key, float seconds)
	{
		// The key is held across the whole wait, so only its first frame sees the key go down.
		Input.Press(key);
		Program.Wait(seconds);
		Input.Release(key);
	}

	[Fact]
	public void MenuButtonsOpenTheirLevels()
	{
		Program.Load("MainMenu");
		Program.Click("NewGame");
		Assert.Equal("Level1", Application.loadedLevelName);
		Program.Load("GameOver");
		Program.Click("MainMenu");
		Assert.Equal("MainMenu", Program.level);
		Application.quitRequested = false;
		Program.Click("Exit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void WalkingMovesPoliceAndCameraUntilABound()
	{
		Program.Load("Level1");
		Tap("right", 1);
		// One second is 60 frames; precision 1 compares both values after rounding them to one
		// decimal place.
		Assert.Equal(80, X("Police"), 1);
		Assert.Equal(50 + 68, X("MainCamera"), 1);
		Tap("left", 6);
		float police = X("Police"), camera = X("MainCamera");
		Assert.True(police < -347 && camera < 20.7);
		Tap("left", 1);
		Assert.Equal(police, X("Police"));
		Assert.Equal(camera, X("MainCamera"));
		Tap("right", 1);
		Assert.True(X("Police") > police + 70 && X("MainCamera") > camera + 60);
	}

	[Fact]
	public void LegsStepWithTheKeysAndRestWithout()
	{
		Program.Load("Level1");
		Tap("right", 0.05f);
		Assert.Equal("legs 1", Shows("Legs"));
		Tap("right", 0.1f);
		Assert.Equal("legs 2", Shows("Legs"));
		Input.Press("left");
		Program.Wait(0.1f);
		Assert.Equal("legs 0", Shows("Legs"));
		Input.Release("left");
		Program.Wait(frame);
		Assert.Equal("legs standing", Shows("Legs"));
	}

	[Fact]
	public void ATapShootsOnceAndTheHandReturns()
	{
		Program.Load("Level1");
		Program.Wait(frame);
		int shots = AudioSource.played.Count;
		Input.Press("Fire1");
		Program.Wait(frame);
		Assert.Equal("hand 4", Shows("Hand"));
		Assert.Equal("gunshot", AudioSource.played.Last().name);
		Vector3 hand = Find("Hand").transform.position, bullet = Find("Bullet").transform.position;
		// The first frame with Fire1 down spawns the bullet 10 to the right of the hand and 15
		// above it.
		Assert.Equal(new Vector3(hand.x + 10, hand.y + 15, hand.z), bullet);
		Program.Wait(0.4f);
		Input.Release("Fire1");
		Assert.Equal(shots + 1, AudioSource.played.Count);
		Program.Wait(0.8f);
		Assert.Equal("hand 2", Shows("Hand"));
		Program.Wait(0.2f);
		Assert.Equal("hand 0", Shows("Hand"));
		Tap("Fire1", 3);
		Assert.Equal(shots + 6, AudioSource.played.Count);
	}

	[Fact]
	public void BulletFliesRightAndThiefRunsLeft()
	{
		Program.Load("Level1");
		Input.Press("Fire1");
		Program.Wait(frame);
		Input.Release("Fire1");
		float bullet = X("Bullet"), thief = X("Theif1");
		Program.Wait(0.1f);
		// 0.1 s is 6 frames: 5 units per frame gives 30 for the bullet, and 100 units per second
		// gives 10 for the thief.
		Assert.Equal(bullet + 6 * 5, X("Bullet"), 1);
		Assert.Equal(thief - 100 * 0.1f, X("Theif1"), 1);
	}

	[Fact]
	public void ThreeBulletsRemoveAThiefAndOtherContactsDoNothing()
	{
		Program.Load("Level1");
		Program.Wait(0.5f);
		// The thief's health display goes from frame 0 to 2 to 1, and the third hit removes the
		// thief.
		Assert.Equal("thief health 0", Shows("TheifHealth1"));
		Tap("Fire1", 0.1f);
		Program.Wait(0.5f);
		Assert.Equal("thief health 2", Shows("TheifHealth1"));
		Tap("Fire1", 0.1f);
		Program.Wait(0.5f);
		Assert.Equal("thief health 1", Shows("TheifHealth1"));
		Tap("Fire1", 0.1f);
		Program.Wait(0.5f);
		Assert.Null(Find("Theif1"));
	}

	[Fact]
	public void WithNoThiefLeftGameWonShowsItsFireworks()
	{
		Program.Load("Level1");
		foreach (var thief in GameObject.FindGameObjectsWithTag("Theif"))
			Object.Destroy(thief);
		Program.Wait(frame);
		Assert.Equal("GameWon", Program.level);
		// Distinct keeps first appearances in order, so the 72 frames must show the five textures
		// in sequence.
		var shown = Enumerable.Range(0, 72).Select(i => { Program.Wait(frame); return Shows("Fireworks"); }).Distinct();
		Assert.Equal(new[] { "fireworks 0", "fireworks 1", "fireworks 2", "fireworks 3", "fireworks 4" }, shown);
		Program.Wait(0.1f);
		Assert.Equal("fireworks 0", Shows("Fireworks"));
	}

	[Fact]
	public void FireLaunchesAProjectileForward()
	{
		Program.Load("Level1");
		Tap("Fire1", frame);
		var start = Find("Projectile").transform.position;
		Program.Wait(0.5f);
		// Moving 5 along z in 0.5 s means the projectile moves forward at 10 units per second.
		Assert.Equal(start.z + 5, Find("Projectile").transform.position.z, 1);
	}

	[Fact]
	public void ARockComesEveryTwoSecondsAndFliesLeft()
	{
		Program.Load("Level1");
		Program.Wait(frame);
		Assert.Equal(new Vector3(440, -5, -100), Find("Rock").transform.position);
		Program.Wait(frame);
		// One frame later the rock has moved 10 to the left, from 440 to 430.
		Assert.Equal(430, X("Rock"));
		Program.Wait(1.8f);
		Assert.Null(Find("Rock"));
		Program.Wait(0.25f);
		// The rock is gone by about 1.83 s and a new one appears by about 2.08 s.
		Assert.NotNull(Find("Rock"));
	}

	[Fact]
	public void RocksTakeHealthThenLivesThenTheGame()
	{
		Program.Load("Level1");
		Program.Wait(1);
		Assert.Equal("health 4", Shows("PoliceHealth"));
		Program.Wait(2);
		Assert.Equal("health 3", Shows("PoliceHealth"));
		Program.Wait(6);
		// After nine seconds of rock hits, a life is lost and health is back to full.
		Assert.Equal("health 5", Shows("PoliceHealth"));
		Assert.Null(Find("Life1"));
		Assert.NotNull(Find("Life2"));
		Program.Wait(30);
		Assert.Equal("Level1", Program.level);
		Assert.Null(Find("Life3"));
		Program.Wait(2);
		Assert.Equal("GameOver", Program.level);
	}

	[Fact]
	public void TheShieldStopsRocksAndShooting()
	{
		Program.Load("Level1");
		Input.Press("space");
		Program.Wait(frame);
		Assert.Equal(new Vector3(27, -57, -300), GameObject.FindGameObjectWithTag("Sheild").transform.position);
		int shots = AudioSource.played.Count;
		Tap("Fire1", 0.1f);
		Program.Wait(3);
		Input.Release("space");
		// While the shield is up, Fire1 plays no shot and rocks take no health.
		Assert.Equal(shots, AudioSource.played.Count);
		Assert.Equal("health 5", Shows("PoliceHealth"));
		Program.Wait(frame);
		// One frame after space is released the shield is gone, and shooting works again.
		Assert.Null(GameObject.FindGameObjectWithTag("Sheild"));
		Tap("Fire1", 0.1f);
		Assert.Equal(shots + 1, AudioSource.played.Count);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndQuitLeavesTheNextGameMoving()
	{
		Program.Load("Level1");
		Program.Wait(frame);
		Program.Click("Pause");
		Assert.NotNull(Find("Resume"));
		Assert.NotNull(Find("Quit"));
		Tap("right", 1);
		Assert.Equal(0, X("Police"));
		Program.Click("Resume");
		Assert.Null(Find("Resume"));
		Tap("right", 1);
		Assert.Equal(80, X("Police"), 1);
		Program.Click("Pause");
		Program.Click("Quit");
		Assert.Equal("MainMenu", Program.level);
		Program.Click("NewGame");
		Tap("right", 1);
		// After Quit and a new game, walking moves at full speed again.
		Assert.Equal(80, X("Police"), 1);
	}

	[Fact]
	public void TheThiefLaughs()
	{
		Program.Load("GameOver");
		Program.Wait(frame);
		Assert.Equal("laugh 0", Shows("ThiefLaugh"));
		// 1.05 s after the first frame the third laugh frame shows, and a second later the loop is
		// back at frame 0.
		Program.Wait(1.05f);
		Assert.Equal("laugh 2", Shows("ThiefLaugh"));
		Program.Wait(1);
		Assert.Equal("laugh 0", Shows("ThiefLaugh"));
	}
}
