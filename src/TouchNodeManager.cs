/*
 * Spawns tappable single or double nodes, one at a time, as children at random spots inside a
 * rectangle centred on this object. Enabling starts a chain: a random delay, then one node, and
 * each node's destroy event schedules the next while the manager is still enabled. Grades reported
 * by nodes are forwarded unchanged through onTouchNodeCallback. containerSize must be set before
 * Awake, which derives the rectangle's edges from it once.
 */
using UnityEngine;
using System.Collections;

public class TouchNodeManager : MonoBehaviour
{
    public enum E_TouchNode
    {
        eSingleNode = 0,  
        eDoubleNode,

        eTypeCount
    }

    public enum E_TouchGrade
    {   
        ePerfect = 0, 
        eGood,      
        eMiss,      
        eDestroy,

        eTypeCount
    }

    public delegate void TouchNodeCallback(GameObject touchNode, E_TouchGrade grade);
    public event TouchNodeCallback onTouchNodeCallback;

    /// <summary>
    /// x and y are the minimum and maximum seconds between a node's end and the next spawn. Float
    /// Random.Range may return either bound, so the default gives exactly 1 s.
    /// </summary>
    public Vector2 spawnTouchNodeIntervalRange = Vector2.one;
    public int spawnSingleProbability = 80;
    public int spawnDoubleProbability = 20;

    public Vector2 containerSize;

    protected float mContainerLeftX;
    protected float mContainerRightX;
    protected float mContainerTopY;
    protected float mContainerBottomY;

    protected bool mTouchNodeManagerEnable;
    protected IEnumerator mSpawnTouchNodeEnumerator;

    protected int mStage;
    //****************************↑↑↑↑↑【Variable】↑↑↑↑↑****************************//

    void Awake()
    {
        // These are half-extents around the local origin: a containerSize of (100, 60) gives x
        // from -50 to 50 and y from -30 to 30.
        mContainerLeftX = -containerSize.x / 2;
        mContainerRightX = containerSize.x / 2;
        mContainerTopY = containerSize.y / 2;
        mContainerBottomY = -containerSize.y / 2;
    }

