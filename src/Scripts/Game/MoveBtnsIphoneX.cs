/*
 * Shifts the object once at start by an offsetVale entry, along up or right as vertical selects,
 * when isIphoneXType reports true; the break means at most one offset is applied.
 */
using UnityEngine;

public class MoveBtnsIphoneX : MonoBehaviour
{
    public float[] offsetVale;

    Vector2[] FixedScreenSizes = {new Vector2(1125,2436)} ;

    public bool vertical = true;
    
    // Start is called before the first frame update
    void Start()
    {

        for (int itt = 0; itt < FixedScreenSizes.Length ; itt++)
        {
            if (isIphoneXType() && itt < offsetVale.Length)
            {
                transform.localPosition += (vertical ? Vector3.up : Vector3.right) * offsetVale[itt];
                break;
            }
        }
        

        
    }

    bool isIphoneXType()
    {
        return false;
    }
}
