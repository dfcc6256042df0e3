/*
 * The static constructor runs Game.Main once before any test, with console output captured into a
 * string, and most tests match substrings or regexes in that transcript. The last two tests
 * instead reload the race through Race and read transforms.
 */
using UnityEngine;
using Xunit;

// One class, as the engine's state is static. Most tests read what the example's Main showed.
public class GameTests
{
	static readonly string seen;

	static GameTests()
	{
		StringWriter output = new();
		Console.SetOut(output);
		Game.Main();
		seen = output.ToString();
	}

	[Fact]
	public void PlayLoadsTheRace() => Assert.Contains("Fastest Time: 0\nText: 3...", seen);

	[Fact]
	public void QuitEndsTheFrameLoop() => Assert.EndsWith("Playing: False\n", seen);

	[Fact]
	public void SliderSetsTheVolume() => Assert.StartsWith("Volume: 0.5\n", seen);

	[Fact]
	public void MenuShowsTheFastestTime() => Assert.Contains("Fastest: Fastest Time: 0\n", seen);

	[Fact]
	public void CountdownThenDriving() => Assert.Matches(@"Text: 3...\nText: 2...\nText: 1...\nText: GO!\nText: \n(.+\n)+?.+y = 0, z = -\d", seen);

	[Fact]
	public void PartsBreakOff() => Assert.Matches(@"wheel1 broke off, speed 4.25\n.+\nwheel2 broke off, speed 3.5\n.+\nhorse1 broke off, speed 4.25\n", seen);

	[Fact]
	public void WipeoutAfterTwoHorses() => Assert.Contains("horse2 broke off, speed 4.25\nText: WIPEOUT\nFastest: ", seen);

	[Fact]
	public void ThreeLapsSaveTheBestTime() => Assert.Matches(@"Banner: YOU SURVIVED! Time: (\S+)\nFastest: Fastest Time: \1\n", seen);

	static Transform Race(string name)
	{
		// Main ended with Quit, so isPlaying must be set back, or Run would step no frames. The
		// 3.6 s matches the countdown waits in Play.
		Application.isPlaying = true;
		Game.Load(1);
		Input.axes["Vertical"] = Input.axes["Horizontal"] = 1;
		Game.Run(3.6f);
		return GameObject.Find(name).transform;
	}

	[Fact]
	public void CameraFollowsTheChariot()
	{
		Transform camera = Race("Camera");
		Assert.Equal(GameObject.Find("Chariot").transform.position + new Vector3(0, 3, 8), camera.position);
		// If forward points from offset (0, 3, 8) at the chariot, it equals (0, -3, -8)/√73, whose
		// dot product with (0, -3, -8) is 73/√73 = √73.
		Assert.Equal(MathF.Sqrt(73), -3 * camera.forward.y - 8 * camera.forward.z, 4);
	}

	[Fact]
	public void TurnsOnlyOnTheGround()
	{
		Transform chariot = Race("Chariot");
		var turned = chariot.rotation;
		Game.Run(0.1f);
		Assert.NotEqual(turned, chariot.rotation);
		// The ground box now spans y from -4.1 to -3.1.
		GameObject.Find("Ground").transform.position = new Vector3(0, -3.6f, 0);
		turned = chariot.rotation;
		Game.Run(0.1f);
		Assert.Equal(turned, chariot.rotation);
	}
}
