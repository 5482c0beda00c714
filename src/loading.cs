using UnityEngine;

/// <summary>
/// Script of the loading scene, which car selection and the race menus load: a race menu's main
/// menu button sets gameplayUI.isToMenu, otherwise the race of carselection.selectedEnv follows.
/// </summary>
public class loading : MonoBehaviour
{
    void Start()
    {
        if (gameplayUI.isToMenu)
        {
            gameplayUI.isToMenu = false;
            Application.LoadLevel("mainmenu");
        }
        else
        {
            Application.LoadLevel(carselection.selectedEnv);
        }
    }
}
