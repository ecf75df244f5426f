/*
 * Pulls this transform onto its parent each frame. It blends cached world position and rotation
 * toward the parent's values, then scales the local offset by the weight mAlpha. It needs a
 * parent.
 */
using UnityEngine;

public class VehicleRenderers : MonoBehaviour {

    private Transform mTrans;
    private Vector3 mPos;
    private Quaternion mRot;
    private float mAlpha = 0f;
	private Texture texture;
    
	void Start () {
        mTrans = transform;
        mPos = mTrans.position;
        mRot = mTrans.rotation;
    }
    void Update()
    {
        // Lerp clamps t to 1. At 60 fps t is about 83, so mAlpha and every blend reach their
        // target on the first frame with nonzero deltaTime.
        float t = Time.deltaTime * 5000f;
        mAlpha = Mathf.Lerp(mAlpha, 1f, t);

        if (mAlpha > 0.01f)
        {
            mPos = Vector3.Lerp(mPos, mTrans.parent.position, t);
            mRot = Quaternion.Slerp(mRot, mTrans.parent.rotation, t);
            mTrans.position = mPos;
            mTrans.rotation = mRot;
            mTrans.localPosition = mTrans.localPosition * mAlpha;
            mTrans.localRotation = Quaternion.Slerp(Quaternion.identity, mTrans.localRotation, mAlpha);
        }
        else
        {
            mTrans.localPosition = Vector3.zero;
            mTrans.localRotation = Quaternion.identity;
        }
    }
}
