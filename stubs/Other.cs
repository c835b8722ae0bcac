// Small replacements for outside code that src/ uses: the ootii namespaces (only named by `using`),
// SmartPool, iTween (no tweening: the target is put in place at once), and the Curved World demo's
// chunk controller.
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Actors.AnimationControllers { }
namespace com.ootii.Geometry { }
namespace com.ootii.Helpers { }
namespace com.ootii.Input { }
namespace com.ootii.Cameras { }

public static class SmartPool
{
	// The prefab of each pool, registered by the host.
	public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	public static GameObject Spawn(string poolName)
	{
		return Object.Instantiate(Prefabs[poolName], null);
	}
}

public static class iTween
{
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		target.transform.position = position;
	}
}

namespace VacuumShaders.CurvedWorld.Demo
{
	public class CW_Demo_ClassicRunner_ChunkController : MonoBehaviour
	{
		public static CW_Demo_ClassicRunner_ChunkController get;
		public Transform lastChunk;

		void Awake()
		{
			get = this;
		}

		public Vector3 GetLastChunkPosition()
		{
			return lastChunk.position;
		}
	}
}
