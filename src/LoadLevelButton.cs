/*
 * UI button handler that loads the level set in the inspector through the assigned LevelManager.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour { 
   
    public LevelManager.Levels Level;    
    public LevelManager LevelManager;

    public void LoadLevel()
    {
        LevelManager.LoadLevel(Level);
    }
}
