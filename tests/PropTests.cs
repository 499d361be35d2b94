/*
 * Checks PlantAndStoneCreater's props through Scene.Props: which prefab stands on which ground
 * tag, how far props are from the player and from each other, how quickly far ones go, and how
 * PresetPlant clears, calls back and refills. Landed builds a scene and lets the player's car fall
 * until it rests, so the ring tests start with a car on the ground. The ground under a prop is
 * found by casting down onto the ground layer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share one world and its clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PropTests
{
	/// <summary>
	/// The prefabs that may stand on each ground tag.
	/// </summary>
	static readonly Dictionary<string, string[]> allowed = new Dictionary<string, string[]>
	{
		{ "Lawn", new[] { "tree(Clone)", "stone(Clone)", "lawnBuilding(Clone)" } },
		{ "Desert", new[] { "cactus(Clone)", "stone(Clone)", "desertBuilding(Clone)" } },
		{ "Mountain", new[] { "tree(Clone)" } },
		{ "Sandbeach", new[] { "sandbeach(Clone)" } },
	};

	static Scene Landed(Vector3 point)
	{
		Scene scene = Scene.Build();
		PlayerInformation.UsingCarIndex = 0;
		scene.players.FindInstantiatePoint(point, scene.players.CreatePlayer);
		scene.RunUntilLanded();
		return scene;
	}

	[Fact]
	public void PropsGrowOnTheRingAroundThePlayer()
	{
		// This is the point where all four tiles meet, so every tag in allowed can be reached.
		Scene scene = Landed(new Vector3(1000, 0, 1000));
		// While the car was in the air the spacing check measured from its height, so only props
		// placed after landing are held to it.
		List<Transform> beforeLanding = scene.Props.ToList();
		Scene.Run(10);
		List<Transform> props = scene.Props;
		Vector3 player = scene.gameCamera.player.position;

		// At least one prop must be added after landing, and never more than 100 may stand.
		Assert.InRange(props.Count, beforeLanding.Count + 1, 100);
		foreach (Transform prop in props)
		{
			Assert.InRange(Scene.Distance2D(prop.position, player), 327.99f, 350.01f);
			RaycastHit hit;
			// Cast from 100 m with a reach of 110 m, so the ray reaches the ground tops at y 0.
			Physics.Raycast(new Vector3(prop.position.x, 100, prop.position.z), Vector3.down, out hit, 110, 1 << Scene.GroundLayer);
			Assert.Contains(prop.name, allowed[hit.collider.tag]);
			// The y rotation must be a multiple of 90 degrees.
			Assert.Equal(0, prop.eulerAngles.y % 90);
			if (!beforeLanding.Contains(prop))
			{
				// 400 is 20 m squared: a prop placed after landing stands at least 20 m from every
				// other prop.
				Assert.All(props.Where(other => other != prop), other => Assert.True((other.position - prop.position).sqrMagnitude >= 400));
			}
		}
	}

	[Fact]
	public void PropsBeyond380mAreCulledWithinHalfASecond()
	{
		Scene scene = Landed(new Vector3(1000, 0, 1000));
		Scene.Run(3);
		List<Transform> old = scene.Props.ToList();
		// The camera's player is the car's own transform, so this moves the car.
		scene.gameCamera.player.position = new Vector3(400, 0, 400);
		Scene.Run(0.52f);

		Assert.NotEmpty(old);
		Assert.All(old, prop => Assert.True(prop == null));
		// 144400 is 380 m squared.
		Assert.All(scene.Props, prop => Assert.True((prop.position - scene.gameCamera.player.position).sqrMagnitude <= 144400));
	}

	[Fact]
	public void PresetPlantClearsFarPropsCallsItsDelegateOnceThenFillsTheArea()
	{
		Scene scene = Scene.Build();
		scene.plants.PresetPlant(new Vector3(500, 0, 500), () => { });
		Scene.Run(10);
		List<Transform> old = scene.Props.ToList();
		Vector3 position = new Vector3(1500, 0, 500);
		// The camera is placed at the new point before PresetPlant, as the example does.
		scene.gameCamera.transform.position = position;
		int calls = 0, standing = -1;
		scene.plants.PresetPlant(position, () =>
		{
			calls++;
			standing = scene.Props.Count;
		});
		Scene.Run(10);

		Assert.Equal(100, old.Count);
		Assert.All(old, prop => Assert.True(prop == null));
		Assert.Equal(1, calls);
		// The new point is 1000 m from (500, 500), so every old prop is far away. A count of 0
		// shows they were all cleared before the delegate ran.
		Assert.Equal(0, standing);
		Assert.Equal(100, scene.Props.Count);
		Assert.All(scene.Props, prop =>
		{
			Assert.InRange(prop.position.x, position.x - 325, position.x + 325);
			Assert.InRange(prop.position.z, position.z - 325, position.z + 325);
		});
	}

	[Fact]
	public void FillOnMountainReaches100()
	{
		Scene scene = Scene.Build();
		// The Mountain tile's centre; only trees may stand there, and they still reach 100.
		scene.plants.PresetPlant(new Vector3(500, 0, 1500), () => { });
		Scene.Run(10);

		Assert.Equal(100, scene.Props.Count);
	}

	[Fact]
	public void FillOverNoGroundStopsAfter100Misses()
	{
		Scene scene = Scene.Build();
		// No tile lies under this point, so every attempt misses.
		Vector3 nowhere = new Vector3(10000, 0, 10000);
		scene.plants.PresetPlant(nowhere, () => { });
		// The call made the first attempt; each frame makes one more.
		for (int i = 0; i < 99; i++)
		{
			Engine.Frame(Scene.FrameTime);
		}
		// Ground is moved under the point only after 100 misses. The list stays empty, so no
		// attempt is made after the hundredth.
		scene.grounds[0].transform.position = nowhere;
		Scene.Run(5);

		Assert.Empty(scene.Props);
	}
}
