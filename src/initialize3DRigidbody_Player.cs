using UnityEngine;

/// <summary>
/// Declares sprite and collider fields but fits nothing; every method is empty.
/// </summary>
public class initialize3DRigidbody_Player : MonoBehaviour
{
    SpriteRenderer currentSpriteRenderer;
    Sprite currentSprite;
    CapsuleCollider currentCollider;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
