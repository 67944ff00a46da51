/*
 * A trigger capsule on a child of a sprite object, resized every frame to that sprite. On contact
 * with the player, it compares global integer variable 1 with the grandparent's controller3DAI
 * foodChainLevel. When the variable is lower and hasGun is false, dogChase runs. It disables AC,
 * plays sounds and two cutscenes over 3.5 s, then resets the grandparent AI and its path, returns
 * the player to the default start and re-enables AC. The parent must have a SpriteRenderer, and
 * the grandparent must have controller3DAI and NPC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AC;


public class controller3DCollisionSensor : MonoBehaviour
{
    SpriteRenderer parentSpriteRenderer;
    Sprite parentSprite;
    CapsuleCollider currentCollider;

    public GameObject SFXSound;

    Char _char;

    public bool hasGun;

    public cutsceneStateMachine cutsceneStateMachine;
    controller3DAI parentParentController3DAI;
    NPC parentParentNPC;

    // Start is called before the first frame update
    void Start()
    {
        parentSpriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
        // The sprite is captured once here, so later sprite swaps on the renderer are not
        // followed.
        parentSprite = parentSpriteRenderer.sprite;

        currentCollider = GetComponent<CapsuleCollider>();
        currentCollider.isTrigger = true;

        parentParentController3DAI = transform.parent.parent.GetComponent<controller3DAI>();
        parentParentNPC = transform.parent.parent.GetComponent<NPC>();
    }

    // Update is called once per frame
    void Update()
    {
        // The capsule height is the full sprite height and its radius is half the sprite width. A
        // 2 x 4 sprite gives height 4 and radius 1.
        currentCollider.center = parentSprite.bounds.center;
        currentCollider.height = parentSprite.bounds.size.y;
        currentCollider.radius = parentSprite.bounds.extents.x;
    }

    void OnTriggerEnter(Collider hitObject)
    {
        _char = KickStarter.player;
        if (hitObject.gameObject == _char.gameObject)
        {
            // Reads foodChainLevel fresh from the grandparent on each hit, not from the reference
            // cached in Start.
            if (GlobalVariables.GetIntegerValue(1) < transform.parent.parent.GetComponent<controller3DAI>().foodChainLevel)
            {
                if (hasGun)
                {
                    Debug.Log("shoot em");
                }
                else
                {
                    StartCoroutine(dogChase());
                }
            }
            else
            {
                Debug.Log("don't eat em");
            }
        }
    }

    public IEnumerator dogChase()
    {
        Debug.Log("eat em");
        // AC stays off across both waits and is turned back on only as the coroutine's last step.
        KickStarter.TurnOffAC();
        KickStarter.player.EndPath();
        SFXSound.GetComponent<controllerAudio>().callConcurrentFunction(1f, "JuicySplat");
        SFXSound.GetComponent<controllerAudio>().callConcurrentFunction(.5f, "barking");
        cutsceneStateMachine.playCutscene("DogKillVisitor");
        // One second for the first cutscene, then 2.5 s after the second, for 3.5 s in total
        // before the reset.
        yield return new WaitForSeconds(1f);
        SFXSound.GetComponent<controllerAudio>().callConcurrentFunction(2f, "Music Rew 3");
        cutsceneStateMachine.playCutscene("Rewind");
        yield return new WaitForSeconds(2.5f);

        // Clearing the flag stops controller3DAI from issuing MoveToPoint every frame, which would
        // otherwise override the resumed path.
        parentParentController3DAI.visionSensorTriggered = false;
        parentParentNPC.ResumeLastPath();
        KickStarter.player.Teleport(KickStarter.sceneSettings.defaultPlayerStart.transform.position, false);
        KickStarter.player.EndPath();
        KickStarter.TurnOnAC();
    }
}
