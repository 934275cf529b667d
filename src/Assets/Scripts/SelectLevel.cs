/*
 * Level picker that works like a carousel. SwitchLeft and SwitchRight move levelIndex through
 * items, wrapping at both ends, and show the new item while hiding the old one. Load passes the
 * chosen index to GameScript and swaps from the select container to the game container. Close
 * swaps back and closes the game. Instance is set in Awake so other scripts can reach the picker.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour 
{
    //############
    //## Public ##
    //############
    public static SelectLevel   Instance;
    public GameObject           selectContainer;
    public GameObject           gameContainer;
    public GameObject[]         items;

    //#############
    //## Private ##
    //#############
    private int     levelIndex;
    private int     maxIndex;
    private int     prevIndex;

    //#######################
    //## Unity Base Method ##
    //#######################
    void Awake()
    {
        Instance = this;
        // Needs at least one item, because items[0] is read next. With three items the valid
        // indices are 0 to 2.
        maxIndex = items.Length - 1;
        items[0].SetActive(true);
    }

	void Start () 
    {
        ShowSelect();
	}
	
	void Update () 
    {
	
	}

    //###########
    //## Other ##
    //###########
    public void SwitchLeft()
    {
        prevIndex = levelIndex;

        // Index 0 wraps to the last item. With three items, 0 becomes 2.
        if (levelIndex == 0)
        {
            levelIndex = maxIndex;
        }
        else
        {
            levelIndex--;
        }

        items[levelIndex].SetActive(true);
        items[prevIndex].SetActive(false);
    }

    public void SwitchRight()
    {
        prevIndex = levelIndex;
        items[levelIndex].SetActive(false);

        // At the last item the index wraps back to 0. With three items, 2 becomes 0.
        if (levelIndex == maxIndex)
        {
            levelIndex = 0;
        }
        else
        {
            levelIndex++;
        }

        items[levelIndex].SetActive(true);
        items[prevIndex].SetActive(false);
    }

    public void ShowSelect()
    {
        selectContainer.SetActive(true);
        gameContainer.SetActive(false);
    }

    public void CloseSelect()
    {
        selectContainer.SetActive(false);
        gameContainer.SetActive(true);
    }

    public void Load()
    {
        // GameScript opens the level before the containers swap.
        GameScript.Instance.Open(levelIndex);
        CloseSelect();
    }

    public void Close()
    {
        ShowSelect();
        GameScript.Instance.Close();
    }
}
