/*
 * Runs a level. Start resets the ball count, bounce budget and target count in shared statics.
 * Update waits for every target to be hit. It then adds a bonus for each unused ball and loads the
 * next scene. After level 3 it saves the session score under the current nickname and returns to
 * the menu with the win flag set.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class level : MonoBehaviour
{
    public int levelNumber;
    [System.NonSerialized]
    public static int currentLevel;
    public GUISkin mainMenuSkin;
    /// <summary>
    /// Static, so points carry from one level scene to the next until mainMenu sets them back to 0.
    /// </summary>
    [System.NonSerialized]
    public static int sessionPoints;

    public virtual void Start()
    {
        sphereController.balls = 10;
        // The bounce budget is ten per ball, so 10 balls give 100.
        sphereController.allBounces = sphereController.balls * 10;
        target.currentTargets = target.maxTargets;
        // Level 3 completion is checked through this static, which Start copies from the per-scene
        // levelNumber.
        currentLevel = levelNumber;
    }

    public virtual void Update()
    {
        if (target.currentTargets == 0)
        {
            // Each unused ball is worth 10 points; finishing with 4 balls left adds 40.
            sessionPoints += sphereController.balls * 10;
            if (levelNumber == 1)
            {
                // The next scene's statics are reset here, before the load, as well as in that
                // scene's Start.
                target.currentTargets = target.maxTargets;
                sphereController.balls = 10;
                sphereController.allBounces = sphereController.balls * 10;
                Application.LoadLevel(2);
            }
            else
            {
                if (levelNumber == 2)
                {
                    target.currentTargets = target.maxTargets;
                    sphereController.balls = 10;
                    sphereController.allBounces = sphereController.balls * 10;
                    Application.LoadLevel(3);
                }
                else
                    if (currentLevel == 3)
                    {
                        // A score is saved only if a nickname was saved from the menu.
                        if (PlayerPrefs.HasKey("currentNickname"))
                        {
                            var bestScore = 0;
                            var nickname = PlayerPrefs.GetString("currentNickname");
                            var prefs = (playerPrefsx)GameObject.FindGameObjectWithTag("playerPrefXObject").GetComponent(typeof(playerPrefsx));
                            var newScores = new List<int>();
                            newScores.Add(sessionPoints);
                            var storedScores = playerPrefsx.GetIntArray(nickname);
                            // The loop leaves bestScore holding the last stored element; arrays
                            // written below always have one element.
                            for (var i = 0; i < storedScores.Length; i++)
                                bestScore = storedScores[i];
                            if (sessionPoints > bestScore)
                                playerPrefsx.SetIntArray(nickname, newScores.ToArray());
                            var nicknames = new List<string>();
                            var storedNicknames = playerPrefsx.GetStringArray("allNicknames");
                            for (var i = 0; i < storedNicknames.Length; i++)
                                nicknames.Add(storedNicknames[i]);
                            // Both branches append the nickname and write the list back, so each
                            // nickname appears in allNicknames once.
                            if (nicknames.Count == 0)
                            {
                                nicknames.Add(nickname);
                                playerPrefsx.SetStringArray("allNicknames", nicknames.ToArray());
                            }
                            else
                                if (!nicknames.Contains(nickname))
                                {
                                    nicknames.Add(nickname);
                                    playerPrefsx.SetStringArray("allNicknames", nicknames.ToArray());
                                }
                        }

                        // The static win flag tells the menu scene to show the win message and to
                        // keep the nickname.
                        mainMenu.win = true;
                        Application.LoadLevel(0);
                    }
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = mainMenuSkin;
        // The HUD shows the level, the balls left and the running session points at fixed pixel
        // positions.
        GUI.Label(new Rect(20, 15, 200, 50), "Level: " + levelNumber + ", ");
        GUI.Label(new Rect(100, 15, 200, 50), "Balls Left: " + sphereController.balls + ", ");
        GUI.Label(new Rect(233, 15, 200, 50), "Points: " + sessionPoints);
    }

    public virtual void Main()
    {
    }
}
