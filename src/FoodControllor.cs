/*
 * Drives one food object through being shown, optionally moved, and eaten piece by piece. Start
 * hides every child into modelPieces, caches the rotation and parent, and for Pop or Lemon objects
 * finds the horse anchors or adds a gravity-free Rigidbody; it must run before CreateFood.
 * CreateFood stops running coroutines and calls ReSetFood, which reparents, places and shows every
 * piece. StartToDisapear then optionally starts Move toward TargetPos and starts the coroutine
 * named Disappear plus the key's prefix, so each food type needs a matching DisappearX method.
 * NeedToMove is shared by Move, MoveToEatPos and StartToDisapear, so at most one mover starts per
 * reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FoodControllor : MonoBehaviour {


    #region 公共变量

    /// <summary>
    /// 食物的原始Parent
    /// </summary>
    protected static Transform initialParent;

    /// <summary>
    /// 将食物所有看得见的模型组件分离，使用时激活
    /// </summary>
    protected List<GameObject> modelPieces;
    
    /// <summary>
    /// The entries mean different things per coroutine: for Cake, Apple, Grape and Grass they are
    /// ascending elapsed-time thresholds, one per piece to hide, and the last is also the total
    /// length; for Pop they are three successive waits; for Lemon the first two are elapsed times
    /// at which the piece hides and the throw starts.
    /// </summary>
    public float[] disappearOrMoveDuration = { 1f, 1f, 1f };

    [HideInInspector]
    public Transform Horsepop01;
    [HideInInspector]
    public Transform Horsepop02;
    [HideInInspector]
    public Transform FoodPoint;
    [HideInInspector]
    public bool NeedToMove;
    [HideInInspector]
    public Vector3 TargetPos;
    [HideInInspector]
    public Rigidbody rig;
    [HideInInspector]
    public Transform horse;
    /// <summary>
    /// 食物报名对应的代号
    /// </summary>
    static Dictionary<string, int> ge;
    /// <summary>
    /// 如小马吃冰淇淋时有一点偏差，手动偏移食物坐标，解决吃的时候冰淇淋不在小马吃的位置上的问题
    /// </summary>
    public Vector3 EatPosOffset = Vector3.zero;

    #endregion;

    #region Unity回调
    // Use this for initialization
    void Start () {
        modelPieces = new List<GameObject>();
        originRotate = transform.eulerAngles;

        GameObject art = GameObject.Find("Art");
        if (gameObject.name.Contains("Pop"))
        {
            Horsepop01 = WJUtils.FindGameObjectByNameInAllChildren(art, "HorsepopPos_1").transform;
            Horsepop02 = WJUtils.FindGameObjectByNameInAllChildren(art, "HorsepopPos_2").transform;
        }
        if (gameObject.name.Contains("Lemon"))
        {
            // The Rigidbody starts without gravity so the lemon stays put until DisappearLemon
            // throws it.
            rig = gameObject.AddComponent<Rigidbody>();
            rig.useGravity = false;
            horse = WJUtils.FindGameObjectByNameInAllChildren(art, "Horse").transform;
        }
        // initialParent is static, so every FoodControllor shares it and each Start overwrites it
        // with its own parent; ReSetFood reparents to whichever was written last.
        initialParent = transform.parent;

        for (int i = 0; i < transform.childCount; i++)
        {
            modelPieces.Add(transform.GetChild(i).gameObject);

            // Pieces stay hidden until CreateFood runs ReSetFood; piece order follows child order,
            // which the Disappear coroutines rely on when hiding by index.
            modelPieces[i].SetActive(false);
        }
    }

    #endregion;

    #region 自定义函数

    /// <summary>
    /// 食物的重生函数
    /// </summary>
    /// <param name="foodKey">添加到生成列表中的食物名称</param>
    /// <param name="pos">食物生成在默认的原点</param>
    /// <param name="needToMove">是否需要从默认的原点移动到其他位置</param>
    public void CreateFood(string foodKey, Vector3 pos, bool needToMove = false)
    {
        // Stopping earlier coroutines first keeps an unfinished eat animation from hiding pieces
        // of the food being reset; a lemon stopped while falling is held still again.
        this.StopAllCoroutines();
        if (rig != null) { rig.velocity = Vector3.zero; rig.useGravity = false; }
        NeedToMove = needToMove;
        ReSetFood(pos);
    }

    public void StartToDisapear(string foodKey)
    {
        // Only the text before the first underscore names the coroutine, so a key such as Cake_2
        // starts DisappearCake; a key with no underscore is used whole.
        foodKey = foodKey.Split('_')[0];
        if (NeedToMove)
        {
            this.StartCoroutine(Move());
        }
        this.StartCoroutine("Disappear" + foodKey);
        
    }

    public void MoveToEatPos()
    {
        if (NeedToMove)
        {
            this.StartCoroutine(Move());
        }
    }

    #endregion


    /// <summary>
    /// 将预制体名称对应的食物名称转换为array中记录的音效文件名
    /// </summary>
    /// <param name="foodkey">预制体名称对应的食物名称</param>
    /// <returns>在array中存储的音效文件名</returns>
    protected string GetSoundKey(string foodkey)
    {
        // Returns null for any name not listed; each listed code matches the suffix of the sound
        // key played by that food's Disappear coroutine.
        string soundKey = null;
        switch (foodkey)
        {
            case "Grass":
                soundKey = "004";
                break;
            case "Apple":
                soundKey = "005";
                break;
            case "Grape":
                soundKey = "006";
                break;
            case "Lemon":
                soundKey = "007";
                break;
            case "Cake":
                soundKey = "008";
                break;
            case "Pop":
                soundKey = "009";
                break;
            default:
                break;
        }
        return soundKey;
    }

    protected IEnumerator Move()
    {
        // Cleared before the first yield, so a later MoveToEatPos or StartToDisapear in the same
        // reset does not start a second mover.
        NeedToMove = false;
        while (Vector3.Distance(TargetPos, transform.position) > 0.05f)
        {
            // Each frame covers a tenth of the remaining distance, so speed depends on frame rate:
            // from 1 unit away it takes 29 frames to get within 0.05 (0.9^29 ≈ 0.047), after which
            // the position snaps to TargetPos.
            transform.position = Vector3.Lerp(transform.position, TargetPos, 0.1f);
            yield return null;
        }
        transform.position = TargetPos;
    }

    /// <summary>
    /// 消失函数，统一调用的接口函数
    /// </summary>
    /// <returns></returns>
    protected IEnumerator DisappearPop()
    {
        // With the default durations the pop waits 1 s, sits at the first horse anchor for 1 s, at
        // the second for 1 s, then hides; the anchors are only found in Start when the object's
        // name contains Pop.
        yield return new WaitForSeconds(disappearOrMoveDuration[0]);

        Common.PlaySoundEffect("P004:009");

        transform.parent = Horsepop01;
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;

        yield return new WaitForSeconds(disappearOrMoveDuration[1]);

        transform.parent = Horsepop02;
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;

        yield return new WaitForSeconds(disappearOrMoveDuration[2]);

        modelPieces[0].SetActive(false);

        Common.StopSoundEffect("P004:009");
    }
    protected IEnumerator DisappearCake()
    {
        float timer = 0f;
        int index = 0;
        bool hasPlayed = false;
        //总时长的位置一定要放在数组的末尾
        while (timer < disappearOrMoveDuration[disappearOrMoveDuration.Length - 1])
        {
            yield return null;
            timer += Time.deltaTime;
            // At most one piece hides per frame, once elapsed time passes its threshold: with
            // {0.5, 1, 1.5} pieces 0, 1 and 2 hide after 0.5, 1 and 1.5 s and the loop ends on the
            // frame of the last; with the default {1, 1, 1} only piece 0 hides before the loop
            // ends.
            if (timer > disappearOrMoveDuration[index])
            {
                if (!hasPlayed)
                {
                    hasPlayed = true;
                    // The sound starts with the first hidden piece, not when the coroutine starts.
                    Common.PlaySoundEffect("P004:008");
                }
                modelPieces[index++].SetActive(false);
            }
        }

        Common.StopSoundEffect("P004:008");
    }
    protected IEnumerator DisappearApple()
    {
        float timer = 0f;
        int index = 0;
        bool hasPlayed = false;

        // Same threshold walk as DisappearCake, with the apple's sound.
        while (timer < disappearOrMoveDuration[disappearOrMoveDuration.Length - 1])
        {
            yield return null;
            timer += Time.deltaTime;
            if (timer > disappearOrMoveDuration[index])
            {
                if (!hasPlayed)
                {
                    hasPlayed = true;
                    Common.PlaySoundEffect("P004:005");
                }
                modelPieces[index++].SetActive(false);
            }
        }

        Common.StopSoundEffect("P004:005");
    }
    protected IEnumerator DisappearLemon()
    {
        float timer = 0f;
        int index = 0;

        while (timer < disappearOrMoveDuration[0])
        {
            yield return null;
            timer += Time.deltaTime;
        }
        modelPieces[0].SetActive(false);
        Common.PlaySoundEffect("P004:007");

        // The timer keeps counting from the first wait, so this waits until the second entry as
        // total elapsed time; with the default {1, 1, 1} it ends at once.
        while (timer < disappearOrMoveDuration[1])
        {
            timer += Time.deltaTime;
            yield return null;
        }

        Common.StopSoundEffect("P004:007");

        // The hidden piece reappears at the horse's Bone022 child before being thrown; horse is
        // only found in Start when the object's name contains Lemon.
        modelPieces[0].transform.position = WJUtils.FindGameObjectByNameInAllChildren(horse.gameObject, "Bone022").transform.position;
        modelPieces[0].SetActive(true);
        Vector3 direction = transform.position - horse.position;
        // The push is horizontal, away from the horse and scaled by the unnormalised offset: an
        // offset of (0.2, 0.5, -0.1) gives a force of (20, 0, -10), applied in one frame.
        rig.AddForce(new Vector3(direction.x, 0, direction.z) * 100);
        rig.useGravity = true;
        // It falls until the root goes below y -0.5, then is stopped and held without gravity
        // again.
        while (transform.position.y > -0.5f)
        {
            yield return null;
        }
        rig.velocity = Vector3.zero;
        rig.useGravity = false;
       
    }
    protected IEnumerator DisappearGrape()
    {
        float timer = 0f;
        int index = 0;
        bool hasPlayed = false;

        // Same threshold walk as DisappearCake, with the grape's sound.
        while (timer < disappearOrMoveDuration[disappearOrMoveDuration.Length - 1])
        {
            yield return null;
            timer += Time.deltaTime;
            if (timer > disappearOrMoveDuration[index])
            {
                if (!hasPlayed)
                {
                    hasPlayed = true;
                    Common.PlaySoundEffect("P004:006");
                }
                modelPieces[index++].SetActive(false);
            }
        }

        Common.StopSoundEffect("P004:006");
        
    }
    protected IEnumerator DisappearGrass()
    {
        float timer = 0f;
        int index = 0;
        bool hasPlayed = false;

        // Same threshold walk as DisappearCake, with the grass's sound.
        while (timer < disappearOrMoveDuration[disappearOrMoveDuration.Length - 1])
        {
            yield return null;
            timer += Time.deltaTime;
            if (timer > disappearOrMoveDuration[index])
            {
                if (!hasPlayed)
                {
                    hasPlayed = true;
                    Common.PlaySoundEffect("P004:004");
                }
                modelPieces[index++].SetActive(false);
            }
        }
        Common.StopSoundEffect("P004:004");
    }
    /// <summary>
    /// 重置食物以便再次生成
    /// </summary>
    /// <param name="pos">食物默认重生坐标</param>
    protected void ReSetFood(Vector3 pos)
    {
        // Reparenting undoes the anchor moves made by DisappearPop, and restoring originRotate
        // undoes the zeroed local angles they left.
        transform.parent = initialParent.transform;
        transform.position = pos;
        transform.eulerAngles = originRotate;
        for (int i = 0; i < modelPieces.Count; i++)
        {
            modelPieces[i].SetActive(true);
            // A child named Lemon gets a fixed local offset of 0.15 up, which puts a piece that
            // DisappearLemon moved to the horse's bone back on the food if it is that child.
            if(modelPieces[i].name == "Lemon")
            {
                modelPieces[i].transform.localPosition = Vector3.up * 0.15f;
            }
        }
    }

    /// <summary>
    /// 备份原始旋转角度，因为消失动画要移动Parent，改变物体原始角度
    /// </summary>
    private Vector3 originRotate;
}
