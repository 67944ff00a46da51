using UnityEngine;

/// <summary>
/// Makes this visual copy the vision collider's position, rotation and scale, with X and Z doubled
/// every frame.
/// </summary>
public class controllerVisionRenderer : MonoBehaviour
{
    public Transform visionCollider;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = visionCollider.position;
        transform.localScale = new Vector3(visionCollider.localScale.x * 2f, visionCollider.localScale.y, visionCollider.localScale.z * 2f);
        transform.rotation = visionCollider.rotation;
    }
}
