/*
 * Pairs a game object with a texture and an unsaved flag; the one-argument constructor allocates a
 * new Texture2D sized like the object's _MainTex texture without copying its pixels.
 */
using UnityEngine;

public class MakeUpElement
{
    public GameObject target;
    public Texture2D saveTexture;
    public bool isSaved;

    public MakeUpElement(GameObject go, Texture2D texture)
    {
        target = go;
        saveTexture = texture;
        isSaved = false;
    }

    public MakeUpElement(GameObject go)
    {
        this.target = go;
        Texture t = (target.renderer.material.GetTexture("_MainTex"));
        this.saveTexture = new Texture2D(t.width, t.height);
        isSaved = false;
    }
}
