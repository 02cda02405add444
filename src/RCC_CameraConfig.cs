/*
 * Sizes a chase camera from the vehicle's rendered size, passes that distance and height to the
 * camera the gameplay handler selects, and reports a level failure on entering water. OnEnable
 * looks up the handler that SetCameraSettings and the trigger depend on, so neither works before
 * OnEnable.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Camera Config")]
public class RCC_CameraConfig : MonoBehaviour
{
    private Gameplay_Script_Handler GameScript;
    Bounds combinedBounds;
    public bool automatic = true;
    public float distance = 10f;
    public float height = 5f;

    private void Awake()
    {
        if (automatic)
        {
            // Rotation is zeroed while measuring so the world-aligned bounds follow the vehicle's
            // own axes, then restored.
            Quaternion currentRotation = transform.rotation;
            transform.rotation = Quaternion.identity;
            combinedBounds = GetComponentInChildren<Renderer>().bounds;
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renderers)
            {
                if ((render != GetComponent<Renderer>()) && (render.GetComponent<ParticleSystem>() == null))
                {
                    combinedBounds.Encapsulate(render.bounds);
                }
            }
            transform.rotation = currentRotation;
            // Both values scale with length along z: a vehicle 4 units long gives distance 4.4 and
            // height 1.4.
            distance = combinedBounds.size.z * 1.1f;
            height = combinedBounds.size.z * 0.35f;
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("water"))
        {
          
            GameScript.level_fail_dailoug();
        }
    }
    void OnEnable()
    {
        GameScript = GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>();
        // Only the SmoothFollow branch is applied here; the RCC_Camera branch runs only when other
        // code calls SetCameraSettings.
        if (!GameScript.RccCamer_else_SmoothFollow)
        { 
            SetCameraSettings();
        }
    }

    public void SetCameraSettings()
    {
        if (GameScript.RccCamer_else_SmoothFollow)
        {
            RCC_Camera rc = FindObjectOfType<RCC_Camera>();
            if (!rc)
                return;
            rc.enabled = true;

            rc.distance = distance;
            rc.height = height;
        }
        else
        {
            UnityStandardAssets.Utility.SmoothFollow cc = FindObjectOfType<UnityStandardAssets.Utility.SmoothFollow>();

            if (!cc)
                return;

            cc.distance = distance;
            cc.height = height;

        }


    }

}
