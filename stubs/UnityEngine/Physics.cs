// Stand-in for the Unity engine, written for this project: layers, box colliders, rays cast down on
// them and bodies that fall onto them.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box around its object's position plus center.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		// Finds the nearest collider of an active object on a layer in the mask. Rays go straight
		// down, the one direction that is cast here, so direction is not read.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject gameObject in Engine.objects)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if (box == null || !gameObject.activeSelf || (layerMask & 1 << gameObject.layer) == 0)
				{
					continue;
				}
				Vector3 min = box.transform.position + box.center - box.size * 0.5f;
				Vector3 max = min + box.size;
				float distance = origin.y - max.y;
				if (origin.x >= min.x && origin.x <= max.x && origin.z >= min.z && origin.z <= max.z && distance >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.collider = box;
					hitInfo.point = new Vector3(origin.x, max.y, origin.z);
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Falls under gravity each frame until it rests on the collider below it.
	public class Rigidbody : Component
	{
		float speed;

		internal override void Frame()
		{
			speed += 9.81f * Time.deltaTime;
			Vector3 position = transform.position;
			RaycastHit hit;
			if (Physics.Raycast(position, Vector3.down, out hit, speed * Time.deltaTime, ~0))
			{
				position.y = hit.point.y;
				speed = 0;
			}
			else
			{
				position.y -= speed * Time.deltaTime;
			}
			transform.position = position;
		}
	}
}
