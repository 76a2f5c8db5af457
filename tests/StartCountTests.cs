using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start countdown, on the stand-in's frame loop.
/// </summary>
public class StartCountTests
{
	static void Wait(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
			Host.Frame(0.02f);
	}

	[Fact]
	public void CountsDownThenHandsOverTheCar()
	{
		Host.Reset();
		StartCount count = null;
		Host.Register("GamePlay", () => {
			new GameObject("Level") { tag = "Level" }.AddComponent<TimerReduce>();
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Rigidbody>();
			player.AddComponent<VehicleController>();
			count = player.AddComponent<StartCount>();
			count.GuiTextCount = new GameObject("count").AddComponent<Text>();
			count.GoGuiText = new GameObject("Go").AddComponent<Text>();
			count.Thief = new GameObject("thief").AddComponent<Text>();
			count.Controls = new GameObject("Controls");
			count.countMax = 3;
		});
		SceneManager.LoadScene("GamePlay");
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		Host.Frame(0.02f);
		foreach (string shown in new[] { "3", "2", "1" }) {
			Wait(1);
			Assert.Equal(shown, count.GuiTextCount.text);
			Assert.True(count.GuiTextCount.enabled && !count.GoGuiText.enabled);
			Assert.True(car.GetComponent<Rigidbody>().isKinematic);
			Wait(1);
		}
		Assert.True(count.GoGuiText.enabled && !count.GuiTextCount.enabled);
		Assert.False(count.Controls.activeSelf);
		Assert.False(car.GetComponent<VehicleController>().enabled);
		Wait(1.5f);
		Assert.True(count.Controls.activeSelf && !count.GoGuiText.enabled && !count.Thief.enabled);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(car.GetComponent<VehicleController>().enabled);
		Assert.True(GameObject.FindGameObjectWithTag("Level").GetComponent<TimerReduce>().enabled);
	}
}
