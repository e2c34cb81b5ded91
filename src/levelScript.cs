using UnityEngine;

/// <summary>
/// Holds the level progress that saveload saves and loads. level points at whichever instance ran
/// Awake last.
/// </summary>
public class levelScript : MonoBehaviour
{
    public static levelScript level;
    public int levelno;
    private void Awake()
    {
        level = this;
    }
}
