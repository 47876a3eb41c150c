using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one level: builds what the scene would hold from the cogs
/// ("TYPE:choice|choice…", the first being the starting cog), turns each command into the engine's
/// events and frames, and tells what the screen would show.
/// </summary>
public class Level
{
    static private float FrameTime = 0.02f;

    private string[] strCogs;
    private List<GameObject> lstObjects = new List<GameObject>();
    private StringBuilder strNotes = new StringBuilder();

    public bool bQuit = false;

    public Level(string[] _strCogs)
    {
        strCogs = _strCogs;
        Application.quitting += () => bQuit = true;
        Application.LoadLevel(0);
        Build();
    }

    /// <summary>
    /// Runs one command: "wait S", "drag N X Y", "click N" or "touch N M C".
    /// </summary>
    public string Run(string _strCommand)
    {
        string[] strWords = _strCommand.Split(' ');
        strNotes.Clear();
        switch (strWords[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Number(strWords[1]) / FrameTime); i > 0 && bQuit == false; --i)
                {
                    Frame();
                }
                break;
            case "drag":
            case "click":
                GameObject goCog = Cog(strWords[1]);
                Vector3 vecCog = Camera.main.WorldToViewportPoint(goCog.transform.position);
                Input.mousePosition = new Vector3(vecCog.x * Screen.width, vecCog.y * Screen.height, 0f);
                Input.iButtonDown = 0;
                Mouse(goCog, "OnMouseDown");
                if (strWords[0] == "drag")
                {
                    Input.mousePosition = new Vector3(Number(strWords[2]), Number(strWords[3]), 0f);
                    Mouse(goCog, "OnMouseDrag");
                }
                Mouse(goCog, "OnMouseUp");
                break;
            case "touch":
                GameObject goChoice = GameObject.Find("Cog " + strWords[2] + " choice " + strWords[3]);
                Cog(strWords[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = goChoice, collider = goChoice.GetComponent<Collider>() });
                break;
            default:
                strNotes.AppendLine("unknown command: " + _strCommand);
                break;
        }

        return strNotes + (bQuit ? "Application.Quit called: the game ends" : Show());
    }

    public string Show()
    {
        StringBuilder strScreen = new StringBuilder();
        string strState = GameManager.GameOver ? "lost" : GameManager.CogCount <= 1 ? "won" : "playing";
        strScreen.AppendLine(Text("level {0}, cogs left {1}, {2}, link timer {3:0.00} s, fade alpha {4:0.00}",
                                  Application.loadedLevel, GameManager.CogCount, strState, GameManager.fTime,
                                  GameObject.Find("Fade").renderer.material.color.a));
        strScreen.AppendLine(Text("camera at {0}, size {1:0.00}", Text(Camera.main.transform.position), Camera.main.orthographicSize));
        for (int i = 0; i < strCogs.Length; ++i)
        {
            GameObject goCog = Cog(i.ToString());
            strScreen.AppendLine(Text("cog {0}: {1}, spin {2:0.00}, at {3}", i, goCog.renderer.material.name,
                                      goCog.GetComponent<MovePiece>().fSpeed, Text(goCog.transform.position)));
        }

        return strScreen + "story:" + Environment.NewLine + GameObject.Find("Story").GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// The scene: a camera, the managers, the story, the fade and the cogs under their centre,
    /// then Awake and Start to every object.
    /// </summary>
    private void Build()
    {
        lstObjects.Clear();
        GameObject goCamera = Add("Main Camera", null);
        goCamera.tag = "MainCamera";
        goCamera.transform.position = new Vector3(0f, 1f, 0f);
        goCamera.AddComponent<Camera>().orthographicSize = 2f;
        GameObject goManager = Add("GameManager", null);
        goManager.AddComponent<GameManager>();
        goManager.AddComponent<DecisionManager>();
        GameObject goStory = Add("Story", null);
        goStory.AddComponent<TextMesh>();
        goStory.AddComponent<CompileResults>();
        GameObject goFade = Add("Fade", null);
        goFade.AddComponent<Renderer>().material = new Material { name = "Fade", color = new Color(0f, 0f, 0f, 1f) };
        goFade.AddComponent<TransitionScreen>();
        GameObject goCentre = Add("FormationCentre", null);
        goCentre.AddComponent<FormationCentre>();

        // Blank placeholders for the materials the inspector would assign.
        Material matCleared = new Material { name = "ClearedGear" };
        Material matActive = new Material { name = "ActiveGear" };
        for (int i = 0; i < strCogs.Length; ++i)
        {
            string[] strParts = strCogs[i].Split(new char[] { ':' }, 2);
            GameObject goCog = Add("Cog " + i, goCentre);
            goCog.transform.position = new Vector3(i, 0f, 0f);
            goCog.AddComponent<Renderer>().material = i == 0 ? matActive : new Material { name = "Gear" };
            goCog.AddComponent<Rigidbody>();
            goCog.AddComponent<Collider>();
            MovePiece cmpPiece = i == 0 ? goCog.AddComponent<MoveActivePiece>() : goCog.AddComponent<MovePiece>();
            cmpPiece.eCogType = (eCogType)Enum.Parse(typeof(eCogType), strParts[0]);
            if (i > 0)
            {
                ConnectPreviousPiece cmpConnect = goCog.AddComponent<ConnectPreviousPiece>();
                cmpConnect.ClearedGear = matCleared;
                cmpConnect.ActiveGear = matActive;
            }

            string[] strChoices = strParts[1].Split('|');
            for (int c = 0; c < strChoices.Length; ++c)
            {
                GameObject goChoice = Add("Cog " + i + " choice " + c, goCog);
                goChoice.tag = "Decision";
                goChoice.AddComponent<Renderer>();
                goChoice.AddComponent<Collider>();
                goChoice.AddComponent<TextMesh>().text = strChoices[c];
            }
        }

        Send("Awake");
        Send("Start");
    }

    private GameObject Add(string _strName, GameObject _goParent)
    {
        GameObject goNew = new GameObject(_strName);
        if (_goParent != null)
        {
            goNew.transform.parent = _goParent.transform;
        }

        lstObjects.Add(goNew);
        return goNew;
    }

    private void Send(string _strMessage)
    {
        foreach (GameObject go in lstObjects)
        {
            go.SendMessage(_strMessage);
        }
    }

    /// <summary>
    /// One frame of FrameTime; a scene that Application.LoadLevel emptied is built again first.
    /// </summary>
    private void Frame()
    {
        if (GameObject.Find("GameManager") == null)
        {
            Build();
            strNotes.AppendLine("Application.LoadLevel emptied the scene: level " + Application.loadedLevel + " built again");
        }

        Time.deltaTime = FrameTime;
        Send("FixedUpdate");
        Send("Update");
        Send("LateUpdate");
        Input.iButtonDown = -1;
    }

    private void Mouse(GameObject _goCog, string _strEvent)
    {
        if (bQuit == false)
        {
            _goCog.SendMessage(_strEvent);
            Frame();
        }
    }

    private GameObject Cog(string _strIndex)
    {
        return GameObject.Find("Cog " + _strIndex);
    }

    static private float Number(string _strNumber)
    {
        return float.Parse(_strNumber, CultureInfo.InvariantCulture);
    }

    static private string Text(string _strFormat, params object[] _args)
    {
        return string.Format(CultureInfo.InvariantCulture, _strFormat, _args);
    }

    static private string Text(Vector3 _vec)
    {
        return Text("({0:0.00}, {1:0.00}, {2:0.00})", _vec.x, _vec.y, _vec.z);
    }
}
