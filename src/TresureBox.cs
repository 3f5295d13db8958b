/*
 * Spins a pickup around its forward axis and bobs it on the WaterClip curve while visible;
 * touching it counts a box, tells the run panel, hides the object and adds 100 to the run score.
 * Init must be called after placing it, since TempPos.y is the base height of the bob.
 */
using UnityEngine;

public class TresureBox : MonoBehaviour
{
    Transform Self;

    public float Speed = 200;
    Vector3 TempPos;

    float SpeedTemp;

    public AnimationCurve WaterClip;

    float h = 0;

    //Damping	//阻尼
    bool damping = false;
    bool startMagnet = false;
    bool canBeMagnet = false;

    Keyframe[] ks;

    public Vector3 startUpPos = new Vector3();
    void Awake()
    {
        Self = transform;
    }

    public void Init()
    {
        Self = transform;
        TempPos = Self.localPosition;
    }

    void Update()
    {
        Self.Rotate(Self.forward * Time.deltaTime * Speed, Space.World);
        // Adding world x and z to the curve time shifts the phase, so boxes at different places
        // bob out of step; the curve value is scaled by 0.3.
        Self.localPosition = new Vector3(Self.localPosition.x, WaterClip.Evaluate(Time.time + (Self.position.z + Self.position.x)) * 0.3F + h + TempPos.y, Self.localPosition.z);
    }

    /// <summary>
    /// Update is paused while no camera sees the renderer.
    /// </summary>
    void OnBecameVisible()
    {
        enabled = true;
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }

    [ContextMenu("GetCurve")]
    void GetCurve()
    {
        ks = new Keyframe[5];
        for (int i = 0; i < ks.Length; i++)
        {
            // Keys at 0, 0.25, 0.5, 0.75 and 1 take one sine quarter each; removing key 2 leaves
            // values 0, 0.5, -0.5 and 0 at times 0, 0.25, 0.75 and 1.
            ks[i] = new Keyframe(i * 0.25F, Mathf.Sin(Mathf.PI / 2F * i) * 0.5F);
        }

        WaterClip = new AnimationCurve(ks);
        WaterClip.preWrapMode = WrapMode.PingPong;
        WaterClip.postWrapMode = WrapMode.PingPong;
        WaterClip.RemoveKey(2);
    }

    void OnTriggerEnter(Collider player)
    {
        ItemDropMgr.AddBox();
        if (LTUIManager.instance != null)
        {
            LTUIManager.instance.CallPanelFunction("GameRunPanel", "PlayBoxAni", null);
        }

        gameObject.SetActiveRecursively(false);
        RowingControl.instance.playerFlags.runScore += 100;
    }
}
