/*
 * Builds the high score table from saved preferences and draws it with a Back button. Start
 * gathers the first stored score of each saved nickname and sorts them in ascending order. It then
 * collects the nicknames whose stored arrays hold those scores. OnGUI pairs the two lists by
 * index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class highScore : MonoBehaviour
{
    public GUISkin highScoresSkin;
    public UnityScript.Lang.Array highScores;
    public List<string> allNicknames;

    public highScore()
    {
        highScores = new UnityScript.Lang.Array();
        allNicknames = new List<string>();
    }

    public virtual void Start()
    {
        // Only the first element of each nickname's array is used, and nicknames with an empty
        // array are left out.
        foreach (var nickname in playerPrefsx.GetStringArray("allNicknames"))
        {
            var scores = playerPrefsx.GetIntArray(nickname);
            if (scores.Length > 0)
                highScores.Add(scores[0]);
        }

        highScores.Sort();
        // Scores are visited in ascending order, so nicknames are appended in that order too.
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(highScores);
        while (enumerator.MoveNext())
        {
            var score = enumerator.Current;
            var nicknames = playerPrefsx.GetStringArray("allNicknames");
            for (var n = 0; n < nicknames.Length; n++)
            {
                var scores = playerPrefsx.GetIntArray(nicknames[n]);
                for (var s = 0; s < scores.Length; s++)
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scores[s], score))
                        if (!allNicknames.Contains(nicknames[n]))
                            allNicknames.Add(nicknames[n]);
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        var x = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        var y = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
        GUI.skin = highScoresSkin;
        var offset = 250;
        if (highScores.length > 0)
        {
            // Walks from the highest score down. In GUI space y grows downward, so the offset
            // drops 250, 220, 190 and each row is drawn 30 pixels below the one before.
            for (var i = highScores.length - 1; i >= 0; i--)
            {
                GUI.Label(new Rect(x - 100, y - offset, 400, 150), allNicknames[i] + " - " + highScores[i] + " points");
                offset -= 30;
            }
        }
        else
            GUI.Label(new Rect(x - 100, y - offset, 400, 150), "---None---");
        if (GUI.Button(new Rect(x + 100, y + 105, 100, 30), "Back"))
            Application.LoadLevel(0);
    }

    public virtual void Main()
    {
    }
}
