using UnityEngine;

/// <summary>
/// Static sprites set their order once in Start using the same rule; it is not updated if they
/// move.
/// </summary>
public class zAxisToOrderInLayer_Sprite : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        float zCurrent = transform.position.z;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Mathf.CeilToInt(-zCurrent);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
