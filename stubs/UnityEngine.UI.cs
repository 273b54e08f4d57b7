// Stand-in for Unity's UI (namespace UnityEngine.UI), not Unity itself: a text's string and a button's
// interactable flag, which the example's show prints.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
