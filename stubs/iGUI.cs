// A plain stand-in for the iGUI interface package, which can't run here: its elements as bare MonoBehaviours.
// iGUI would call the iGUICode_* click and init methods; here the host does that.
using UnityEngine;

namespace iGUI {
	public class iGUIRoot : MonoBehaviour {}
	public class iGUIPanel : MonoBehaviour {}
	public class iGUITabPanel : MonoBehaviour {}
	public class iGUIWindow : MonoBehaviour {}
	public class iGUIButton : MonoBehaviour {}
	public class iGUIImage : MonoBehaviour {}

	public class iGUILabel : MonoBehaviour {
		public GUIStyle style = new GUIStyle ();
		public GUIContent label = new GUIContent ();
	}
}
