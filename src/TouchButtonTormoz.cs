using UnityEngine;
[System.Serializable]
public class TouchButtonTormoz : MonoBehaviour
{
    public TouchButtonTormoz()
    {
    }

    /// <summary>
    /// throttle -1 brakes. The accelerate button shares this static, so releasing either one sets it
    /// to 0 while the other is held.
    /// </summary>
    public void OnMouseDown()
    {
        GUI.color = Color.green;
        MycarControl.throttle = -1;
    }

    public void OnMouseUp()
    {
        GUI.color = Color.gray;
        MycarControl.throttle = 0;
    }

    public void Update()
    {// Update is called once per frame
        
        
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            MycarControl.throttle = -1;
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            MycarControl.throttle = 0;
        }
        
        
        // A touch changes state only at its Began or Ended phase over this texture, so a touch
        // lifted elsewhere leaves braking on.
        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {

                if (guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        GUI.color = Color.green;
                        MycarControl.throttle = -1;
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
