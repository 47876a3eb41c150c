/*
 * Extends MovePiece for the active piece. LateUpdate runs the base timer and then, on a mouse
 * press when not on Android, nudges the rigidbody toward the cursor. The drag handler quits the
 * application when the piece sits in a viewport corner.
 */
using UnityEngine;

public class MoveActivePiece : MovePiece {

	// Update is called once per frame
	protected void LateUpdate () {
        base.LateUpdate();
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        else if ( Input.GetMouseButtonDown(0) )
        {
            Vector3 vec3Target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Moves 10 × deltaTime of the gap, on the press frame only, e.g. a sixth of it at 60
            // frames per second.
            rigidbody.MovePosition(rigidbody.position + (vec3Target - rigidbody.position) * (10 * Time.deltaTime));
        }
	}

    protected void OnMouseDown()
    {
        if (this.gameObject.GetComponent<MoveActivePiece>() != null)
        {
            Vector3 vec3Mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            offset = vec3Mouse - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            OnMouseDown();
        }
    }

    protected void OnMouseDrag()
    {
        if (this.gameObject.GetComponent<MoveActivePiece>() != null)
        {
            Vector3 viewportPoint = Camera.main.WorldToViewportPoint(rigidbody.position);
            // A corner means within the 5% margin on both axes at once.
            if (viewportPoint.x >= 0.95 ||
                viewportPoint.x <= 0.05f)
            {
                if (viewportPoint.y >= 0.95f ||
                    viewportPoint.y <= 0.05f)
                {
                    Application.Quit();
                }
            }
        }
        else
        {
            OnMouseDrag();
        }
    }
}
