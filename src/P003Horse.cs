/*
 * Sets up an interactive horse model. On wake it swaps the model's child colliders for a single
 * trigger box, places twig objects on named anchor points, and hooks drag handlers on both the
 * horse and the BackGround object. While CanRotateHorse is set, dragging turns the horse around
 * its vertical axis. A RandomIdleController timer plays idle variants, and turning, ResetLookAt
 * and StopTurn each re-arm that timer. Part colliders are baked from skinned meshes on demand, so
 * each one matches the pose at the time of the call.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class P003Horse : MonoBehaviour {
    /// <summary>
    /// Reused by every RefreshMeshCollider call, so each refresh overwrites the shape that earlier
    /// refreshes gave any collider using this mesh.
    /// </summary>
    protected Mesh bakedMesh = new Mesh();
    protected bool mIsMoved;
    protected float mRoleAngle;
    /// <summary>
    /// Local yaw captured in InitDrag; ResetLookAt turns the horse back to it, while mRoleAngle
    /// accumulates the drag turning.
    /// </summary>
    protected float mOrginAngle;
    public float RotateSpeed = 1;
    protected List<Transform> TreeBranchList;
    protected BoxCollider horseCollider;
    public RandomIdleController mRandomIdleController;
    protected string[] RandomIdleArr = new string[] { "aniIdle01", "aniSide" };
    public bool CanRotateHorse = false;
    /// <summary>
    /// Twigs placed on left and right anchors, counted up in RandomTreeBranchPos; mTreeBranchNumber
    /// is their sum.
    /// </summary>
    public int mLeftTreeBranchNumber;
    public int mRightTreeBranchNumber;
    public int mTreeBranchNumber
    {
        get { return mLeftTreeBranchNumber + mRightTreeBranchNumber; }
    }
    public AnimatorEntity OldAnimatorEntity
    {
        get;
        protected set;
    }
    void Awake()
    {
        // Runs before the trigger box is added, so only colliders already in the hierarchy are
        // disabled; twigs added later by InitTreeBranch keep their own colliders enabled.
        Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
        foreach (var item in colliders)
        {
            item.enabled = false;
        }

        BoxCollider collider = gameObject.AddComponent<BoxCollider>();
        collider.size = new Vector3(1, 1, 2.2f);
        collider.center = new Vector3(0, 1.6f, 0.3f);
        collider.isTrigger = true;
        this.horseCollider = collider;

        this.OldAnimatorEntity = gameObject.AddComponent<AnimatorEntity>();
        InitTreeBranch();
        InitDrag();
        InitRandomIdle();
    }

    protected void RandomIdle()
    {
        // A variant is swapped in only while aniIdle is playing, so any other animation is left
        // alone; the timer is re-armed either way. Integer Random.Range excludes its upper bound,
        // so the interval is 5, 6 or 7 doubled: 10, 12 or 14.
        if (OldAnimatorEntity.IsPlaying("aniIdle", 0))
        {
            OldAnimatorEntity.PlayAnimation(RandomIdleArr[Random.Range(0, RandomIdleArr.Length)], 0.1f, 1, 1f);
        }
        mRandomIdleController.intervalTime = Random.Range(5, 8) * 2;
        mRandomIdleController.isEnable = true;
    }

    protected void InitRandomIdle()
    {
        mRandomIdleController = gameObject.AddComponent<RandomIdleController>();
        mRandomIdleController.OnTrigger = RandomIdle;
        mRandomIdleController.intervalTime = Random.Range(5, 8) * 2;
        mRandomIdleController.isEnable = true;
    }

    protected void InitTreeBranch()
    {
        TreeBranchList = new List<Transform>();

        // Looks for up to 16 anchors, LeftTreePos_0..7 and RightTreePos_0..7; missing ones are
        // skipped, so the list holds only the anchors present in the model.
        for (int i = 0; i < 8; i++)
        {
            GameObject treePos = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "LeftTreePos_" + i);
            if (treePos != null)
            {
                TreeBranchList.Add(treePos.transform);
            }

            treePos = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "RightTreePos_" + i);
            if (treePos != null)
            {
                TreeBranchList.Add(treePos.transform);
            }
        }

        // Places six twigs; with six or fewer anchors found, none are placed.
        RandomTreeBranchPos(6);

    }

    public void InitDrag()
    {
        DragObject dragObject = gameObject.AddComponent<DragObject>();
        dragObject.NoTouchEffect = true;
        dragObject.CanDragMove = false;
        dragObject.OnTouchBegin += OnTouchSelfBegin;
        dragObject.OnMoving += OnSelfMoving;
        dragObject.OnTouchEnd += OnTouchSelfEnd;

        mOrginAngle = mRoleAngle = transform.localRotation.eulerAngles.y;

        // The same handlers are registered on the BackGround object, so a drag begun on the
        // background also turns the horse; this requires that object to exist.
        dragObject = GameObject.Find("BackGround").AddComponent<DragObject>();
        dragObject.NoTouchEffect = true;
        dragObject.CanDragMove = false;
        dragObject.OnTouchBegin += OnTouchSelfBegin;
        dragObject.OnMoving += OnSelfMoving;
        dragObject.OnTouchEnd += OnTouchSelfEnd;
    }

    public void RandomTreeBranchPos(int count)
    {
        // Needs more anchors than twigs, or nothing is placed. Each chosen anchor is removed
        // below, so no anchor gets two twigs; for example, 10 anchors and count 6 leave 4 in the
        // list.
        if (count < TreeBranchList.Count)
        {
            for (int i = 0; i < count; i++)
            {
                int index = Random.Range(0, TreeBranchList.Count);

                // Random.Range(1, 3) yields 1 or 2, choosing twig_01 or twig_02.
                GameObject twig = WJUtils.InstantiatePrefab("Entities/Items/Prefab/twig_0" + Random.Range(1, 3), TreeBranchList[index].gameObject, true);
                var collider = twig.AddComponent<BoxCollider>();
                collider.size *= 2f;
                twig.name = "TreeBranch";
                // The side comes from the anchor name's first letter, L for LeftTreePos_ anchors.
                bool isLeft = TreeBranchList[index].name.StartsWith("L");
                twig.AddComponent<P003TreeBranch>().IsLeftTreeBranch = isLeft;
                if (isLeft)
                {
                    mLeftTreeBranchNumber++;
                }
                else
                {
                    mRightTreeBranchNumber++;
                }
                TreeBranchList.RemoveAt(index);
            }
        }
    }

    public void SetCollider(Vector3 size, Vector3 center)
    {
        horseCollider.size = size;
        horseCollider.center = center;
    }

    public void ResetLookAt()
    {
        mRoleAngle = mOrginAngle;
        // Completing and then killing tweens on the transform stops an earlier return turn before
        // the new one starts.
        DOTween.Complete(transform);
        DOTween.Kill(transform);
        transform.DOLocalRotateQuaternion(Quaternion.Euler(0, mRoleAngle, 0), 1.8f).OnComplete(() =>
        {
            OldAnimatorEntity.PlayAnimation("aniIdle", 0.5f, 1, 1f);
            mRandomIdleController.intervalTime = Random.Range(5, 8) * 2;
            mRandomIdleController.isEnable = true;
        });
        // aniTurn starts at once; aniIdle and the re-armed idle timer follow only when the 1.8
        // second rotation completes.
        OldAnimatorEntity.PlayAnimation("aniTurn", 0.1f, 1, 1f);
    }

    public void EnablePartCollider(string partName)
    {
        var mh = WJUtils.FindGameObjectByNameInAllChildren(gameObject, partName).GetComponentInChildren<SkinnedMeshRenderer>();
        // Each part bakes into a mesh of its own, so baking one part leaves the collider shape of
        // any other part as it was.
        Mesh partMesh = new Mesh();
        mh.BakeMesh(partMesh);
        GameObject colliderObject = new GameObject(partName + "_Collider");
        // With identity local position, rotation and scale, the collider shares the renderer's
        // transform, so the baked shape sits where the part is drawn.
        colliderObject.transform.parent = mh.transform;
        colliderObject.transform.localPosition = Vector3.zero;
        colliderObject.transform.localRotation = Quaternion.identity;
        colliderObject.transform.localScale = new Vector3(1, 1, 1);
        var mc = colliderObject.AddComponent<MeshCollider>();
        mc.sharedMesh = partMesh;
    }

    public void RemovePartCollider(string partName)
    {
        GameObject colliderObject = WJUtils.FindGameObjectByNameInAllChildren(gameObject, partName + "_Collider");
        // Finds the object that EnablePartCollider named partName plus "_Collider".
        Destroy(colliderObject);
    }

    public void UpdatePartColliderMesh(string partName)
    {
        var mh = WJUtils.FindGameObjectByNameInAllChildren(gameObject, partName).GetComponentInChildren<SkinnedMeshRenderer>();
        Mesh partMesh = new Mesh();
        mh.BakeMesh(partMesh);

        // Picks the first MeshCollider under the renderer, which is expected to be the one
        // EnablePartCollider created, and gives it a fresh bake of the current pose.
        var mc = mh.transform.GetComponentInChildren<MeshCollider>();
        mc.sharedMesh = partMesh;
        mc.enabled = true;
    }

    public void RefreshMeshCollider(string name)
    {
        GameObject part = WJUtils.FindGameObjectByNameInAllChildren(gameObject, name);
        // Unlike the part methods, this works on the named object itself and adds a MeshCollider
        // there on first use.
        MeshCollider mc = part.GetComponent<MeshCollider>();
        if (mc == null)
        {
            mc = part.AddComponent<MeshCollider>();
        }
        SkinnedMeshRenderer mh = part.GetComponent<SkinnedMeshRenderer>();
        mh.BakeMesh(bakedMesh);
        mc.sharedMesh = bakedMesh;
        mc.enabled = true;
    }

    public void ChangeSkin(int index)
    {
        // Replaces the texture of the Horse object's second material; index 2 loads Horse_d_02.
        Material mat = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Horse").renderer.materials[1];
        mat.mainTexture = Resources.Load<Texture>("Entities/Character/Texture/Horse_d_0" + index);
    }

    protected bool OnSelfMoving(DragObject drag, Vector2 delta)
    {
        if (CanRotateHorse)
        {
            // Each drag step is capped at 60, then divided by 4 × RotateSpeed. With RotateSpeed 1,
            // a delta of 100 is clamped to 60 and lowers the yaw by 15 degrees, so dragging right
            // lowers the yaw.
            delta.x = Mathf.Clamp(delta.x, -60f, 60f);
            mRoleAngle -= delta.x / (4f * RotateSpeed);

            transform.localRotation = Quaternion.Euler(new Vector3(0, mRoleAngle, 0));
            // Started only if aniTurn is not already playing, so repeated drag steps do not
            // restart it.
            if (!OldAnimatorEntity.IsPlaying("aniTurn"))
            {
                OldAnimatorEntity.PlayAnimation("aniTurn", 0.1f, 1, 1f);
            }
        }
        return false;
    }

    protected bool OnTouchSelfEnd(DragObject sender)
    {
        if (CanRotateHorse)
        {
            // StopTurn runs a quarter second after release.
            Invoke("StopTurn", 0.25f);
        }
        return true;
    }

    void StopTurn()
    {
        OldAnimatorEntity.PlayAnimation("aniIdle", 0.3f, 1, 1f);
        mRandomIdleController.intervalTime = Random.Range(5, 8) * 2;
        mRandomIdleController.isEnable = true;
    }

    protected bool OnTouchSelfBegin(DragObject sender)
    {
        return false;
    }
}
