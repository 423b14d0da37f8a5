// Stand-in for uGUI's UnityEngine.UI.Text, plain: the string shown (null is stored as "").
namespace UnityEngine.UI {
    public class Text : Graphic {
        private string m_Text = string.Empty;

        public virtual string text {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
