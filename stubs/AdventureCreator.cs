// Stand-in for the Adventure Creator framework (namespace AC): the scene's KickStarter and its managers,
// characters that walk to points and along paths, markers and player starts, the main camera's fades,
// global integer variables, the menus that its menu manager holds, and the Action base class.
// AC's own menu-click and action-list runners are not here: the host calls
// controllerMenu.accessMenuSettings and Action.Run itself, as AC does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AC
{
    public enum InputMethod { MouseAndKeyboard, TouchScreen }
    public enum CameraPerspective { TwoD, ThreeD }
    public enum MovementMethod { None, PointAndClick }
    public enum MoveMethod { Linear }
    public enum FadeType { fadeIn, fadeOut }
    public enum ActionCategory { Custom }

    public class KickStarter : MonoBehaviour
    {
        public static SettingsManager settingsManager = new SettingsManager();
        public static SaveSystem saveSystem = new SaveSystem();
        /// <summary>False while TurnOffAC is in force.</summary>
        public static bool isOn = true;
        static Player activePlayer;

        public static KickStarter kickStarter => FindObjectsOfType<KickStarter>().FirstOrDefault();
        public static SceneSettings sceneSettings => kickStarter == null ? null : kickStarter.GetComponent<SceneSettings>();
        public static MainCamera mainCamera => FindObjectsOfType<MainCamera>().FirstOrDefault();
        public static Player player => activePlayer != null ? activePlayer : activePlayer = FindObjectsOfType<Player>().FirstOrDefault();

        public static void TurnOffAC() => isOn = false;
        public static void TurnOnAC() => isOn = true;

        /// <summary>Makes the given player prefab the active player, in place of the one there.</summary>
        public static void ResetPlayer(Player playerPrefab, int ID, bool resetReferences, Quaternion _rotation, bool keepInventory = false, bool deleteInstantly = false)
        {
            Player old = player;
            if (old != null && old.ID == ID)
            {
                old.transform.rotation = _rotation;
                return;
            }
            Player made = Instantiate(playerPrefab.gameObject).GetComponent<Player>();
            made.ID = ID;
            made.transform.rotation = _rotation;
            if (old != null)
            {
                made.transform.position = old.transform.position;
                Engine.Destroy(old.gameObject);
            }
            activePlayer = made;
        }

        internal static void ResetAll()
        {
            settingsManager = new SettingsManager();
            saveSystem = new SaveSystem();
            isOn = true;
            activePlayer = null;
            GlobalVariables.values.Clear();
            PlayerMenus.menus.Clear();
        }
    }

    public class PlayerPrefab
    {
        public Player playerOb;
        public int ID;
    }

    public class SettingsManager
    {
        public InputMethod inputMethod;
        public CameraPerspective cameraPerspective;
        public MovementMethod movementMethod;
        public List<PlayerPrefab> players = new List<PlayerPrefab>();
    }

    public class SceneSettings : MonoBehaviour
    {
        public PlayerStart defaultPlayerStart;
    }

    /// <summary>Keeps each player's last saved position and rotation by ID.</summary>
    public class SaveSystem
    {
        public readonly Dictionary<int, (Vector3 position, Quaternion rotation)> playerData = new Dictionary<int, (Vector3, Quaternion)>();

        public void SaveCurrentPlayerData()
        {
            Player p = KickStarter.player;
            if (p != null) playerData[p.ID] = (p.transform.position, p.transform.rotation);
        }
    }

    public class Marker : MonoBehaviour { }

    public class PlayerStart : Marker
    {
        public _Camera cameraOnStart;
    }

    public class _Camera : MonoBehaviour
    {
        public Camera _camera;
        public Transform target;

        public void ResetTarget() => target = KickStarter.player == null ? null : KickStarter.player.transform;
    }

    /// <summary>Fades over game time: fadeAlpha 0 is clear, 1 is black.</summary>
    public class MainCamera : MonoBehaviour
    {
        public _Camera attachedCamera;
        public bool isCrossfading;
        public float fadeAlpha;
        public Texture2D fadeTexture;
        float fadeFrom, fadeTo, fadeTime, fadeElapsed;

        public void StopCrossfade() => isCrossfading = false;

        public void FadeIn(float _time, bool forceCompleteTransition = true) => Fade(forceCompleteTransition ? 1f : fadeAlpha, 0f, _time);

        public void FadeOut(float _time, Texture2D tempTex = null, bool forceCompleteTransition = true)
        {
            fadeTexture = tempTex;
            Fade(forceCompleteTransition ? 0f : fadeAlpha, 1f, _time);
        }

        void Fade(float from, float to, float _time)
        {
            fadeFrom = from;
            fadeTo = to;
            fadeTime = _time;
            fadeElapsed = 0f;
            fadeAlpha = _time <= 0f ? to : from;
        }

        public void SetGameCamera(_Camera newCamera, float transitionTime = 0f, MoveMethod moveMethod = MoveMethod.Linear, AnimationCurve timeCurve = null, bool retainPreviousSpeed = false)
        {
            attachedCamera = newCamera;
        }

        void Update()
        {
            if (fadeTime <= 0f || fadeElapsed >= fadeTime) return;
            fadeElapsed += Time.deltaTime;
            fadeAlpha = Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
        }
    }

    public class Paths : MonoBehaviour
    {
        public List<Vector3> nodes = new List<Vector3>();
        public AC_PathType pathType = AC_PathType.Loop;
    }

    /// <summary>Walks straight to its target each frame; along a path it goes node to node.</summary>
    public class Char : MonoBehaviour
    {
        public float walkSpeed = 2f, runSpeed = 4f;
        public Transform spriteChild;
        public Paths activePath;
        Paths lastPath;
        int pathNode;
        bool hasTarget, running;
        Vector3 target;

        public void MoveToPoint(Vector3 point, bool run = false, bool usePathfinding = false)
        {
            activePath = null;
            target = point;
            running = run;
            hasTarget = true;
        }

        public void Teleport(Vector3 position, bool recalculateActivePathFind = false) => transform.position = position;
        public void SetRotation(Quaternion rotation) => transform.rotation = rotation;

        public void SetPath(Paths path)
        {
            activePath = lastPath = path;
            pathNode = 0;
            running = false;
            hasTarget = path.nodes.Count > 0;
            if (hasTarget) target = path.nodes[0];
        }

        public void EndPath()
        {
            activePath = null;
            hasTarget = false;
        }

        public void ResumeLastPath()
        {
            if (lastPath == null || lastPath.nodes.Count == 0) return;
            activePath = lastPath;
            running = false;
            target = lastPath.nodes[pathNode];
            hasTarget = true;
        }

        protected virtual void Update()
        {
            if (!hasTarget) return;
            transform.position = Vector3.MoveTowards(transform.position, target, (running ? runSpeed : walkSpeed) * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) > 0.001f) return;
            if (activePath == null)
            {
                hasTarget = false;
                return;
            }
            pathNode++;
            if (pathNode >= activePath.nodes.Count)
            {
                if (activePath.pathType == AC_PathType.ForwardOnly)
                {
                    pathNode = activePath.nodes.Count - 1;
                    EndPath();
                    return;
                }
                pathNode = 0;
            }
            target = activePath.nodes[pathNode];
        }
    }

    public class NPC : Char { }

    public class Player : Char
    {
        public int ID;
    }

    public static class GlobalVariables
    {
        internal static readonly Dictionary<int, int> values = new Dictionary<int, int>();
        public static int GetIntegerValue(int _id) => values.TryGetValue(_id, out int v) ? v : 0;
        public static void SetIntegerValue(int _id, int _value, bool synchronise = true) => values[_id] = _value;
    }

    /// <summary>The menus AC's menu manager holds; the host adds them.</summary>
    public class PlayerMenus
    {
        public static readonly List<Menu> menus = new List<Menu>();
        public static Menu GetMenuWithName(string menuName) => menus.Find(m => m.title == menuName);
    }

    public class Menu
    {
        public string title;
        bool on;

        public bool IsOn() => on;
        public void TurnOn(bool doFade = true) => on = true;
        public void TurnOff(bool doFade = true) => on = false;
    }

    public class MenuElement
    {
        public string title;
    }

    public class MenuButton : MenuElement { }

    public class MenuLabel : MenuElement { }

    public class LimitVisibility : MonoBehaviour
    {
        public bool isLockedOff;
    }

    public class Action
    {
        public bool isDisplayed;
        public ActionCategory category;
        public string title, description;

        public virtual float Run() => 0f;
    }
}
