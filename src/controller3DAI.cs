/*
 * While visionSensorTriggered is set, this component redirects its NPC every frame. If global
 * integer variable 1 is below foodChainLevel, the NPC heads for the player; otherwise it heads
 * away. The flag is set and cleared by the sensor components on this object's children.
 */
using UnityEngine;
using AC;


public class controller3DAI : MonoBehaviour
{
    public bool visionSensorTriggered;
    Char _char;

    public int foodChainLevel = 1;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (visionSensorTriggered)
        {
            Debug.Log("vision triggered");
            _char = KickStarter.player;
            if (GlobalVariables.GetIntegerValue(1) < foodChainLevel)
            {
                gameObject.GetComponent<NPC>().MoveToPoint(_char.transform.position, true, false);
            }
            else
            {
                // The target is this position mirrored away from the player, self + (self -
                // player). Self (0,0,0) and player (2,0,1) give (-2,0,-1).
                gameObject.GetComponent<NPC>().MoveToPoint(gameObject.transform.position + (gameObject.transform.position - _char.transform.position), false, false);
            }
        }
    }



}
