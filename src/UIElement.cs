using UnityEngine;

public enum UIElementName
{
    mainMenu,
    levelSelection,
    loadingScreen,
    gamePlayScreen,
    levelInfoDialog,
    gamePauseDialog,
    gameWinDialog,
    gameFailDialog,
    backParkAlertDialog,
    exit,
    rateUs,
    helpScreen,
    gameMode,
    PracticeMode,
    mainMenuTap,
    rewardedVideoDialog,
}

/// <summary>
/// A screen in UIManager's list, named by UIName. Shown and hidden by activating its GameObject.
/// </summary>
public class UIElement : MonoBehaviour
{
    public UIElementName UIName;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
