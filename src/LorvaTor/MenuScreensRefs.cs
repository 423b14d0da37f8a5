/*
 * The menu screens of the scene, handed to the MenuManager at init as HUDRefs hands the HUD to
 * the HUDManager. When the list is left empty it holds every MenuScreenBase under this object
 * (inactive ones too), and the message box is the first MessageBox among them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorvaTor {
    public class MenuScreensRefs : LifeCycleAttacher, IInitializationEvents {
        public MessageBox MessageBox;
        public List<MenuScreenBase> Screens = new List<MenuScreenBase>();

        protected override int GetExecutionOrder() {
            return -2099;
        }

        private void Awake() {
            if (Screens == null)
                Screens = new List<MenuScreenBase>();
            if (Screens.Count == 0)
                CollectScreens(transform);
            if (MessageBox == null) {
                foreach (MenuScreenBase screen in Screens) {
                    MessageBox = screen as MessageBox;
                    if (MessageBox != null)
                        break;
                }
            }
        }

        private void CollectScreens(Transform i_Root) {
            MenuScreenBase screen = i_Root.GetComponent<MenuScreenBase>();
            if (screen != null)
                Screens.Add(screen);
            for (int i = 0; i < i_Root.childCount; i++)
                CollectScreens(i_Root.GetChild(i));
        }

        #region IInitializationEvents
        public virtual void OnInit_AppLaunch() { }

        public virtual void OnInit_Init() {
            if (MenuManager != null)
                MenuManager.MenuScreensRefs = this;
        }
        #endregion
    }
}
