/*
 * Steers left by setting the shared static MycarControl.Steer to -2 on mouse press, left-arrow
 * press or a touch beginning over this GUI texture, and to 0 on the matching release.
 * TouchButtonRight writes the same static, so releasing either button zeroes steering while the
 * other is still held.
 */
using UnityEngine;
[System.Serializable]
public class TouchButtonLeft : MonoBehaviour
{
    public TouchButtonLeft()
    {
    }

    public void OnMouseDown()
    {
        GUI.color = Color.green;
        MycarControl.Steer = -2;
    }

    public void OnMouseUp()
    {
        GUI.color = Color.gray;
        MycarControl.Steer = 0;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            MycarControl.Steer = -2;
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            MycarControl.Steer = 0;
        }



        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {

                // A touch that ends off this texture never resets Steer, so it stays at -2 until
                // another release.
                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        GUI.color = Color.green;
                        MycarControl.Steer = -2;
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        GUI.color = Color.gray;
                        MycarControl.Steer = 0;
                    }

                }
            }
        }


    }


}
