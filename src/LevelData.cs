/*
 * Carries a level's name and turns a numeric level into its decimal string.
 */
using UnityEngine;

public class LevelData
{
    public string Name;

    public LevelData(string i_Name)
    {
        Name = i_Name;
    }

    public LevelData(int i_Name)
    {
        Name = i_Name.ToString();
    }
}
