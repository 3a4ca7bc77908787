/*
 * Shows a device camera feed as this object's main texture and mirrors the object vertically while
 * the feed reports a 180-degree rotation. ShowWebCamera stores the wanted facing and starts the
 * CallWebCamera coroutine. That coroutine asks for webcam permission, stops any running feed,
 * picks a device and plays a new texture on this object's renderer. SwitchWebCamera moves to the
 * other facing and shows it again, and HideWebCamera stops the feed. Update mirrors from the scale
 * taken in Start, so Start must have run first.
 */
using UnityEngine;
using System.Collections;

public class CamDeviceController : MonoBehaviour
{
    public enum E_CamDeviceType
    {
        eRear,
        eFrontFacing,
        /// <summary>
        /// Not a camera choice: it is the count of facings, used as the modulus in SwitchWebCamera.
        /// </summary>
        eTypeCount,
    }

    [HideInInspector]
    public WebCamTexture webcamTexture;
    protected E_CamDeviceType mCamDeviceType;
    /// <summary>
    /// Zero until Start copies the real scale, and Update restores or mirrors from it.
    /// </summary>
    protected Vector3 mOriginalScale = Vector3.zero;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        mOriginalScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (webcamTexture != null)
        {
            // A 180-degree feed gets a negated y scale; any other angle gets the original scale
            // back.
            if (webcamTexture.videoRotationAngle == 180)
            {
                transform.localScale = new Vector3(mOriginalScale.x, -mOriginalScale.y, mOriginalScale.z);
            }
            else
            {
                transform.localScale = mOriginalScale;
            }
        }
    }

    protected IEnumerator CallWebCamera()
    {
        Debug.Log("Jordan CallWebCamera begin");

        // The coroutine waits here for the permission prompt; if permission is refused, it ends
        // without starting a feed.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            Debug.Log("Jordan CallWebCamera begin1");

            if (webcamTexture != null)
            {
                webcamTexture.Stop();
            }

            WebCamDevice[] cameraDevices = WebCamTexture.devices;
            string deviceName = string.Empty;
            if (cameraDevices.Length > 0)
            {
                Debug.Log("Jordan CallWebCamera begin2");
                
                // The first device whose facing matches wins; with devices [front, back] and eRear
                // wanted, index 1 is chosen.
                for (int i = 0; i < cameraDevices.Length; ++i)
                {
                    if (mCamDeviceType == E_CamDeviceType.eRear && !cameraDevices[i].isFrontFacing)
                    {
                        deviceName = cameraDevices[i].name;
                        break;
                    }
                    else if (mCamDeviceType == E_CamDeviceType.eFrontFacing && cameraDevices[i].isFrontFacing)
                    {
                        deviceName = cameraDevices[i].name;
                        break;
                    }
                }

                // No match, such as a device with only a front camera when eRear is asked for,
                // falls back to the first device.
                if (deviceName == string.Empty)
                {
                    deviceName = cameraDevices[0].name;
                }
                Debug.Log("Jordan CallWebCamera begin3" + deviceName);
                // Screen size and 40 fps are requested values; the device may deliver others.
                webcamTexture = new WebCamTexture(deviceName, Screen.width, Screen.height, 40);
                renderer.material.mainTexture = webcamTexture;
                webcamTexture.Play();
            }
            else
            {
                Debug.Log("Jordan CallWebCamera error");
                // With no devices listed, the coroutine starts itself again, repeating the
                // permission request.
                StartCoroutine(CallWebCamera());
            }
        }
    }

    public void ShowWebCamera(E_CamDeviceType camType)
    {
        mCamDeviceType = camType;
        StartCoroutine(CallWebCamera());
    }

    public void HideWebCamera()
    {
        if (webcamTexture != null)
        {
            webcamTexture.Stop();
        }
    }

    public void SwitchWebCamera()
    {
        int camIdx = (int)mCamDeviceType;
        // Cycles through the real facings: eRear 0 becomes 1 (eFrontFacing), and eFrontFacing 1
        // becomes 2 % 2 = 0 (eRear).
        camIdx = ++camIdx % (int)E_CamDeviceType.eTypeCount;
        ShowWebCamera((E_CamDeviceType)(camIdx));
    }
}
