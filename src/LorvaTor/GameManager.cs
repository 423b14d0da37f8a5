using LorvaTor;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LorvaTor
{
    public class GameManager : GameManagerBase
    {

    }
}
