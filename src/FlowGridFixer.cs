/*
 * Edit-mode component holding a GridRep reference; its Start is empty.
 */
using UnityEngine;
using SelbeRio.GameUtil;

[ExecuteInEditMode]
public class FlowGridFixer : MonoBehaviour
{
    public GridRep targetGrid;

    void Start()
    {
        
    }
}
