// Stand-in for the UI toolkit's texture widget: keeps its texture and shader.
using UnityEngine;

public class NGUITexture : NGUIWidget
{
    public Texture mainTexture;

    public Shader shader;
}
