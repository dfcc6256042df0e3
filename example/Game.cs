// Does the engine's part for the game's scripts: builds both levels as their scenes would, steps frames,
// holds keys, raises the physics events and plays.
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Each call builds a named, tagged GameObject and attaches one T. The GameObject constructor
	/// adds the object to the scene list, so it is at once visible to Find and to the frame loop.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();

	public static void Menu()
	{
		// Level 1 indexes Race in the array that Load sets. The other three buttons turn
		// changeLevel off, and each sets its own flag.
		Add<anyButton>("Play").level = 1;
		anyButton volume = Add<anyButton>("Volume"), quit = Add<anyButton>("Quit"), fastest = Add<anyButton>("Fastest");
		volume.audioSlide = quit.exitButt = fastest.highsa = true;
		volume.changeLevel = quit.changeLevel = fastest.changeLevel = false;
		volume.gameObject.AddComponent<Slider>();
		fastest.highsaT = fastest.gameObject.AddComponent<Text>();
	}

	public static void Race()
	{
		basicMovement p1 = Add<basicMovement>("P1");
		p1.gallop = Add<AudioSource>("Gallop");
		p1.awww = Add<AudioSource>("Awww");
		p1.chariot = Add<objectives>("Chariot").gameObject;
		Add<Text>("Text", "p1UI");
		GameObject explosion = new GameObject("Explosion");
		foreach (string name in new[] { "horse1", "horse2", "hand1", "hand2", "wheel1", "wheel2" })
		{
			// The tag is the name less its last character, so horse1 and horse2 share the tag
			// horse, and the hands and wheels pair up likewise.
			wheelScript part = Add<wheelScript>(name, name[..^1]);
			part.explosion = explosion;
			part.gameObject.AddComponent<Rigidbody>();
			part.transform.SetParent(p1.chariot.transform);
		}
		finishLine line = Add<finishLine>("Finish", "Finish");
		line.gameObject.AddComponent<Collider>();
		line.counter = Add<Text>("Timer");
		line.bigText = Add<Text>("Banner");
		cameraFollow follow = Add<cameraFollow>("Camera");
		follow.targetz = p1.chariot.transform;
		follow.yOff = 3;
		follow.zOff = 8;
		// Taken as a box around its position, the ground spans y from -1.5 to -0.5, and x and z
		// from -500 to 500.
		Collider ground = Add<Collider>("Ground");
		ground.transform.position = new Vector3(0, -1, 0);
		ground.size = new Vector3(1000, 1, 1000);
	}

	public static void Load(int level)
	{
		Application.levels = new Action[] { Menu, Race };
		// LoadLevel only records the index. The next Step clears the scene and builds the level,
		// and the following frames send the new objects their Start.
		Application.LoadLevel(level);
		Run(0.1f);
	}

	public static void Run(float seconds)
	{
		// Frames are a fixed 0.02 s, and the loop stops early once Quit has cleared isPlaying.
		for (float t = 0; t < seconds && Application.isPlaying; t += 0.02f)
			Application.Step(0.02f);
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	static void Show(string name) => Console.WriteLine(name + ": " + Text(name));
	static void Click(string button) => GameObject.Find(button).SendMessage("OnClick");

	static void Play(params string[] parts)
	{
		Show("Fastest");
		Click("Play");
		// The waits add up to 3.6 s, and the Text label is printed after each one.
		foreach (float wait in new[] { 0.1f, 1, 1, 1, 0.5f })
		{
			Run(wait);
			Show("Text");
		}
		Input.axes["Vertical"] = Input.axes["Horizontal"] = 1;
		foreach (string part in parts)
		{
			Run(1);
			GameObject.Find(part).SendMessage("OnJointBreak", 900f);
			Console.WriteLine(part + " broke off, speed " + GameObject.Find("P1").GetComponent<basicMovement>().nowSpeed);
		}
		// Each lap runs 5.5 s and ends by sending the finish collider to the chariot directly, as
		// the stub raises no trigger events. A non-empty Text label ends the loop early.
		for (int lap = 0; lap < 3 && Text("Text") == ""; lap++)
		{
			Run(5.5f);
			Console.WriteLine("Chariot " + GameObject.Find("Chariot").transform.position + ", camera " + GameObject.Find("Camera").transform.position);
			Show("Timer");
			GameObject.Find("Chariot").SendMessage("OnTriggerEnter", GameObject.Find("Finish").GetComponent<Collider>());
		}
		Show(Text("Text") == "" ? "Banner" : "Text");
		Run(6.1f);
	}

	public static void Main()
	{
		Load(0);
		GameObject.Find("Volume").GetComponent<Slider>().value = 0.5f;
		Click("Volume");
		Console.WriteLine("Volume: " + AudioListener.volume);
		Play("wheel1", "wheel2", "horse1");
		Play("horse1", "horse2");
		Show("Fastest");
		Click("Quit");
		Console.WriteLine("Playing: " + Application.isPlaying);
	}
}
