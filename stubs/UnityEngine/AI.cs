// Stand-in for UnityEngine.AI: a NavMeshAgent walks straight toward its destination at its
// speed; the NavMesh is a floor at y 0 everywhere.
namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
			return Mathf.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3 target;
		bool hasTarget;

		/// <summary>
		/// Never true here, because the destination is taken at once; Unity's agent plans its path
		/// over frames and reports pending meanwhile.
		/// </summary>
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return hasTarget ? Vector3.Distance(transform.position, target) : 0f; } }
		public Vector3 velocity { get; private set; }

		public bool isStopped;
		public bool SetDestination(Vector3 point) { target = point; hasTarget = true; return true; }
		public bool Warp(Vector3 position) { transform.position = position; hasTarget = false; return true; }

		internal override void EngineTick()
		{
			if (!hasTarget || isStopped) { velocity = Vector3.zero; return; }
			Vector3 to = target - transform.position;
			if (to.magnitude <= stoppingDistance || to.magnitude < 1e-4f) { velocity = Vector3.zero; return; }
			Vector3 step = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime) - transform.position;
			velocity = Time.deltaTime > 0 ? step / Time.deltaTime : Vector3.zero;
			Vector3 flat = new Vector3(to.x, 0, to.z);
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
			transform.position += step;
		}
	}
}
