/*
 * Adds nothing to GameSceneManagerBase except setting its execution order to -1.
 */
using LorvaTor;
using UnityEngine;

[ExecutionOrder(-1)]
public class GameSceneManager : GameSceneManagerBase
{

}
