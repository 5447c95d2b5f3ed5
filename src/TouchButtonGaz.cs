using UnityEngine;
[System.Serializable]
public class TouchButtonGaz : MonoBehaviour
{
    public TouchButtonGaz()
    {
    }

    /// <summary>
    /// Sets throttle to 1 while pressed and 0 on release. The brake button writes the same static, so
    /// the last input to change wins.
    /// </summary>
    public void OnMouseDown()
    {
        GUI.color = Color.green;
        MycarControl.throttle = 1;
    }

    public void OnMouseUp()
    {
        GUI.color = Color.gray;
        MycarControl.throttle = 0;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            MycarControl.throttle = 1;
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            MycarControl.throttle = 0;
        }
        
        
        // A touch changes state only at its Began or Ended phase over this texture, so a touch
        // lifted elsewhere leaves throttle at 1.
        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {

                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        GUI.color = Color.green;
                        MycarControl.throttle = 1;
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        GUI.color = Color.gray;
                        MycarControl.throttle = 0;
                    }

                }
            }
        }


    }


}
