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
        // Height follows the sprite's full height and radius its half width, as in the sensor.
        currentCollider.height = currentSprite.bounds.size.y;
        currentCollider.radius = currentSprite.bounds.extents.x;
    }
}
