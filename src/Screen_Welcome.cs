/*
 * Welcome screen that shows at once, starts the game on tap, opens settings, or asks before
 * quitting. Open skips the base open and directly sets visibility, interactivity, full alpha and
 * unit scale. Close only hides the canvas group's object.
 */
using LorvaTor;
using UnityEngine;

using Vector3 = UnityEngine.Vector3;

public class Screen_Welcome : MenuScreenBase
{
    public bool OpenOnStart = true;

	public override void Open()
    {
        gameObject.SetActive(true);
        CanvasGroup.gameObject.SetActive(true);
        CanvasGroup.interactable = true;
        CanvasGroup.alpha = 1f;
        Screen.localScale = Vector3.one;
    }

    public override void Close()
    {
        CanvasGroup.gameObject.SetActive(false);
    }

    public void TapToStart()
    {
        GameManager.OnGame_Start();
        Close();
    }

    public void OpenSettings()
    {
        MenuManager.OpenMenuScreen("Screen_Settings");
    }

    public void CloseGame()
    {
        // No only closes the box; Yes calls Application.Quit.
        MenuManager.MenuScreensRefs.MessageBox.Open("Do you want to quit?",
            LorvaTor.MessageBox.Builder().SetActiveButtons(eMessageBoxButtons.Yes | eMessageBoxButtons.No)
                .SetClosingButtons(eMessageBoxButtons.No).SetYesButtonCallBack(() => Application.Quit()));
    }
}
