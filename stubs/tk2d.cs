// Stand-in for 2D Toolkit: only the types the scripts use. tk2dTextMesh.text is the label on screen.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dSprite : MonoBehaviour
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
}
