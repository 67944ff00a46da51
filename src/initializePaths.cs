using UnityEngine;
using AC;


/// <summary>
/// Assigns the inspector path to this object's NPC when the scene starts.
/// </summary>
public class initializePaths : MonoBehaviour
{
    public Paths inputPath;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<NPC>().SetPath(inputPath);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
