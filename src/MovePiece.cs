/*
 * Drives a cog: it spins the cog, shows its child gears, lets the player drag it and reacts to a
 * win or loss. State is read from the material name, where "Active" marks the current cog and
 * "Clear" marks one already connected, as set by ConnectPreviousPiece. Start registers the cog in
 * GameManager.CogCount and gives the active cog speed 15 and the others 0; Transfer later gives a
 * connected cog its neighbour's speed reversed. Spin slows as GameManager's idle timer runs. Once
 * a win or loss holds, Stall blocks clicks for MaxTimer seconds before OnMouseUp moves on or
 * restarts.
 */
using UnityEngine;

public class MovePiece : MonoBehaviour {
    /***********************************************************************/
    /* Header(s) */
    // Member Variable(s)
    protected static int MaxID = 1;
    static public int CurrentID = 0;
    public int ActiveID = 0;

    public eCogType eCogType;

    public float fSpeed = 0;
    public float fMaxSpeed = 0;

    protected Vector3 CurrPosition;
    protected Vector3 NextCameraPosition;

    protected float Timer = 0f;
    protected Vector3 offset = Vector3.zero;
    protected float MaxTimer = 2f;

    // Acessors
    public float Speed
    {
        get { return fSpeed; }
    }

    /***********************************************************************/
    /* Functions */

    // MonoBehaviours
    protected void Start()
    {
        GameManager.CogCount++;

        if (renderer.material.name.IndexOf("Active") > -1)
        {
            ActiveID = 0;
        }
        else
        {
            // The post-increment gives the first non-active cog ID 1 and leaves MaxID at 2.
            ActiveID = MaxID++;
        }

        if (ActiveID > 0)
        {
            fSpeed = 0f;
        }
        else
        {
            fSpeed = 15f;
        }

        fMaxSpeed = fSpeed;

        foreach (Transform gear in gameObject.transform.GetComponentInChildren<Transform>())
        {
            gear.renderer.enabled = false;
        }

        NextCameraPosition = Vector3.zero;
    }

    protected void Update()
    {
        // Speed falls linearly with the idle timer: fSpeed 15 with fTime 2.5 of 5 gives 7.5
        // degrees per second, and 0 at the limit.
        fMaxSpeed = fSpeed - fSpeed * (GameManager.fTime / GameManager.fMaxTime);
        transform.Rotate(new Vector3(0f, fMaxSpeed * Time.deltaTime, 0));

        if (gameObject.transform.renderer.material.name.IndexOf("ActiveGear") > -1)
        {
            NextCameraPosition = new Vector3(transform.position.x, 1, transform.position.z);
            // ZoomOrthoCamera moves toward NextCameraPosition rather than its first argument; an
            // amount of 0 only clamps the size to 1–3.
            ZoomOrthoCamera(Camera.main.ScreenToWorldPoint(NextCameraPosition), 0);
        }

        if (GameManager.CogCount <= 1)
        {
            // When one cog is left, the camera pans to the formation centre instead.
            NextCameraPosition = FormationCentre.Centre;
            ZoomOrthoCamera(Camera.main.ScreenToWorldPoint(NextCameraPosition), 0);
        }

        if (GameManager.GameOver && renderer.material.name.IndexOf("Active") > -1)
        {
            gameObject.rigidbody.isKinematic = true;
        }
	}

    protected void FixedUpdate()
    {
        if (renderer.material.name.IndexOf("Active") > -1 &&
            GameManager.CogCount > 1)
        {
            CurrentID = gameObject.GetComponent<MovePiece>().ActiveID;
            foreach (Transform gear in gameObject.transform.GetComponentInChildren<Transform>())
            {
                gear.renderer.enabled = true;
            }
        }
        else if (renderer.material.name.IndexOf("Clear") > -1 ||
                 GameManager.CogCount <= 1)
        {
            foreach (Transform gear in gameObject.transform.GetComponentInChildren<Transform>())
            {
                gear.renderer.enabled = false;
            }
        }

        if (GameManager.GameOver && renderer.material.name.IndexOf("Active") == -1)
        {
            rigidbody.constraints = RigidbodyConstraints.None;
            // After a loss, non-active pieces lose their constraints and drift by a random
            // per-axis speed between 0.0001 and MaxDeathSpeed per second.
            rigidbody.MovePosition(rigidbody.position + new Vector3(UnityEngine.Random.Range(0.0001f, GameManager.MaxDeathSpeed),
                                                                    UnityEngine.Random.Range(0.0001f, GameManager.MaxDeathSpeed),
                                                                    UnityEngine.Random.Range(0.0001f, GameManager.MaxDeathSpeed)) * Time.deltaTime);
        }
    }

