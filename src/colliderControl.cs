/*
 * Counts close passes by traffic. Each frame a ray on each side remembers an AICars-tagged car hit
 * within 1 unit. Once that ray stops finding a tagged car and the remembered car is behind in z,
 * the count rises and the label under neartrans shows it. Start needs a neartrans object with a
 * SpeedTimerLabel child and a TransformCarController on the parent.
 */
using UnityEngine;

public class colliderControl : MonoBehaviour
{

    private TransformCarController myTransformController;
    private int speed;
    private int nearTransValue;
    private UILabel nearTransText;
    private UIPlayTween nearTransPlay;
    private GameObject leftCar;
    private GameObject rightCar;
    private GameObject neartrans;
    /// <summary>
    /// Sets the direction of the next showLabel2 call: true plays the tween forward and false plays
    /// it in reverse.
    /// </summary>
    bool isActive = false;
    void Start()
    {

        nearTransValue = 0;
        neartrans = GameObject.Find("neartrans");
        nearTransText = neartrans.transform.FindChild("SpeedTimerLabel").GetComponent<UILabel>();
        nearTransPlay = neartrans.GetComponent<UIPlayTween>();
        myTransformController = transform.parent.GetComponent<TransformCarController>();
    }
    void Update()
    {

        speed = (int)(myTransformController.velo * 209);
        RaycastHit rightHit, leftHit;
        // Both rays start 0.6 up: rightHit casts along +x and feeds rightCar, leftHit along -x.
        Physics.Raycast(transform.position + Vector3.up * 0.6f, Vector3.right, out rightHit);
        Physics.Raycast(transform.position + Vector3.up * 0.6f, -Vector3.right, out leftHit);

        // A miss leaves collider null. A tagged hit farther than 1 unit skips the else branch, so
        // the remembered car is kept but not scored while that hit lasts.
        if (rightHit.collider != null && rightHit.collider.tag == "AICars")
        {
            if (rightHit.distance < 1f)
            {
                rightCar = rightHit.transform.gameObject;
            }
        }
        else
        {
            if (rightCar != null)
            {
                // Only a car already behind in z scores. A car that leaves the ray while still
                // ahead is dropped with no point.
                if (rightCar.transform.position.z < transform.position.z)
                {
                    nearTransValue++;
                    nearTransText.text = nearTransValue.ToString();
                    // Shows the label now and hides it 2.5 s after the last score; isActive true
                    // makes the first call play forward.
                    CancelInvoke("showLabel2");
                    InvokeRepeating("showLabel2", 0f, 2.5f);
                    isActive = true;	
                }
                rightCar = null;
            }
        }

        // Uses the same test as the right side but with leftHit and leftCar, and both sides add to
        // one counter.
        if (leftHit.collider != null && leftHit.collider.tag == "AICars")
        {
            if (leftHit.distance < 1f)
            {
                leftCar = leftHit.transform.gameObject;
            }
        }
        else
        {
            if (leftCar != null)
            {
                if (leftCar.transform.position.z < transform.position.z)
                {
                    nearTransValue++;
                    nearTransText.text = nearTransValue.ToString();
                    CancelInvoke("showLabel2");
                    InvokeRepeating("showLabel2", 0f, 2.5f);
                    isActive = true;
                }
                leftCar = null;
            }
        }

    }
    /// <summary>
    /// Alternates between calls. The first call plays forward and clears isActive. The second plays
    /// in reverse, sets isActive back to true and cancels its own repeat, which ends the cycle.
    /// </summary>
    private void showLabel2()
    {
        nearTransPlay.Play(isActive);
        if (isActive)
        {
            isActive = false;
        }
        else
        {
            isActive = true;
            CancelInvoke("showLabel2");
        }


    }
}
