/*
 * Exposes one scene-wide game type setting through static accessors, which find the GameType
 * component on the object named "guiObject" and cache it.
 */
using UnityEngine;

public class GameType : MonoBehaviour
{

    public enum GameTypes
    {
        StarShipping,
        StarShippingFree,
        StarShippingHD,
        PizzaShipping,
        PizzaShippingFree,
        PizzaShippingHD,
        Office,
        OfficeFree,
        OfficeHD,
        DoodleShippingFree,
        DoodleShipping,
        DoodleShippingHD
    };

    private static GameType instance = null;

    private static GameType Instance
    {
        get
        {
            // The scene search runs only while the cache is empty; later calls reuse the stored
            // component.
            if (instance == null)
            {
                GameObject gui = GameObject.Find("guiObject");
                instance = (GameType)gui.GetComponent(typeof(GameType));
            }
            return instance;
        }

    }

    public static GameType GetInstance()
    {
        return GameType.Instance;
    }

    public static GameTypes GetGameType()
    {
        return GameType.Instance.gameType;
    }

    /// <summary>
    /// GetGameType reads this field from the cached component, not from whichever object calls it.
    /// </summary>
    public GameTypes gameType;

    // Use this for initialization
    void Start()
    {
        // Fills the cache at startup so later static calls skip the scene search.
        GetInstance();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
