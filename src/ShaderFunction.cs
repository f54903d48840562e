/*
 * Post-processes each camera frame by copying it through shaderMat, and also does so in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShaderFunction : MonoBehaviour {

    public Material shaderMat;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, shaderMat);
    }
}
