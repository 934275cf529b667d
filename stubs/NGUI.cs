// Stands in for NGUI's UITexture: the widget that shows a texture.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture      mainTexture;
    public Material     material = new Material();
}
