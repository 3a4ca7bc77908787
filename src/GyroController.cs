// The game's GyroController: on P005's camera, it turns the camera with the device while the gyro
// is attached (Input.gyro's attitude, taken relative to the attitude when it was attached), and
// puts the camera back to its own rotation when detached.
using UnityEngine;

public class GyroController : MonoBehaviour
{
    protected bool mIsAttached = false;
    protected Quaternion mOriginRotation;
    protected Quaternion mAttachAttitude = Quaternion.identity;

    void Awake()
    {
        mOriginRotation = transform.localRotation;
    }

    void Update()
    {
        if (mIsAttached)
        {
            ForceUpdate();
        }
    }

    public void AttachGyro()
    {
        mAttachAttitude = GetAttitude();
        mIsAttached = true;
    }

    public void DetachGyro()
    {
        mIsAttached = false;
        transform.localRotation = mOriginRotation;
    }

    // Turns the camera to the device's attitude at once.
    public void ForceUpdate()
    {
        transform.localRotation = mOriginRotation * Quaternion.Inverse(mAttachAttitude) * GetAttitude();
    }

    // The device's attitude turned from the gyro's right-handed space into Unity's left-handed one.
    protected Quaternion GetAttitude()
    {
        Quaternion q = Input.gyro.attitude;
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }
}
