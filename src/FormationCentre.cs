/*
 * Each frame adds the child positions into the static Centre, which MovePiece pans toward once one
 * cog remains.
 */
using UnityEngine;

public class FormationCentre : MonoBehaviour {
    public static Vector3 Centre = new Vector3(0f, 0f, 0f);


	void Start () {
        Centre = new Vector3(0f, 0f, 0f);
	}
	
	void Update () {
        if (this.transform.childCount > 0)
        {
            foreach (Transform cog in this.transform)
            {
                Centre += cog.transform.position;
            }

            // The divisor is the child count plus one because the previous Centre is part of the
            // sum.
            Centre /= this.transform.childCount + 1;
        }
	}
}
