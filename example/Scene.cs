using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;
using UnitySampleAssets.Vehicles.Car;

// The race scene built in code, with the engine's calls to it.
public class Scene
{
	public gamecode game;
	public HorseController horse;
	public AudioSource sound;
	public CarController car;
	GameObject race = new GameObject();
	GameObject carObject = new GameObject();

	// Sets mainmenu's choices, builds the scene as it is saved and loads it (Awake, then Start).
	public Scene(int horses, int division, int level, int scene, float steering)
	{
		mainmenu.no_of_horse = horses;
		mainmenu.division_track_no = division;
		mainmenu.level = level;
		Application.loadedLevel = scene;
		CarUserControl.h = steering;
		game = race.AddComponent<gamecode>();
		game.finishline = Shown(true);
		game.looseimage = Shown(false);
		game.winimage = Shown(false);
		game.wonpanel = Shown(false);
		game.loosepanel = Shown(false);
		game.pausepanel = Shown(false);
		game.mainpanel = Shown(true);
		game.winning = new GameObject().AddComponent<Text>();
		game.totalwinning = new GameObject().AddComponent<Text>();
		game.horses = Enumerable.Range(0, 2).Select(i => Shown(false)).ToArray();
		game.riders = Enumerable.Range(0, 2).Select(i => Shown(false)).ToArray();
		game.end_division_no = Enumerable.Range(0, 10).Select(i => Shown(false)).ToArray();
		game.player = new GameObject();
		horse = game.player.AddComponent<HorseController>();
		horse.stamina = 10;
		sound = game.player.AddComponent<AudioSource>();
		car = carObject.AddComponent<CarController>();
		carObject.AddComponent<CarUserControl>();
		Send("Awake");
		Send("Start");
	}

	static GameObject Shown(bool active)
	{
		GameObject o = new GameObject();
		o.SetActive(active);
		return o;
	}

	void Send(string message)
	{
		race.SendMessage(message);
		carObject.SendMessage(message);
	}

	public void Frame()
	{
		race.SendMessage("Update");
		carObject.SendMessage("FixedUpdate");
	}

	// Ends the race as the finish line does, then runs two frames.
	public void Finish(bool won, int position)
	{
		gamecode.myposition = position;
		gamecode.iswon = won;
		gamecode.isloose = !won;
		Frame();
		Frame();
	}

	// A UI button: its handler, then a frame.
	public void Press(string button)
	{
		race.SendMessage(button);
		Frame();
	}
}
