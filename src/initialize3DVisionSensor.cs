/*
 * A trigger capsule on a child of an NPC, widened at Start by rendererScale. When the player
 * enters it, the parent NPC's path ends and the parent controller3DAI's visionSensorTriggered is
 * set, which makes that AI chase or flee every frame.
 */
using UnityEngine;
using AC;


public class initialize3DVisionSensor : MonoBehaviour
{
    CapsuleCollider currentCapsuleCollider;
    Vector2 offsetAngle;
    Char _char;

    public float rendererScale = 10f;

    // Start is called before the first frame update
    void Start()
    {
        currentCapsuleCollider = GetComponent<CapsuleCollider>();
        currentCapsuleCollider.isTrigger = true;

        // Scales x and z only. 10 gives (10, 1, 10), widening the capsule's footprint while
        // leaving its height unchanged.
        transform.localScale = new Vector3(rendererScale,1f,rendererScale);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider hitObject)
    {
        Debug.Log("trigger enter");
        _char = KickStarter.player;
        Debug.Log("hit object " + hitObject);
        Debug.Log("_char is" + _char);
        Debug.Log("_char " + _char.gameObject + " hit object " + hitObject.gameObject);
        if (hitObject.gameObject == _char.gameObject)
        {
            Debug.Log("char enter");
            // The parent must carry both NPC and controller3DAI components.
            transform.parent.GetComponent<NPC>().EndPath();
            transform.parent.GetComponent<controller3DAI>().visionSensorTriggered = true;
        }
    }

    /// <summary>
    /// Unit vector for an angle in radians. π/2 gives (0, 1).
    /// </summary>
    public static Vector2 RadianToVector2(float radian)
    {
        return new Vector2(Mathf.Cos(radian), Mathf.Sin(radian));
    }

    /// <summary>
    /// Converts degrees to radians first, so 90 gives about (0, 1).
    /// </summary>
    public static Vector2 DegreeToVector2(float degree)
    {
        return RadianToVector2(degree * Mathf.Deg2Rad);
    }
}
