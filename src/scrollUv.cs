/*
 * Scrolls a material's texture offset each frame, moving it by uvAnimationRate units per second.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour
{
    public Material mat;


    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    Vector2 uvOffset = Vector2.zero;

    void Start()
    {
        // Falls back to this object's Renderer material when none is assigned.
        if (mat == null)
        {
            mat = GetComponent<Renderer>().material;
        }
    }
    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        mat.SetTextureOffset(textureName, uvOffset);
    }
}
