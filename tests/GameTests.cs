using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const float frame = 1f / 60;

	public GameTests()
	{
		Time.timeScale = 1;
		foreach (var key in new[] { "right", "left", "space", "Fire1" })
			Input.Release(key);
	}

	static GameObject Find(string name) => GameObject.scene.FirstOrDefault(g => g.name == name);
	static string Shows(string name) => Find(name).GetComponent<Renderer>().material.mainTexture.name;
	static float X(string name) => Find(name).transform.position.x;

	static void Tap(string key, float seconds)
	{
		Input.Press(key);
		Program.Wait(seconds);
		Input.Release(key);
	}

	[Fact]
	public void NewGameOpensLevel1()
	{
		new GameObject("NewGame").AddComponent<NewGame>().gameObject.SendMessage("OnMouseUp");
		Assert.Equal("Level1", Application.loadedLevelName);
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
		Assert.Equal(80, X("Police"), 1);
	}
}
