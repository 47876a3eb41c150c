/*
 * Fades a full-screen material, driven by the static IsActive flag that GameManager re-arms
 * through Activate on Awake, Restart and NextLevel.
 */
using UnityEngine;

/// <summary>
/// Full-screen fade. While IsActive, the alpha falls by elapsed time from fStartAlpha, then clamps
/// at 0 and clears the flag.
/// </summary>
public class TransitionScreen : MonoBehaviour {
    float fElapsed = 0;
    float fStartAlpha = 1f;

    static public bool IsActive = true;


    static public void Activate()
    {
        IsActive = true;
    }

	void Update () {
        if (renderer.material.color.a > 0 && IsActive)
        {
            fElapsed += Time.deltaTime;
            // For example, after 0.25 s the alpha is 0.75.
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, fStartAlpha - fElapsed);
            if (renderer.material.color.a < 0)
            {
                renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
                fStartAlpha = 1;
                fElapsed = 0;
                IsActive = false;
            }
        }
        else if (renderer.material.color.a < 1 && IsActive)
        {
            fElapsed += Time.deltaTime;
            // When alpha is at or below 0 and the flag is set, alpha rises with elapsed time
            // instead.
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, fElapsed);
            if (renderer.material.color.a > 1)
            {
                // On passing 1, alpha drops back to 0 and the timer restarts while IsActive stays
                // set.
                renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
                fStartAlpha = 1;
                fElapsed = 0;
            }
        }
        
	}
}
