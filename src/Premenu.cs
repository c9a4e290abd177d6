/*
 * Runs on a splash scene. Awake seeds default save values in PlayerPrefs and hides the shared UI
 * when NewUI has an instance, and Start waits two seconds before loading the MenuPage scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement ; 

public class Premenu : MonoBehaviour
{
    private void Awake()
    {
        Initializedata();

        if (NewUI.Instance)
            NewUI.Instance.HideNewAllUI();
        print("its gone.....................................");
    }

    // Use this for initialization
    void Start()
    {
        Invoke("Loadnow", 2f);
    }

     void Loadnow()
    {

        SceneManager.LoadScene ("MenuPage") ; 
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Public and static so it can be called outside this scene; each key is written only when
    /// absent, so existing coins and progress are kept.
    /// </summary>
    public static void Initializedata()
    {

        if (!PlayerPrefs.HasKey(StoreManager.Totalweaponsunlocked))
        {
            PlayerPrefs.SetString(StoreManager.Totalweaponsunlocked, "1000000000");
        }
        if (!PlayerPrefs.HasKey(StoreManager.KEY_COINS))
        {
            PlayerPrefs.SetInt(StoreManager.KEY_COINS, 100);
        }

        if (!PlayerPrefs.HasKey(StoreManager.LevelsUnlock))
        {
            PlayerPrefs.SetInt(StoreManager.LevelsUnlock, 1);
        }
        if (!PlayerPrefs.HasKey(StoreManager.freeResumesPurchased))
        {
            PlayerPrefs.SetString(StoreManager.freeResumesPurchased, "false");
        }

        if (!PlayerPrefs.HasKey(StoreManager.Levelsunlocknew))
        {
            // The loop sets "1" at i = 0 and appends "0" for i = 1 to 19, giving a 20-character
            // string: a 1 followed by nineteen 0s.
            string LevelUnlockvalues = "1";
            for (int i = 0; i < 20; i++)
            {
                if (i == 0)
                {
                    LevelUnlockvalues = "1";
                }
                else
                {
                    LevelUnlockvalues += "0";
                }
            }
            PlayerPrefs.SetString(StoreManager.Levelsunlocknew, LevelUnlockvalues);
        }
    }
}
