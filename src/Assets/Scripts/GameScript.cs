/*
 * Holds the level objects and shows one at a time. Awake publishes the instance in the static
 * Instance, Open activates the level at an index and remembers that index, and Close hides the
 * remembered level, which is level 0 before any Open.
 */
using UnityEngine;

public class GameScript : MonoBehaviour 
{
    //############
    //## Public ##
    //############
    public static GameScript    Instance;
    public GameObject[]         levels;

    //#############
    //## Private ##
    //#############
    private int     openIndex;

    //#######################
    //## Unity Base Method ##
    //#######################
    void Awake()
    {
        Instance = this;
    }

    //###########
    //## Other ##
    //###########
    public void Open(int levelIndex)
    {
        openIndex = levelIndex;
        levels[openIndex].SetActive(true);
    }

    public void Close()
    {
        levels[openIndex].SetActive(false);
    }
}
