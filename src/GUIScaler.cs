using UnityEngine;

/// <summary>
/// Scales layout made at 854×480 to the screen size, once, in Start.
/// </summary>
public class GUIScaler : MonoBehaviour
{
    float x;
    float y;
    float width;
    float height;
    Vector3 textPosition;
    float fontSize;

    // If checked, script will only scale the fontsize. Will not move the text.
    public bool dontScalePosition = false;

    void Start()
    {
        // A GUITexture has its pixel inset scaled on each axis.
        if (gameObject.GetComponent<GUITexture>() != null)
        {
            x = gameObject.GetComponent<GUITexture>().pixelInset.x;
            y = gameObject.GetComponent<GUITexture>().pixelInset.y;
            width = gameObject.GetComponent<GUITexture>().pixelInset.width;
            height = gameObject.GetComponent<GUITexture>().pixelInset.height;


            // For example, on a 1708×960 screen an inset of 100×50 becomes 200×100.
            gameObject.GetComponent<GUITexture>().pixelInset = new Rect(ScalerX(x), ScalerY(y), ScalerX(width), ScalerY(height));
        }


        if (gameObject.GetComponent<GUIText>() != null)
        {
            textPosition = gameObject.GetComponent<GUIText>().transform.position;
            fontSize = gameObject.GetComponent<GUIText>().fontSize;

            // GUIText positions are in viewport units, which already follow the screen, so the
            // text stays where it is and only its size scales.
            if (!dontScalePosition)
            {
                // The font size always follows the width ratio and is truncated to an int.
                gameObject.GetComponent<GUIText>().fontSize = (int)ScalerX(fontSize);
            }
            else if (dontScalePosition)
                gameObject.GetComponent<GUIText>().fontSize = (int)ScalerX(fontSize);
        }
    }
    float ScalerX(float number)
    {
        //number 854 is our width, change it to what ever the size of your design is.
        return number * Screen.width / 854f;
    }

    float ScalerY(float number)
    {
        //number 480 height, change it to what ever the size of your design is.
        return number * Screen.height / 480f;
    }
}
