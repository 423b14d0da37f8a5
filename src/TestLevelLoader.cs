/*
 * Scene singleton exposing an inspector flag and a level id.
 */
using UnityEngine;

public class TestLevelLoader : MKSingletonMB<TestLevelLoader>
{
    public bool loadTestLevel;
    public int levelId;
    public TestLevelLoader()
    {
    }
}
