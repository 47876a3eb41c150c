using UnityEngine;

/// <summary>
/// Builds the story as one quoted, space-separated string and wraps it into lines for display.
/// </summary>
public class DecisionManager : MonoBehaviour {
    public DecisionManager() { }
    /***********************************************************************************/
    /* Headers */
    //Member Variable(s)
    static private string strDescData = string.Empty;

    //MonoBehaviours
    void Awake()
    {
        strDescData = string.Empty;
    }

    void Start()
    {
        strDescData = string.Empty;
    }

    static public void Reset()
    {
        strDescData = string.Empty;
    }

    //Actions
    static public void GetDecision(string _strDesc)
    {
        // -*- ASCII characters very limited for GUIText.
        // -*- Description length maybe limited.
        if (strDescData.Length >= 1000 )
        {
            return;
        }

        // Appending stops once the text reaches 1000 characters; the check runs before the append,
        // so one description may go past the limit.
        // Removes the enclosing quotes from the last call before appending, so only one pair wraps
        // the whole text.
        strDescData = strDescData.Replace("\"", string.Empty);
        strDescData = strDescData + " " + _strDesc;
        strDescData = "\"" + strDescData + "\"";
        
    }

    static public string Show()
    {
        string strResult = string.Empty;
        // Greedy word wrap at about 100 characters. For example, if the word that crosses 100 is
        // "cog", the line before it ends and "cog " starts the next line.
        string[] strPieces = strDescData.Split(' ');

        string result = string.Empty;
        for (int i = 0; i < strPieces.Length; ++i)
        {
            result += strPieces[i] + " ";
            if (result.Length - result.LastIndexOf('\n') - 1 >= 100)
            {
                result = strResult.TrimEnd() + System.Environment.NewLine + strPieces[i] + " ";
            }

            strResult = result;
        }

        return strResult;
    }
}
