/*
 * Sets one render queue value on the shared materials of this object's renderer and, by recursion,
 * of all its descendants. It runs every frame in the editor but only once in play mode, because
 * Update disables the component after its first pass.
 */
using UnityEngine;
[ExecuteInEditMode]
public class RenderQueueAdjust : MonoBehaviour {

    public bool IsMultiMat = false;
    public int RenderQueue = 3000;

    void Start() {
        Invoke("Update", 0);
    }

    void Update() {
        SetRenderQueue(gameObject);
        if (Application.isPlaying) {
            enabled = false;
        }
    }

    /// <summary>
    /// IsMultiMat chooses between every material slot and only the first. Changing a shared
    /// material alters it for every renderer that uses it.
    /// </summary>
    protected void SetRenderQueue(GameObject go) {
        var goRenderer = go.renderer;
        if (IsMultiMat) {
            if (goRenderer != null && goRenderer.sharedMaterials != null) {
                for (int i = 0; i < goRenderer.sharedMaterials.Length; i++ ) {
                    if (goRenderer.sharedMaterials[i] != null) {
                        goRenderer.sharedMaterials[i].renderQueue = RenderQueue;
                    }
                }
            }
        } else {
            if (goRenderer != null && goRenderer.sharedMaterial != null) {
                goRenderer.sharedMaterial.renderQueue = RenderQueue;
            }
        }

        for (int i = 0; i < go.transform.childCount; i++) {
            SetRenderQueue(go.transform.GetChild(i).gameObject);
        }
    }
}
