// Stand-in for the UnityEngine.UI namespace: MiniGameScript names it in a using directive and calls
// nothing from it, so it holds one empty placeholder type.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour { }
}
