using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part for one race: HORSES DIVISION LEVEL SCENE won|lost POSITION STEERING,
// then one button name a line on standard input.
Scene s = new Scene(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), float.Parse(args[6]));
s.Frame();
Print("start");
s.Finish(args[4] == "won", int.Parse(args[5]));
Print("result");
string button;
while ((button = Console.ReadLine()?.Trim()) != null)
{
	s.Press(button);
	Print(button);
}

void Print(string step)
{
	gamecode g = s.game;
	Console.WriteLine($"{step}: horses {g.horses.Count(o => o.activeSelf)}, riders {g.riders.Count(o => o.activeSelf)}, "
		+ $"division {Array.FindIndex(g.end_division_no, o => o.activeSelf) + 1}, stamina {s.horse.stamina}, "
		+ $"cash {PlayerPrefs.GetInt("cash")}, coin {PlayerPrefs.GetInt("coin")}, lock {PlayerPrefs.GetInt("lock")}, "
		+ $"winning {g.winning.text}, result panel {g.wonpanel.activeSelf}, pause panel {g.pausepanel.activeSelf}, "
		+ $"main panel {g.mainpanel.activeSelf}, time scale {Time.timeScale}, muted {s.sound.mute}, "
		+ $"scene {Application.loadedLevel}, steering {s.car.steering}, throttle {s.car.accel}");
}
