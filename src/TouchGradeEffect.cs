/*
 * Removes the whole effect object this component is attached to.
 */
using UnityEngine;

public class TouchGradeEffect : MonoBehaviour 
{
    public void DestroyEffect()
    {
        Destroy(gameObject);
        
    }
}
