/*
 * Fades and destroys a skid mark once it has no parent. The check runs every second; it then waits
 * persistTime and lowers alpha linearly to zero over fadeDuration.
 */
using UnityEngine;
using System.Collections;

public class SkidTrail : MonoBehaviour 
{
    [SerializeField] private float persistTime;
    [SerializeField] private float fadeDuration;

    private float startAlpha;



    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (transform.parent == null)
            {
                var startCol = GetComponent<Renderer>().material.color;
                yield return new WaitForSeconds(persistTime);
                float t = Time.time;
                while (Time.time < t+fadeDuration)
                {
                    float i = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
                    // Multiplying by (1,1,1,1-i) changes only alpha; with fadeDuration 2, alpha is
                    // halved one second in.
                    GetComponent<Renderer>().material.color = startCol*new Color(1, 1, 1, 1-i);
                    yield return null;
                }
                Destroy(gameObject);
            }
        }
        
        
    }
}
