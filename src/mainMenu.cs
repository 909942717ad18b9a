/*
 * Draws the menu, with start, high score and quit buttons, nickname entry and a win or lose
 * message. Static gameOver and win flags carry the result of the last game across scene loads.
 * Start and the Save button decide whether a current nickname key exists for level to save a score
 * under.
 */
using UnityEngine;

[System.Serializable]
public class mainMenu : MonoBehaviour
{
    [System.NonSerialized]
    public static bool gameOver;
    [System.NonSerialized]
    public static bool win;
    public GUISkin mainMenuSkin;
    public bool nickSaved;
    public string nickname;

    /// <summary>
    /// The placeholder text fills the text field until the player edits it.
    /// </summary>
    public mainMenu()
    {
        nickname = "Please enter Nickname";
    }

    public virtual void OnGUI()
    {
        GUI.skin = mainMenuSkin;
        var x = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        var y = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
        // Every control is placed relative to the screen point of the world origin, moved up by
        // 200 pixels.
        y -= 200;
        if (gameOver)
            GUI.Label(new Rect(x - 150, y - 105, 400, 150), "YOU LOSE!");
        else
            if (win)
                GUI.Label(new Rect(x - 149, y - 105, 400, 150), "Congratulations you WIN!");
        if (GUI.Button(new Rect(x - 150, y - 65, 130, 30), "Start Game"))
        {
            // Resets the shared game state before scene 1 loads. The bounce budget is set later by
            // level.Start.
            sphereController.balls = 10;
            target.currentTargets = target.maxTargets;
            level.sessionPoints = 0;
            gameOver = false;
            win = false;
            Application.LoadLevel(1);
        }

        if (GUI.Button(new Rect(x - 5, y - 65, 170, 30), "View Highscores"))
        {
            // Scene 4 is expected to hold the highScore table.
            Application.LoadLevel(4);
        }

        if (GUI.Button(new Rect(x + 180, y - 65, 110, 30), "Quit Game"))
            Application.Quit();
        // The third argument caps the nickname at 25 characters.
        nickname = GUI.TextField(new Rect(x - 150, y - 20, 190, 30), nickname, 25);
        if (GUI.Button(new Rect(x + 55, y - 20, 150, 30), "Save Nickname"))
        {
            if (PlayerPrefs.HasKey("currentNickname"))
                PlayerPrefs.DeleteKey("currentNickname");
            // Whatever text the field holds, the placeholder included, is saved as the current
            // nickname.
            PlayerPrefs.SetString("currentNickname", nickname);
            nickSaved = true;
        }

        if (nickSaved)
            GUI.Label(new Rect(x - 152, y + 10, 400, 150), "Nickname Saved");
    }

    public virtual void Start()
    {
        // After a finished game the saved nickname is put back in the field. Any other menu load
        // deletes it, so a nickname must be saved again before a score can be recorded.
        if (gameOver || win)
        {
            if (PlayerPrefs.HasKey("currentNickname"))
                nickname = PlayerPrefs.GetString("currentNickname");
        }
        else
            PlayerPrefs.DeleteKey("currentNickname");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
