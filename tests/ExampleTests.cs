using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The start: the example fed a command script.
/// </summary>
public class ExampleTests
{
	[Fact]
	public void LoadsThePickedLevel()
	{
		System.Console.SetIn(new StringReader("click Canvas selectLevel Level2\nwait 3\n"));
		Program.Main();
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}
}
