using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void NewGameOpensLevel1()
	{
		new GameObject("NewGame").AddComponent<NewGame>().gameObject.SendMessage("OnMouseUp");
		Assert.Equal("Level1", Application.loadedLevelName);
	}
}
