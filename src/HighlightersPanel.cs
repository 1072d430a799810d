/*
 * Moves this object under the parent of GameControlUI's object, puts it on that object's layer,
 * and centres it between the tagged viewport corner objects. It disables itself when the winbox
 * camera space is None, and leaves its position unchanged, only logging an error, when either
 * corner tag finds nothing.
 */
using UnityEngine;

public class HighlightersPanel : MonoBehaviour
{
    private GameObject[] topLeft;
    private GameObject[] bottomRight;
    private void Start()
    {
        if (SymbolPositionManager.Instance.GetWinboxCameraSpace() == CameraSpace.None)
        {
            enabled = false;
            return;
        }
        topLeft = GameObject.FindGameObjectsWithTag("ViewportTopLeft");
        bottomRight = GameObject.FindGameObjectsWithTag("ViewportBottomRight");
        if (topLeft.Length == 0)
        {
            Debug.LogError("Couldn't find ViewportTopLeft");
        }
        else
        {
            if (bottomRight.Length == 0)
            {
                Debug.LogError("Couldn't find ViewportBottomRight");
            }
            else
            {
                // Duplicates are only logged; the first object returned for each tag is still
                // used.
                if (topLeft.Length > 1)
                {
                    Debug.LogError("Found multiple ViewportTopLeft");
                }
                if (bottomRight.Length > 1)
                {
                    Debug.LogError("Found multiple ViewportBottomRight");
                }
                ReparentAfterTime();
            }
        }
    }

    private void ReparentAfterTime()
    {
        transform.parent = GameControlUI.Instance.transform.parent;
        NGUITools.SetLayer(gameObject, GameControlUI.Instance.gameObject.layer);
        // Half the corner difference plus bottomRight is their average, e.g. x of 4 and 0 gives 2.
        Vector3 midpoint = ((topLeft[0].transform.position - bottomRight[0].transform.position) * 0.5f + bottomRight[0].transform.position);
        // Depth is fixed at 1.4, whatever the corners' z.
        transform.position = new Vector3(midpoint.x, midpoint.y, 1.4f);
    }
}
