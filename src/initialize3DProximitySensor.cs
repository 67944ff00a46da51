using UnityEngine;
using AC;


/// <summary>
/// When the player leaves this volume, the enemy stops chasing and returns to its last path.
/// </summary>
public class initialize3DProximitySensor : MonoBehaviour
{
    Char _char;

    public GameObject enemyController;

    // Start is called before the first frame update
    void Start()
    {
           
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerExit(Collider hitObject)
    {
        _char = KickStarter.player;
        if (hitObject.gameObject == _char.gameObject)
        {
            enemyController.GetComponent<controller3DAI>().visionSensorTriggered = false;
            enemyController.GetComponent<NPC>().ResumeLastPath();
        }
    }
}
