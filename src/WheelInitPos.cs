//UTF-8
//WheelInitPos.cs

using UnityEngine;


/// <summary>
/// Wheel init position.
/// </summary>
public class WheelInitPos : MonoBehaviour
{
    //MAIN METHODS AND CLASSES


    #region METODE
    #region START=ON
    //#################################################################
    //	VARIABLE DECLARATIONS:  ModeleVariabileThePlace                               
    //#################################################################
    private Vector3 initPos;

	void Start ()
    {
            this.initPos = this.transform.position;
	}

    public void resetMe(){
        this.transform.position = this.initPos;
    }

    #endregion

    #region UPDATE=ON
    void Update ()
    {
        
    }
    #endregion
    #endregion
}
