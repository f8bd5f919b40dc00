/*
 * In the editor, each gizmo draw copies the renderer's lightmap index and lightmap scale/offset
 * into public fields so they can be viewed.
 */
using UnityEngine;

public class Tiling : MonoBehaviour
{

    public int LightMapIndexNumber;
    public Vector4 LightMapOffset;

    void OnDrawGizmos()
    {
        LightMapIndexNumber = gameObject.GetComponent<Renderer>().lightmapIndex;
         LightMapOffset = gameObject.GetComponent<Renderer>().lightmapScaleOffset;
    }
}
