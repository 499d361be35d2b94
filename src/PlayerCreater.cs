/*
 * Spawns or replaces the local player's car at a stored point and hands its transform to the game
 * camera. CreatePlayer records a new point and PlayerCarChange reuses the last one. Both destroy
 * any current car before InstantiateCar spawns the prefab chosen by
 * PlayerInformation.UsingCarIndex. FindInstantiatePoint only passes its center straight to the
 * supplied delegate.
 */
using UnityEngine;

public class PlayerCreater : MonoBehaviour
{
    [SerializeField]
    GameObject[] car_Prefabs;                                          // 用于创建本地或AI以及远程玩家的坦克预设

    [SerializeField]
    public Car nowCar;                                      // 当前的坦克
    public Vector3 instantiatePoint;


    [SerializeField]
    MapsManager mapsManager;
    [SerializeField]
    GameCamera gameCamera;
    RaycastHit rayHit;
    [SerializeField]
    LayerMask layer;											//射线检测的层

    [SerializeField]
    Vector2 instantiateRangeX = new Vector2(100, 2900);
    [SerializeField]
    Vector2 instantiateRangeZ = new Vector2(100, 2900);

    [SerializeField]
    Vector2 mapSizeX = new Vector2(0, 4000);
    [SerializeField]
    Vector2 mapSizeZ = new Vector2(0, 4000);

    // 激活当前玩家坦克的控制
    public void ActivePlayerControl()
    {
        nowCar.ActivePlayerControl();
    }



    public void PlayerCarChange()
    {
        // The old car is removed with ForceDestroyObj before the new one is made, so nowCar refers
        // to a single player car.
        if (nowCar)
            nowCar.ForceDestroyObj();

        InstantiateCar();
    }

    public void CreatePlayer(Vector3 _position)
    {
        instantiatePoint = _position;

        if (nowCar)
            nowCar.ForceDestroyObj();

        InstantiateCar();
    }

    void InstantiateCar()
    {
        // The stored y is replaced with 200 before spawning.
        Vector3 position = instantiatePoint; position.y = 200;
        GameObject car = Instantiate(car_Prefabs[PlayerInformation.UsingCarIndex], position, Quaternion.identity) as GameObject;
        nowCar = car.GetComponent<Car>();
        // GameCamera.player is the field PlantAndStoneCreater reads to spawn and cull scenery
        // around the player.
        gameCamera.player = car.transform;
        nowCar.Initialize(false, PlayerManageSystem.myID, PlayerManageSystem.GetPlayerInfo(PlayerManageSystem.myID).name, 0, 100, AIFeature.Normal);
    }

    public void FindInstantiatePoint(Vector3 centerPosition, GameResetSystem.DelegateMoveCameraAndInstantiatePlayer MoveCameraAndInstantiatePlayer)
    {

        MoveCameraAndInstantiatePlayer(centerPosition);
    }
}
