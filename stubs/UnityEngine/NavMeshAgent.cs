// Stand-in for Unity's NavMeshAgent: with no nav mesh it walks its object straight toward the
// destination at its speed each frame, turning to face the way it goes.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 mDestination;
        private bool mMoving;

        public float speed = 3.5f;
        public float angularSpeed = 120f;

        public bool SetDestination(Vector3 target)
        {
            mDestination = target;
            mMoving = true;
            return true;
        }

        public void Stop()
        {
            mMoving = false;
        }

        private void Update()
        {
            if (!mMoving)
            {
                return;
            }
            Vector3 to = mDestination - transform.position;
            float step = speed * Time.deltaTime;
            if (to.magnitude <= step)
            {
                transform.position = mDestination;
                mMoving = false;
                return;
            }
            transform.position += to.normalized * step;
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (flat.sqrMagnitude > 1e-6f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }
    }
}
