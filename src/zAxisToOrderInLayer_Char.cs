using UnityEngine;

/// <summary>
/// Sets sorting order every frame so moving characters layer by depth; z = 2.5 gives order -2.
/// </summary>
public class zAxisToOrderInLayer_Char : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float zCurrent = transform.position.z;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Mathf.CeilToInt(-zCurrent);
    }
}
