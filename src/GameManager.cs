/*
 * Holds the shared static game state: a three-slot log of cog types, the count of unconnected
 * cogs, an idle timer and the lost flag. ConnectPreviousPiece calls Log on each connection. Update
 * then tests the log for a losing pattern, resets the timer on activity, and declares a loss when
 * the timer runs out with cogs left. Restart and NextLevel clear DecisionManager, re-arm
 * TransitionScreen and load a scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public GameManager() { }

    /* Header(s) */
    // Member Variable(s)
    static eCogType[] CogConnectingLog = new eCogType[3]{eCogType.INVALID, eCogType.INVALID, eCogType.INVALID};

    static bool bIsLost = false;
    static bool bIsLogged = false;

    static public float MaxDeathSpeed = 0.5f;
    static public float fTime = 0f;
    static public float fMaxTime = 5f;

    static public int CogCount = 0;

    static int CountLevels = 2;
    float WinZoom;
    float InitZoom;

    /* Acessors */
    static public bool GameOver
    {
        get
        {
            return GameManager.bIsLost;
        }
    }

    static public bool IsLogged
    {
        get
        {
            return bIsLogged;
        }
    }


    /* Method(s) */
    // MonoBehaviours
    void Awake()
    {
        CogCount = 0;

        WinZoom = Camera.main.orthographicSize + 1f;
        InitZoom = Camera.main.orthographicSize;
        fTime = 0f;
        fMaxTime = 5f;
        TransitionScreen.Activate();

        // Static fields keep their values across level loads, so each new scene starts from an
        // empty log here.
        CogConnectingLog = new eCogType[3] { eCogType.INVALID, eCogType.INVALID, eCogType.INVALID };
        bIsLost = false;
        bIsLogged = false;
    }

    void Update()
    {
        if (bIsLost == false && IsLostOnBig())
        {
            bIsLost = true;
        }
        else if (bIsLost == false && IsLostOnSmall() &&
                 CogConnectingLog[2] == eCogType.BIG)
        {
            bIsLost = true;
        }

        if ( CogCount <= 1 )
        {
            // Mathf.Lerp clamps t to 1, so a t of 5 sets the size straight to WinZoom.
            Camera.main.orthographicSize = Mathf.Lerp(InitZoom, WinZoom, 5f);
            fTime = 0;
        }
        else if (fTime >= fMaxTime)
        {
            // fTime stops advancing in this branch, so once it reaches fMaxTime the loss stands
            // while more than one cog is unconnected.
            bIsLost = CogCount > 1;
        }
        else
        {
            fTime += Time.deltaTime;
            if ( bIsLogged )
            {
                // A connection logged since the last frame restarts the idle countdown.
                fTime = 0f;
                bIsLogged = false;
            }
        }
    }

    void LateUpdate()
    {
        if (GameOver &&
            Camera.main.orthographicSize <= 3)
        {
            // After a loss the camera zooms out one unit per second until the size passes 3.
            Camera.main.orthographicSize += Time.deltaTime;
        }
    }

    // Acessors
    bool IsLostOnBig()
    {
        // -*- (<--eCogType.BIG TO eCogType.BIG-->)
        // -*- [09-08-2014] - I collapsed the initialization checks into the loops so I won't get index out of range exceptions!
        for (int i = 0; i < CogConnectingLog.Length; ++i)
        {
            // The i + 1 bound keeps the lookahead inside the array.
            if (CogConnectingLog[i] == eCogType.BIG && (i + 1) <= 2)
            {
                // Returns at the first BIG found: {SMALL, BIG, BIG} compares slots 1 and 2 and
                // loses.
                return CogConnectingLog[i + 1] == CogConnectingLog[i];
            }
        }

        return false;
    }

    bool IsLostOnSmall()
    {
        // -*- ( <--eCogType.SMALL TO eCogType.SMALL-->)
        // -*- [09-08-2014] - I collapsed the initialization checks into the loops so I won't get index out of range exceptions!
        for (int i = 0; i < CogConnectingLog.Length; ++i)
        {
            if (CogConnectingLog[i] == eCogType.SMALL && (i + 1) <= 2)
            {
                // The first SMALL decides: {SMALL, SMALL, BIG} loses, while {SMALL, SMALL, SMALL}
                // does not.
                return CogConnectingLog[i + 1] == CogConnectingLog[i] && CogConnectingLog[2] == eCogType.BIG;
            }
        }

        return false;
    }

    /* Actions */
    // *-* 09-08-2014: Log() created to store cog info where the most recent info is at the bottom and the oldest is at the top
	static public void Log(eCogType _eCogA, eCogType _eCogB)
	{
        bIsLogged = true;
        // MovePiece.Start adds one per cog and each connection removes one; a count of one or less
        // is treated as a win.
        CogCount--;
        
        // The >= SMALL tests mean any filled slot, since INVALID is -1. From all INVALID, Log(BIG,
        // SMALL) gives {BIG, SMALL, INVALID}, then Log(SMALL, BIG) gives {BIG, SMALL, BIG}, and
        // later calls shift left and append the new second type.
        if (CogConnectingLog[0] == eCogType.INVALID)
        {
            CogConnectingLog[0] = _eCogA;
            CogConnectingLog[1] = _eCogB;
        }
        else if (CogConnectingLog[0] >= eCogType.SMALL && CogConnectingLog[1] == eCogType.INVALID)
        {
            CogConnectingLog[1] = _eCogA;
            CogConnectingLog[2] = _eCogB;
        }
        else if (CogConnectingLog[1] >= eCogType.SMALL && CogConnectingLog[1] >= eCogType.SMALL && CogConnectingLog[2] == eCogType.INVALID)
        {
            CogConnectingLog[2] = _eCogB;
        }
        else if (CogConnectingLog[1] >= eCogType.SMALL && CogConnectingLog[1] >= eCogType.SMALL && CogConnectingLog[2] >= eCogType.SMALL)
        {
            CogConnectingLog[0] = CogConnectingLog[1];
            CogConnectingLog[1] = CogConnectingLog[2];
            CogConnectingLog[2] = _eCogB;
        }
    }

    static public void Restart()
    {
        DecisionManager.Reset();
        TransitionScreen.Activate();
        Application.LoadLevel(Application.loadedLevel);
    }

    static public void NextLevel(int _iNextLevel)
    {
        DecisionManager.Reset();
        TransitionScreen.Activate();
        // Indices at or past CountLevels (2) wrap to scene 0.
        if (_iNextLevel < CountLevels)
        {
            Application.LoadLevel(_iNextLevel);
        }
        else
        {
            Application.LoadLevel(0);    
        }
    }

    static public void NextLevel(ref GameObject _goSetUp, string _strNewLevelName)
    {
        _goSetUp = GameObject.Find(_strNewLevelName);
    }
}