    protected void LateUpdate()
    {
        if (GameManager.CogCount <= 1 ||
            GameManager.GameOver)
        {
            // Timer counts time spent in the win or loss state, which Stall compares with
            // MaxTimer.
            Timer += Time.deltaTime;
        }
    }

    protected void ZoomOrthoCamera(Vector3 zoomTowards, float amount)
    {
        Vector3 vCameraPosition = Camera.main.transform.position;
        // With t = deltaTime, each frame closes that share of the gap, e.g. 2% at 0.02 s; the
        // height stays at 1.
        Camera.main.transform.position = new Vector3(Mathf.Lerp(vCameraPosition.x, NextCameraPosition.x, Time.deltaTime),
                                                     1,
                                                     Mathf.Lerp(vCameraPosition.z, NextCameraPosition.z, Time.deltaTime));
        Camera.main.orthographicSize -= amount;
        Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 1f, 3f);
    }

    protected void OnMouseDown()
    {
        if (Stall(GameManager.CogCount <= 1 ||
                  GameManager.GameOver))
        {
            return;
        }

        if (renderer.material.name.IndexOf("Clear") == -1 &&
            renderer.material.name.IndexOf("Active") == -1)
        {
            Vector3 vec3Mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            offset = vec3Mouse - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    protected void OnMouseDrag()
    {
        if (Stall(GameManager.CogCount <= 1 ||
                  GameManager.GameOver))
        {
            return;
        }

        // During a loss only the active piece can be dragged, and reaching a viewport corner quits
        // the application.
        if (GameManager.GameOver &&
            renderer.material.name.IndexOf("Active") > -1)
        {
            if (renderer.material.name.IndexOf("Active") > -1)
            {
                Vector3 targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
                transform.position = new Vector3(targetPosition.x, 0.0f, targetPosition.z);

                Vector3 viewportPoint = Camera.main.WorldToViewportPoint(transform.position);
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
        }
        else if (renderer.material.name.IndexOf("Clear") == -1 && 
                 renderer.material.name.IndexOf("Active") == -1)
        {
            Vector3 targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
            // Free pieces follow the cursor on the y = 0 plane, shifted by offset.
            transform.position = new Vector3(targetPosition.x, 0.0f, targetPosition.z);
        }
    }

   protected void OnMouseUp()
   {
       if (Stall(GameManager.CogCount <= 1 ||
                 GameManager.GameOver))
       {
           return;
       }

       if (GameManager.CogCount <= 1)
       {
           // On a win, the next scene index is loaded, which NextLevel wraps to 0.
           int iNextLevel = Application.loadedLevel + 1;
           GameManager.NextLevel(iNextLevel);
       }

       if (GameManager.GameOver && renderer.material.name.IndexOf("Active") > -1)
       {
           // On a loss, clicking the active piece reloads the scene.
           GameManager.Restart();
       }
   }

   protected bool Stall(bool _bForceStall)
   {
       // Outside a win or loss it never stalls; otherwise input is held until Timer reaches
       // MaxTimer, 2 s by default.
       if (_bForceStall == false)
       {
           return _bForceStall;
       }

       return Timer < MaxTimer;
   }

    // -*-ADJUSTMENTS--------------
    // *-* [09-08-2014]: Spins can adjust directions and speed relative to cog type and decisions
    // *-* [09-08-2014]: assigned to in ConnectPreviousPiece.cs
    public void Transfer(MovePiece _cmpNewSpeed)
    {
        // The negated speed makes meshed cogs turn opposite ways: a neighbour at 15 gives -15.
        fSpeed = -_cmpNewSpeed.Speed;
    }
}
