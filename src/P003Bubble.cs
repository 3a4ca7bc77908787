/*
 * Shrinks and destroys a bubble when it hits an object named "WaterCollider", calling the
 * OnCollision listener just before destruction.
 */
using UnityEngine;
using DG.Tweening;

public class P003Bubble: MonoBehaviour
{
    public delegate void EventOnCollision();
    public EventOnCollision OnCollision;


    public bool IsLeft;
    public Vector3 BubbleScale;

    protected void Start()
    {

    }

    protected void Breathe()
    {
        BubbleScale = this.transform.localScale;
        this.transform.DOScale(BubbleScale / 1.1f, 1.0f).OnComplete(delegate()
        {
            this.transform.DOScale(BubbleScale, 1.0f).OnComplete(Breathe);
        });
    }

    

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "WaterCollider")
        {
            // Disabling the collider first keeps further hits during the 0.5 s shrink from
            // starting a second tween and destroy.
            GetComponent<Collider>().enabled = false;
            Tween shrink = this.transform.DOScale(Vector3.zero, 0.5f);
            shrink.OnComplete(delegate()
            {
                if (OnCollision != null)
                {
                    OnCollision();      //委托注册监听者 对象销毁方法在外部方法完成（Create处）
                }

                Destroy(gameObject);
            });
        }
    }
}
