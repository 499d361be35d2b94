/*
 * Checks PlayerCreater. The first test creates the player through FindInstantiatePoint, reads the
 * car's owner from PlayerManageSystem, lets the car fall to the ground, and then replaces it with
 * a second CreatePlayer. The second test uses PlayerCarChange to swap in the newly chosen prefab
 * at the same point and checks that the camera follows the new car.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void CreatePlayerDropsTheChosenCarAtThePointThenLands()
	{
		Scene scene = Scene.Build();
		PlayerInformation.UsingCarIndex = 0;
		// This name is static, so it stays set for later tests.
		PlayerManageSystem.GetPlayerInfo(PlayerManageSystem.myID).name = "Tester";
		// Given y 50, the car still starts at y 200, so the height is measured from the ground top
		// at y 0, not from the y passed in.
		scene.players.FindInstantiatePoint(new Vector3(700, 50, 800), scene.players.CreatePlayer);
		Car car = scene.players.nowCar;

		Assert.Equal("Car0(Clone)", car.name);
		Assert.Equal(new Vector3(700, 200, 800), car.transform.position);
		Assert.Equal(PlayerManageSystem.myID, car.id);
		Assert.Equal("Tester", car.playerName);
		Assert.Same(car.transform, scene.gameCamera.player);
		scene.RunUntilLanded();
		Assert.Equal(new Vector3(700, 0, 800), car.transform.position);

		// A second creation destroys the existing car.
		scene.players.CreatePlayer(new Vector3(700, 0, 800));
		Assert.True(car == null);
		Assert.True(scene.players.nowCar);
	}

	[Fact]
	public void PlayerCarChangeSwapsInTheChosenCarAtTheSamePoint()
	{
		Scene scene = Scene.Build();
		PlayerInformation.UsingCarIndex = 0;
		scene.players.CreatePlayer(new Vector3(700, 0, 800));
		Car old = scene.players.nowCar;
		PlayerInformation.UsingCarIndex = 1;
		scene.players.PlayerCarChange();
		scene.players.ActivePlayerControl();
		Car car = scene.players.nowCar;

		Assert.Equal("Car1(Clone)", car.name);
		// No frames ran, so the old car was still at y 200 and the new one takes that point.
		Assert.Equal(new Vector3(700, 200, 800), car.transform.position);
		Assert.True(old == null);
		Assert.True(car.playerControl);
		Assert.Same(car.transform, scene.gameCamera.player);
	}
}
