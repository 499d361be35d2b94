using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene that Unity would load, built in code: ground, prefabs, the camera and the scripts with
/// their serialized fields wired as the scene's loader does. The example and the tests use it.
/// </summary>
public class Scene
{
	public const int GroundLayer = 8;
	public const float FrameTime = 1 / 30f;

	public GameObject[] grounds = new GameObject[4];
	public GameCamera gameCamera;
	public PlantAndStoneCreater plants;
	public PlayerCreater players;
	public PlayerAverageMessage messages;
	public TweenPosition[] slots = new TweenPosition[4];
	public UILabel[] labels = new UILabel[4];
	public AudioClip sound = new AudioClip();

	public static Scene Build()
	{
		Engine.NewScene();
		Scene scene = new Scene();
		LayerMask ground = 1 << GroundLayer;
		// Four 1000 m tiles, two by two, with their tops at y 0.
		string[] tags = { "Lawn", "Desert", "Mountain", "Sandbeach" };
		for (int i = 0; i < 4; i++)
		{
			scene.grounds[i] = new GameObject(tags[i]);
			scene.grounds[i].tag = tags[i];
			scene.grounds[i].layer = GroundLayer;
			scene.grounds[i].transform.position = new Vector3(500 + i % 2 * 1000, -5, 500 + i / 2 * 1000);
			scene.grounds[i].AddComponent<BoxCollider>().size = new Vector3(1000, 10, 1000);
		}
		scene.gameCamera = new GameObject("GameCamera").AddComponent<GameCamera>();

		scene.plants = new GameObject("PlantAndStoneCreater").AddComponent<PlantAndStoneCreater>();
		foreach (string kind in new[] { "tree", "cactus", "stone", "lawnBuilding", "desertBuilding" })
		{
			Set(scene.plants, kind + "_Prefabs", new[] { Prefab(kind) });
		}
		Set(scene.plants, "sandbeach_Prefab", new[] { Prefab("sandbeach") });
		Set(scene.plants, "gameCamera", scene.gameCamera);
		Set(scene.plants, "layer", ground);

		scene.players = new GameObject("PlayerCreater").AddComponent<PlayerCreater>();
		GameObject[] cars = { Prefab("Car0"), Prefab("Car1") };
		foreach (GameObject car in cars)
		{
			car.AddComponent<Car>();
			car.AddComponent<Rigidbody>();
		}
		Set(scene.players, "car_Prefabs", cars);
		Set(scene.players, "mapsManager", new GameObject("MapsManager").AddComponent<MapsManager>());
		Set(scene.players, "gameCamera", scene.gameCamera);
		Set(scene.players, "layer", ground);

		// Each message slot slides in from its side to x 0.
		scene.messages = new GameObject("PlayerAverageMessage").AddComponent<PlayerAverageMessage>();
		for (int i = 0; i < 4; i++)
		{
			GameObject slot = new GameObject("Message_0" + (i + 1));
			scene.slots[i] = slot.AddComponent<TweenPosition>();
			scene.slots[i].from = new Vector3(i % 2 == 0 ? -300 : 300, 0, 0);
			scene.slots[i].duration = 0.3f;
			scene.labels[i] = slot.AddComponent<UILabel>();
			Set(scene.messages, "message_TweenPosition_0" + (i + 1), scene.slots[i]);
			Set(scene.messages, "message_UILabel_0" + (i + 1), scene.labels[i]);
		}
		Set(scene.messages, "messageIn_Sound", scene.sound);
		return scene;
	}

	/// <summary>
	/// The props that PlantAndStoneCreater keeps.
	/// </summary>
	public List<Transform> Props
	{
		get { return (List<Transform>)typeof(PlantAndStoneCreater).GetField("transforms", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plants); }
	}

	/// <summary>
	/// Runs frames of FrameTime for the given time.
	/// </summary>
	public static void Run(float seconds)
	{
		for (int i = 0; i < seconds / FrameTime; i++)
		{
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>
	/// Runs frames until the player's car rests on the ground, for at most 20 s.
	/// </summary>
	public void RunUntilLanded()
	{
		for (int i = 0; i < 20 / FrameTime && players.nowCar.transform.position.y > 0; i++)
		{
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>
	/// The distance on the ground plane.
	/// </summary>
	public static float Distance2D(Vector3 a, Vector3 b)
	{
		a.y = b.y;
		return System.MathF.Sqrt((a - b).sqrMagnitude);
	}

	// A prefab is an inactive object: it never runs, while its copies do.
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
	}
}
