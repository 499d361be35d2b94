/*
 * Drives the scene through six numbered stages and prints each: the player's car is created and
 * lands, the player moves so the old props go, the round resets through PresetPlant's delegate,
 * the car is changed, and the four end messages are filled and slid in for each language. Each
 * stage starts from the state the one before it left behind, because Time, the engine's object
 * list and AudioSource.played are static and are never reset. Main must therefore keep this order.
 * Report and Show only format output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the scene, runs frames and calls the scripts as the game does, printing
/// what they did.
/// </summary>
class Program
{
	/// <summary>
	/// Kept in a field so that Report can read the camera's player and the props without taking a
	/// parameter.
	/// </summary>
	static Scene scene;

	static void Main()
	{
		scene = Scene.Build();
		PlayerCreater players = scene.players;

		// This is the corner where all four 1000 m tiles meet, so the ring of props around it can
		// fall on every kind of ground.
		Vector3 start = new Vector3(1000, 0, 1000);
		players.FindInstantiatePoint(start, players.CreatePlayer);
		players.ActivePlayerControl();
		Car car = players.nowCar;
		Console.WriteLine("1. " + car.name + " for player " + car.id + " \"" + car.playerName + "\" at " + Show(car.transform.position) + ", control on: " + car.playerControl + ", the camera's player: " + (scene.gameCamera.player == car.transform));

		// The car starts 200 m above the ground, as PlayerTests expects, so it lands after about
		// 6.4 s (200 = ½ · 9.81 · t²). Time.time counts from program start because Build does not
		// reset it.
		scene.RunUntilLanded();
		Console.WriteLine("2. Landed at " + Show(car.transform.position) + " after " + Time.time.ToString("0.0") + " s.");
		Scene.Run(10);
		Report("   10 s later");

		// ToList copies the list, so props destroyed later stay in old and compare equal to null.
		List<Transform> old = scene.Props.ToList();
		// The old props stood within about 350 m of (1000, 1000). From (400, 400) they are at
		// least 848 − 350 = 498 m away, well past 380 m.
		car.transform.position = new Vector3(400, 0, 400);
		// 0.52 s is 16 frames of 1/30 s, just over the half second in which PropTests expects far
		// props to go.
		Scene.Run(0.52f);
		Console.WriteLine("3. Moved the player to " + Show(car.transform.position) + ": half a second later " + old.Count(prop => prop == null) + " of the " + old.Count + " old props are destroyed.");
		Scene.Run(10);
		Report("   10 s later");

		// This is the centre of the Mountain tile.
		Vector3 reset = new Vector3(500, 0, 1500);
		scene.gameCamera.transform.position = reset;
		// standing starts at −1, so a delegate that never ran cannot be mistaken for one that saw
		// no props.
		int calls = 0, standing = -1;
		scene.plants.PresetPlant(reset, () =>
		{
			calls++;
			standing = scene.Props.Count;
			// Recreates the player inside the delegate; CreatePlayer destroys the car that was
			// there, as PlayerTests shows.
			players.FindInstantiatePoint(reset, players.CreatePlayer);
		});
		Console.WriteLine("4. Reset at " + Show(reset) + ": the delegate ran " + calls + " time(s), with " + standing + " props standing; the old car is destroyed: " + (car == null) + ".");
		Scene.Run(5);
		Report("   5 s later");
		// 325 m is the square that PropTests expects PresetPlant to fill.
		Console.WriteLine("   within 325 m of the reset point on each axis: " + scene.Props.Count(prop => Math.Abs(prop.position.x - reset.x) <= 325 && Math.Abs(prop.position.z - reset.z) <= 325));

		// The car made inside the delegate, not the one destroyed before it.
		car = players.nowCar;
		PlayerInformation.UsingCarIndex = 1;
		players.PlayerCarChange();
		Console.WriteLine("5. Car change: " + players.nowCar.name + " at " + Show(players.nowCar.transform.position) + ", the old " + car.name + " destroyed: " + (car == null) + ", the camera's player: " + (scene.gameCamera.player == players.nowCar.transform));

		Console.WriteLine("6. Messages:");
		foreach (string language in new[] { "English", "Chinese" })
		{
			Localization.language = language;
			PlayerAverageMessage messages = scene.messages;
			// Called again for each language, so the slots start hidden and at their from
			// positions each time.
			messages.Initialized();
			messages.SetKillCountMessage(15, 10);
			messages.SethitsComboMessage(12, 8);
			messages.SetKillsComboMessage(6, 4);
			messages.SetScoreMessage(3000, 2400);
			// AudioSource.played only grows, so only the clips added after this count are this
			// language's.
			int sounds = AudioSource.played.Count;
			messages.StartCoroutine(messages.Play());
			// The four slots appear 0.25 s apart and each slides for 0.3 s, so everything has
			// settled by about 1.3 s.
			Scene.Run(2);
			for (int i = 0; i < 4; i++)
			{
				// A slot that finished its slide sits at x 0, because the slots' to was left at
				// zero.
				Console.WriteLine("   " + scene.labels[i].text + " (slot shown: " + scene.slots[i].gameObject.activeSelf + ", at x " + scene.slots[i].transform.localPosition.x + ")");
			}
			Console.WriteLine("   sounds played: " + (AudioSource.played.Count - sounds));
		}
	}

	// How many props of each kind stand, and how far they are from the player on the ground.
	static void Report(string when)
	{
		// This throws if no car has been handed to the camera; it is only called after one has.
		Vector3 player = scene.gameCamera.player.position;
		List<Transform> props = scene.Props;
		// Props are grouped by prefab name without the (Clone) suffix, giving for example 3 tree,
		// 2 stone.
		string kinds = string.Join(", ", props.GroupBy(prop => prop.name.Replace("(Clone)", "")).Select(kind => kind.Count() + " " + kind.Key));
		// Min and Max throw on an empty list, so at least one prop must stand.
		Console.WriteLine(when + ": " + props.Count + " props (" + kinds + "), " + props.Min(prop => Scene.Distance2D(prop.position, player)).ToString("0.0") + " to " + props.Max(prop => Scene.Distance2D(prop.position, player)).ToString("0.0") + " m from the player at " + Show(player) + ".");
	}

	static string Show(Vector3 v)
	{
		// Rounds each axis to whole metres.
		return "(" + v.x.ToString("0") + ", " + v.y.ToString("0") + ", " + v.z.ToString("0") + ")";
	}
}
