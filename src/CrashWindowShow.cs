/*
 * Each time the object is enabled, fills the clock image from empty to full, then stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashWindowShow : MonoBehaviour {
    public Image clock_show;
    public float rewind_timer;
    public bool is_crashed;
    void Awake()
    {
        rewind_timer = 0;
        is_crashed = true;
    }

    void OnEnable()
    {
        rewind_timer = 0;
        is_crashed = true;
    }

    void Update()
    {
        if (is_crashed)
        {
            // Scaling by 0.2 makes the fill reach 1 after five seconds.
            rewind_timer += Time.deltaTime*0.2f;
            clock_show.fillAmount = rewind_timer;
            if (rewind_timer >= 1)
            {
                is_crashed = false;
            }
        }
    }
}
