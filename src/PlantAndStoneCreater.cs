/*
 * Keeps up to 100 random scenery objects (stones, trees, cacti, buildings, beach props) near the
 * player by raycasting down onto the ground and choosing a prefab set from the hit collider's tag.
 * Start launches Create, an endless coroutine that tries one new object every two frames near
 * gameCamera.player. Start also schedules CheckDistance, which destroys anything farther than 380
 * units from the player. PresetPlant fills the area around a given position at once: it clears
 * objects far from the camera, calls the supplied delegate, then spawns one candidate per frame.
 * All spawned objects share the transforms list, which holds the count cap and the 20-unit
 * spacing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PlantAndStoneCreater : MonoBehaviour
{

	[SerializeField]
	GameObject[] tree_Prefabs;
	[SerializeField]
	GameObject[] cactus_Prefabs;
	[SerializeField]
	GameObject[] stone_Prefabs;
	[SerializeField]
	GameObject[] lawnBuilding_Prefabs;
	[SerializeField]
	GameObject[] desertBuilding_Prefabs;
	[SerializeField]
	GameObject[] sandbeach_Prefab;

	[SerializeField]
	GameCamera gameCamera;
	/// <summary>
	/// Shared by both spawning coroutines; each overwrites it on every raycast and reads it right
	/// after, within the same frame.
	/// </summary>
	RaycastHit hit;

	[SerializeField]
	LayerMask layer;

	/// <summary>
	/// Every spawned object still alive; its count is checked against the cap of 100 and its
	/// positions against the spacing rule. The two distance checks remove entries as they destroy
	/// objects.
	/// </summary>
	List<Transform> transforms = new List<Transform>();

	void Start()
	{
		StartCoroutine("Create");

		// The first check runs 0.5 s after Start, then every 0.5 s.
		InvokeRepeating("CheckDistance", 0.5f, 0.5f);
	}

	public void PresetPlant(Vector3 position, GameResetSystem.DelegateFindInstantiatePoint DelegateFindInstantiatePoint)
	{
		// Objects farther than 380 units from the camera are cleared first, so new candidates are
		// spaced only against nearby leftovers.
		CheckDistance_GameCamera();

		StartCoroutine(PresetPlant2(position, DelegateFindInstantiatePoint));
	}

	IEnumerator PresetPlant2(Vector3 position, GameResetSystem.DelegateFindInstantiatePoint DelegateFindInstantiatePoint)
	{
		// Failures count up across the whole fill and no success resets them, so 100 misses in
		// total end it even if fewer than 100 objects exist.
		int maxFailureLoopCount = 100;
		int nowFailureLoopCount = 0;

		DelegateFindInstantiatePoint.Invoke();

		while (transforms.Count < 100)
		{
			bool canInstantiate = true;
			bool succeeded = false;

			Vector3 v3 = position;
			// Integer Random.Range excludes its upper bound, so each axis offset runs from -325 to
			// 325 inclusive.
			v3.x += Random.Range(-325, 326);
			v3.z += Random.Range(-325, 326);

			for (int i = 0; i < transforms.Count; i++)
			{
				// A squared distance under 400 means closer than 20 units to an existing object;
				// the candidate is rejected and counts as a failure.
				if ((transforms[i].position - v3).sqrMagnitude < 400)
				{
					canInstantiate = false;
					break;
				}
			}

			if (canInstantiate)
			{
				// Casting from height 100 for 110 units reaches down to y = -10; ground outside
				// that band or off the layer mask is missed and counts as a failure.
				v3.y = 100;

				if (Physics.Raycast(v3, Vector3.down, out hit, 110, layer))
				{
					int randomNum = 0;                                  //这个变量的作用是判定是种树还是设置建筑物
					GameObject go;

					switch (hit.collider.tag)
					{
						case "Lawn":
							// Values run from 1 to 100: 1-10 gives a stone (10%), 11-50 a lawn
							// building (40%), 51-100 a tree (50%). Buildings keep their prefab
							// scale.
							randomNum = Random.Range(1, 101);
							if (randomNum <= 10)
							{
								go = Instantiate(stone_Prefabs[Random.Range(0, stone_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomScale(1f, 1.4f, go);
							}
							else if (randomNum > 10 && randomNum <= 50)
							{
								go = Instantiate(lawnBuilding_Prefabs[Random.Range(0, lawnBuilding_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
							}
							else
							{
								go = Instantiate(tree_Prefabs[Random.Range(0, tree_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomScale(1f, 1.5f, go);
							}
							RandomAngle(go);
							transforms.Add(go.transform);
							succeeded = true;
							break;

						case "Desert":
							randomNum = Random.Range(1, 101);
							if (randomNum <= 10)
							{
								go = Instantiate(stone_Prefabs[Random.Range(0, stone_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomScale(1f, 1.4f, go);
							}
							else if (randomNum > 10 && randomNum <= 50)
							{
								go = Instantiate(desertBuilding_Prefabs[Random.Range(0, desertBuilding_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
							}
							else
							{
								go = Instantiate(cactus_Prefabs[Random.Range(0, cactus_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomScale(1f, 1.5f, go);
							}
							RandomAngle(go);
							transforms.Add(go.transform);
							succeeded = true;
							break;

						// Mountain ground gets trees only.
						case "Mountain":
							go = Instantiate(tree_Prefabs[Random.Range(0, tree_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
							RandomAngle(go);
							RandomScale(1f, 1.5f, go);
							transforms.Add(go.transform);
							succeeded = true;
							break;

						case "Sandbeach":
							go = Instantiate(sandbeach_Prefab[Random.Range(0, sandbeach_Prefab.Length)], hit.point, Quaternion.identity) as GameObject;
							RandomScale(1f, 1.4f, go);
							RandomAngle(go);
							transforms.Add(go.transform);
							succeeded = true;
							break;
					}
				}
			}

			// A hit on a collider with any other tag also leaves succeeded false.
			if (!succeeded)
			{
				nowFailureLoopCount++;
				if (nowFailureLoopCount == maxFailureLoopCount)
				{
					break;
				}
			}

			// One attempt per frame, so a full fill of 100 objects takes at least 100 frames.
			yield return null;
		}
	}

	//随机旋转生成的物体，角度为90的倍数
	void RandomAngle(GameObject go)
	{
		// The integer range 1 to 4 picks one of the four yaw angles with equal chance.
		switch (Random.Range(1, 5))
		{
			case 1:
				go.transform.eulerAngles = new Vector3(0, 0, 0);
				break;
			case 2:
				go.transform.eulerAngles = new Vector3(0, 90, 0);
				break;
			case 3:
				go.transform.eulerAngles = new Vector3(0, 180, 0);
				break;
			case 4:
				go.transform.eulerAngles = new Vector3(0, 270, 0);
				break;
		}
	}

	// 随机缩放生成的物体
	void RandomScale(float min, float max, GameObject go)
	{
		// Float Random.Range includes both ends; one value is used on all three axes so
		// proportions are kept.
		float scale = Random.Range(min, max);
		go.transform.localScale = new Vector3(scale, scale, scale);
	}

	IEnumerator Create()
	{

		while (true)
		{
			// Nothing happens until a player transform is set, and spawning pauses at 100 objects
			// until CheckDistance frees room as the player moves.
			if (gameCamera.player != null && transforms.Count < 100)
			{
				// There is no attempt counter here: a rejected or missed candidate is dropped and
				// another is tried two frames later.
				Vector3 v3 = MyRandom.BetweenTwoSpheresRandomPoint2D(328f, 350f) + gameCamera.player.position; //生成树的范围
				bool can = true;

				for (int i = 0; i < transforms.Count; i++)
				{
					// Same 20-unit spacing rule as PresetPlant2, checked against every existing
					// object.
					if ((transforms[i].position - v3).sqrMagnitude < 400)
					{
						can = false;
					}
				}
				if (can)
				{
					v3.y = 100;

					if (Physics.Raycast(v3, Vector3.down, out hit, 110, layer))
					{
						int randomNum = 0;                                  //这个变量的作用是判定是种树还是设置建筑物
						GameObject go;

						switch (hit.collider.tag)
						{
							case "Lawn":
								randomNum = Random.Range(1, 101);
								if (randomNum <= 10)
								{
									go = Instantiate(stone_Prefabs[Random.Range(0, stone_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
									RandomScale(1f, 1.4f, go);
								}
								else if (randomNum > 10 && randomNum <= 50)
								{
									go = Instantiate(lawnBuilding_Prefabs[Random.Range(0, lawnBuilding_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								}
								else
								{
									go = Instantiate(tree_Prefabs[Random.Range(0, tree_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
									RandomScale(1f, 1.5f, go);
								}
								RandomAngle(go);
								transforms.Add(go.transform);
								break;

							case "Desert":
								randomNum = Random.Range(1, 101);
								if (randomNum <= 10)
								{
									go = Instantiate(stone_Prefabs[Random.Range(0, stone_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
									RandomScale(1f, 1.4f, go);
								}
								else if (randomNum > 10 && randomNum <= 50)
								{
									go = Instantiate(desertBuilding_Prefabs[Random.Range(0, desertBuilding_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								}
								else
								{
									go = Instantiate(cactus_Prefabs[Random.Range(0, cactus_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
									RandomScale(1f, 1.5f, go);
								}
								RandomAngle(go);
								transforms.Add(go.transform);
								break;

							case "Mountain":
								go = Instantiate(tree_Prefabs[Random.Range(0, tree_Prefabs.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomAngle(go);
								RandomScale(1f, 1.5f, go);
								transforms.Add(go.transform);
								break;

							case "Sandbeach":
								go = Instantiate(sandbeach_Prefab[Random.Range(0, sandbeach_Prefab.Length)], hit.point, Quaternion.identity) as GameObject;
								RandomScale(1f, 1.4f, go);
								RandomAngle(go);
								transforms.Add(go.transform);
								break;
						}
					}
				}
			}
			// Two yields mean one candidate every second frame.
			yield return null;
			yield return null;
		}
	}


	void CheckDistance()
	{
		if (gameCamera.player != null)
		{
			for (int a = transforms.Count - 1; a >= 0; a--)
			{
				// 144400 is 380 squared. Looping from the end lets RemoveAt run without skipping
				// the next entry.
				if ((transforms[a].position - gameCamera.player.position).sqrMagnitude > 144400)          //大于380m就销毁
				{
					Destroy(transforms[a].gameObject);
					transforms.RemoveAt(a);
				}
			}
		}
	}

	/// <summary>
	/// Same cull as CheckDistance, but measured from the camera's own transform, so it does not
	/// need a player.
	/// </summary>
	void CheckDistance_GameCamera()
	{
		for (int a = transforms.Count - 1; a >= 0; a--)
		{
			if ((transforms[a].position - gameCamera.transform.position).sqrMagnitude > 144400)          //大于380m就销毁
			{
				Destroy(transforms[a].gameObject);
				transforms.RemoveAt(a);
			}
		}
	}
}
