using UnityEngine;

/// <summary>
/// Shows the running story text in a TextMesh pinned to a fixed screen point.
/// </summary>
public class CompileResults : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.GetComponent<TextMesh>().text = string.Empty;
	}

    void Update()
    {
        // The anchor is a quarter across at the top edge, one unit in front of the camera.
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 4f, Screen.height, 1f));
    }
	
	// Update is called once per frame
	void LateUpdate () {
        if (GameManager.GameOver)
        {
            return;
        }

        // An empty story leaves the previous text on screen instead of blanking it.
        string strResult = DecisionManager.Show();
        if (
            strResult.Length > 0 &&
            this.GetComponent<TextMesh>() != null)
        {
            this.GetComponent<TextMesh>().text = strResult;
        }
	}
}
