// Stand-in for the TextMesh Pro plug-in: a text component whose text is kept, not drawn.
using UnityEngine;

namespace TMPro {
	public class TextMeshPro : MonoBehaviour {
		public string text;
	}
}
