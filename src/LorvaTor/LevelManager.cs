using LorvaTor;
using UnityEngine;

namespace LorvaTor
{
    public class LevelManager : LevelManagerBase
    {
        public override void OnGame_Start()
        {
            base.OnGame_Start();
        }

    }
}
