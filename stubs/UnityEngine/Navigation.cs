// Stand-in for Unity's navigation. The baked nav mesh is art and is not in the tree, so there is no nav mesh here:
// sampling finds nothing and an agent takes no path, as in a Unity scene without one.
namespace UnityEngine
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
        {
            hit = new NavMeshHit();
            hit.position = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            return false;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public bool pathPending
        {
            get { return false; }
        }

        public bool hasPath
        {
            get { return false; }
        }

        public NavMeshPathStatus pathStatus
        {
            get { return NavMeshPathStatus.PathInvalid; }
        }

        public bool SetDestination(Vector3 target)
        {
            Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }
    }
}
