/*
 * Maps each Levels value to a scene build index and loads that scene by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
    public Dictionary<Levels, int> LevelList;
    public LevelManager()
    {
        // Build indices are fixed here: Menu 0, Intro 1, Game 2, Win 3, Lose 4.
        LevelList = new Dictionary<Levels, int>();
        LevelList.Add(Levels.Menu, 0);
        LevelList.Add(Levels.Intro, 1);
        LevelList.Add(Levels.Game, 2);
        LevelList.Add(Levels.Win, 3);
        LevelList.Add(Levels.Lose, 4);
    }

    public enum Levels
    {
        Menu,
        Intro,
        Game,
        Win,
        Lose
    }

    public void LoadLevel(Levels level)
    {
        int levelToLoad = 0;
        // If the key is missing, TryGetValue sets levelToLoad to 0, which loads the Menu scene.
        LevelList.TryGetValue(level, out levelToLoad);
        Application.LoadLevel(levelToLoad);
    }
}
