// A coin on the race track. The runner's magnet (MagnetDistrictCollider) makes it fly to a
// target; it follows the target, faster than any runner, until the runner's collider takes it.
using UnityEngine;

public class RaceCoin : MonoBehaviour
{
    [HideInInspector]
    public Transform targetTransform;

    public float flySpeed = 60.0f;

    void Update()
    {
        if (targetTransform != null)
        {
            Vector3 way = targetTransform.position - transform.position;
            float step = flySpeed * Time.deltaTime;
            transform.position = way.magnitude <= step ? targetTransform.position : transform.position + way * (step / way.magnitude);
        }
    }

    void OnEnable()
    {
        // A taken coin that is shown again waits for a magnet anew.
        targetTransform = null;
    }

    public void FlyTo(Transform target)
    {
        targetTransform = target;
    }
}
