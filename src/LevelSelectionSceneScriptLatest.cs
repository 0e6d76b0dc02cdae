using UnityEngine;

public class LevelSelectionSceneScriptLatest : MonoBehaviour
{
    /// <summary>
    /// Records the 1-based level as the selected one: "Levels" holds its 0-based index.
    /// </summary>
    public void levelButtonPressed(int level)
    {
        PlayerPrefs.SetInt("Levels", level - 1);
    }
}
