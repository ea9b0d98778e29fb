// Stand-in for 2D Toolkit's UI (not the real toolkit): buttons that the host clicks, texts that
// print what they show, and progress bars that hold a value.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event System.Action OnClick;

    /// <summary>Called by the host when the player clicks this button.</summary>
    public void Click()
    {
        if (OnClick != null) OnClick();
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    string shown;
    public string text
    {
        get { return shown; }
        set
        {
            if (value != shown) Engine.Log(gameObject.name + " shows \"" + value + "\"");
            shown = value;
        }
    }

    public void Commit() { }
}

public class tk2dUIProgressBar : MonoBehaviour
{
    public float Value;
}