    // Use this for initialization
    void Start()
    {
                
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
    
    /*** 延迟生成触屏节点 */
    protected IEnumerator SpawnTouchNode(float delay, E_TouchNode type, int stage)
    {
        yield return new WaitForSeconds(delay);
        if (E_TouchNode.eSingleNode == type)
        { SpawnSingleTouchNode(stage); }    
        else if (E_TouchNode.eDoubleNode == type)
        { SpawnDoubleTouchNode(stage); }
    }
    
    /*** 在容器的随机位置（容器的局部坐标），返回世界坐标信息 */
    protected Vector3 randomPosByContainer(float left, float right, float bottom, float top)
    {
        float x = Random.Range(left, right);
        float y = Random.Range(bottom, top);
        
        Vector3 randomPos = new Vector3(x, y, 0.0f);
        randomPos = transform.TransformPoint(randomPos);
        
        return randomPos;
    }
    
    protected void SpawnSingleTouchNode(int stage)
    {
        string prefabSingleTouchNode = "Entities/P006/Prefab/SingleTouchNode";
        GameObject single = WJUtils.InstantiatePrefab(prefabSingleTouchNode, gameObject, true);
        SingleTouchNode singleTouchNode = single.GetComponent<SingleTouchNode>();

        singleTouchNode.ShowNode(randomPosByContainer(mContainerLeftX, mContainerRightX, mContainerBottomY, mContainerTopY), stage);
        singleTouchNode.onTouchNodeCallback += OnTouchNodeCallback;
        singleTouchNode.onTouchNodeDestroy += OnTouchNodeDestroy;
    }
    
    protected void SpawnDoubleTouchNode(int stage)
    {
        string prefabDoubleTouchNode = "Entities/P006/Prefab/DoubleTouchNode";
        GameObject doubleTouchNodeObject = WJUtils.InstantiatePrefab(prefabDoubleTouchNode, gameObject, true);
        DoubleTouchNode doubleTouchNode = doubleTouchNodeObject.GetComponent<DoubleTouchNode>();
        
        // The two points come from separate left and right strips with a central gap of a fifth of
        // the width between them. With width 100 the strips are -50..-10 and 10..50, so the points
        // never share an x value.
        float left1 = mContainerLeftX;
        float right1 = -containerSize.x / 10;
        float bottom1 = mContainerBottomY;
        float top1 = mContainerTopY;
        
        float left2 = containerSize.x / 10;
        float right2 = mContainerRightX;
        float bottom2 = mContainerBottomY;
        float top2 = mContainerTopY;
        
        doubleTouchNode.ShowNode(randomPosByContainer(left1, right1, bottom1, top1), randomPosByContainer(left2, right2, bottom2, top2), stage);
        
        
        doubleTouchNode.onTouchNodeCallback += OnTouchNodeCallback;
        doubleTouchNode.onTouchNodeDestroy += OnTouchNodeDestroy; 
    }
    
    protected void DelaySpawnTouchNodeDispose()
    {
        float delay = Random.Range(spawnTouchNodeIntervalRange.x, spawnTouchNodeIntervalRange.y);
        // Integer Random.Range excludes the upper bound, so the roll is 0..99 and a single-node
        // chance of 80 covers 80 of the 100 values.
        int probability = Random.Range(0, 100);
        E_TouchNode type = E_TouchNode.eSingleNode;
        // Any roll at or above spawnSingleProbability yields a double node; with 80, rolls 80 to
        // 99 do.
        if (probability < spawnSingleProbability)
        {
            type = E_TouchNode.eSingleNode;
        }
        else
        { type = E_TouchNode.eDoubleNode; }
        
        // The stage is captured now, so a SetStage during the delay applies only from the next
        // scheduling. The enumerator is kept so that disabling can stop this pending spawn.
        mSpawnTouchNodeEnumerator = SpawnTouchNode(delay, type, mStage);
        StartCoroutine(mSpawnTouchNodeEnumerator);
    }
    
    protected void OnTouchNodeCallback(GameObject touchNode, E_TouchGrade grade)
    {
        if (null != onTouchNodeCallback)
        {
            onTouchNodeCallback(touchNode, grade);
        }
    }
    
    protected void OnTouchNodeDestroy(GameObject touchNode, E_TouchGrade grade)
    {
        // The grade is ignored here. A destroy while disabled ends the chain, and re-enabling
        // restarts it.
        if (mTouchNodeManagerEnable)
        {
            DelaySpawnTouchNodeDispose();
        }
    }
    
    public void SetTouchNodeManagerEnable(bool enable)
    {
        // Repeated calls with the same value do nothing, so enabling twice cannot start two spawn
        // chains.
        if (mTouchNodeManagerEnable == enable)
        { return; }
        
        mTouchNodeManagerEnable = enable;
        
        if (mTouchNodeManagerEnable)
        {
            // A node still up from before chains the next spawn when it goes.
            if (GetComponentsInChildren<SingleTouchNode>().Length + GetComponentsInChildren<DoubleTouchNode>().Length == 0)
            { DelaySpawnTouchNodeDispose(); }
        }
        else
        {
            // Only the pending delayed spawn is stopped. Nodes already on screen stay, and their
            // destroy no longer schedules another.
            StopCoroutine(mSpawnTouchNodeEnumerator);
        }
    }
    
    public bool GetTouchNodeManagerEnable()
    {
        return mTouchNodeManagerEnable;
    }
    
    public int GetStage()
    { return mStage; }

    public void SetStage(int stage)
    { mStage = stage; }

    public void Pause()
    {
        // Only nodes that exist as children at call time are paused; GetComponentsInChildren skips
        // inactive ones by default.
        SingleTouchNode[] singleNodes = GetComponentsInChildren<SingleTouchNode>();
        DoubleTouchNode[] doubleNodes = GetComponentsInChildren<DoubleTouchNode>();

        for (int i = 0; i < singleNodes.Length; i++)
        {
            singleNodes[i].Pause();
        }

        for (int i = 0; i < doubleNodes.Length; i++)
        {
            doubleNodes[i].Pause();
        }
    }

    public void Resume()
    {
        SingleTouchNode[] singleNodes = GetComponentsInChildren<SingleTouchNode>();
        DoubleTouchNode[] doubleNodes = GetComponentsInChildren<DoubleTouchNode>();
        
        for (int i = 0; i < singleNodes.Length; i++)
        {
            singleNodes[i].Resume();
        }
        
        for (int i = 0; i < doubleNodes.Length; i++)
        {
            doubleNodes[i].Resume();
        }
    }
}
