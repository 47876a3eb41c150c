using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lives on an unlinked cog and handles its first touch with the active cog, then removes itself so
/// it links only once.
/// </summary>
public class ConnectPreviousPiece : MonoBehaviour {
    public Material ClearedGear; //assigned from inspector
    public Material ActiveGear; //assigned from inspector

    /// <summary>
    /// Static, so it is shared by every instance and outlives a level reload.
    /// </summary>
    public static List<GameObject> ConnectedPath = new List<GameObject>();

    void OnCollisionEnter(Collision _col)
    {
        if (GameManager.GameOver)
        {
            return;
        }

        // A link counts only when the touching "Decision" child belongs to another cog whose
        // material name contains "Active".
        bool bIsInDecisionState = _col.gameObject.tag == "Decision" && _col.gameObject.transform.parent != this.transform &&
                                  _col.gameObject.transform.parent.renderer.material.name.IndexOf("Active") > -1;
        if (bIsInDecisionState)
        {
            //log Decision
            DecisionManager.GetDecision(_col.collider.GetComponent<TextMesh>().text);

            //Auto Adjust Speed
            // *-* [09-08-2014] - Gets the cog types of the connecting pieces for GameManager to process and decide if the player was dumb.
            if (gameObject.transform.GetComponent<MovePiece>() != null &&
                _col.gameObject.transform.parent.GetComponent<MovePiece>() != null)
            {
                // The log must record the pair before Transfer changes the spin, so GameManager
                // sees the types as they were when they met.
                MovePiece cmpPrev = _col.gameObject.transform.parent.GetComponent<MovePiece>();
                MovePiece cmpCurr = gameObject.transform.GetComponent<MovePiece>();
                // *-* [09-08-2014] - Log cog surface types before adjusting spins to make sure the cogs taking in the info aren't blinded.
                GameManager.Log(cmpPrev.eCogType, cmpCurr.eCogType);
                // *-* [11-08-2014] UPDATE - Turns out you need to have GameManager be updated first, else it doesn't have all the preceding info yet ಠ_ಠ
                cmpCurr.Transfer(cmpPrev);
            }

            // *-* [09-08-2014] - Change needs to be made after everything, otherwise you fumble yourself.
            GameObject goPrev = _col.gameObject.transform.parent.gameObject;
            // Materials swap last because the "Active" name check above and in MovePiece relies on
            // the old materials until this point.
            GameObject goCurr = gameObject;
            goPrev.renderer.material = ClearedGear;
            goCurr.renderer.material = ActiveGear;

            // Removing this component stops the cog from linking again once it has become active.
            Destroy(gameObject.GetComponent<ConnectPreviousPiece>());
        }
    }
}
