using UnityEngine;


/// <summary>
/// Keeps the capsule collider fitted to the sprite bounds every frame.
/// </summary>
public class initialize3DRigidbody_NPC : MonoBehaviour
{
    SpriteRenderer currentSpriteRenderer;
    Sprite currentSprite;
    CapsuleCollider currentCollider;

    // Start is called before the first frame update
    void Start()
    {
        currentSpriteRenderer = GetComponent<SpriteRenderer>();
        currentSprite = currentSpriteRenderer.sprite;

        currentCollider = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        currentCollider.center = currentSprite.bounds.center;
        // Height is taken from the sprite's width, not its height, which differs from the sensor
        // version.
        currentCollider.height = currentSprite.bounds.size.x;
        currentCollider.radius = currentSprite.bounds.extents.x;
    }
}
