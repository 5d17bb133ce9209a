// Stand-in for Unity's navigation (not Unity's code): open water, so every path is complete and
// straight, and the agent sails it at speed units a second, unless stopped until Resume.
namespace UnityEngine.AI {

	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public class NavMeshPath {
		public NavMeshPathStatus status;
		internal Vector3 end;
	}

	public class NavMeshAgent : MonoBehaviour {
		public float speed = 10f;
		Vector3 destination;
		bool hasPath;
		bool stopped;

		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;

		public bool SetDestination(Vector3 target) {
			destination = target;
			hasPath = true;
			return true;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) {
			path.end = targetPosition;
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		public bool SetPath(NavMeshPath path) => SetDestination(path.end);

		public void Stop() { stopped = true; }

		public void Resume() { stopped = false; }

		void Update() {
			if (hasPath && !stopped) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
