using UnityEngine;

/// <summary>
/// Full-screen fade. While IsActive, the alpha falls by elapsed time from fA, then clamps at 0 and
/// clears the flag.
/// </summary>
public class TransitionScreen : MonoBehaviour {
    float fO = 0;
    float fA = 1f;

    static public bool IsActive = true;


    /// <summary>
    /// Static, so any caller can restart the fade that the next TransitionScreen Update picks up.
    /// </summary>
    static public void Activate()
    {
        IsActive = true;
    }

	void Update () {
        if (renderer.material.color.a > 0 && IsActive)
        {
            fO += Time.deltaTime;
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, fA - fO);
            if (renderer.material.color.a < 0)
            {
                renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
                fA = 1;
                fO = 0;
                IsActive = false;
            }
        }
        else if (renderer.material.color.a < 1 && IsActive)
        {
            fO += Time.deltaTime;
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, fO);
            if (renderer.material.color.a > 1)
            {
                renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
                fA = 1;
                fO = 0;
            }
        }
        
	}
}
