// The start: sets one level going on the stand-in engine, doing the engine's and the physics' part.
// dotnet run --project example [level] [mode] [vehicle]
using System;
using UnityEngine;

int level = args.Length > 0 ? int.Parse (args [0]) : 1;
int mode = args.Length > 1 ? int.Parse (args [1]) : 0;
Level scene = new Level (level, mode, args.Length > 2 ? int.Parse (args [2]) : 0);
Vector3 spawn = scene.bus.transform.position;
Console.WriteLine ("Level " + level + ", mode " + mode + ": " + scene.bus.name + " at " + spawn.x + ", " + spawn.z);

// The bus drives into the refuel stop, brakes hard and stops there.
scene.Stay (scene.refuel, 20);
scene.controls.Brake (1);
scene.Stay (scene.refuel, 0);
Level.Run (2);
// Refuelled, it drives on to the parking and stops there.
scene.Stay (scene.parking, 15);
scene.Stay (scene.parking, 1);

Console.WriteLine ("Clock " + scene.time_system.timer.text + ", fuel gauge " + scene.manager.fuel.fillAmount);
for (int i = 0; i < scene.manager.panels.Length; i++)
{
	if (scene.manager.panels [i].activeSelf)
	{
		Console.WriteLine ("Panel " + i + " shows, time " + scene.time_system.timer1.text);
	}
}
