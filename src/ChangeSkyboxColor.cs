/*
 * NextColor picks the next entry of colors every 30 seconds, and Update blends the skybox's
 * _Color2 toward that target each frame.
 */
using UnityEngine;

public class ChangeSkyboxColor : MonoBehaviour {

    public Material skyboxMat;
    public Color[] colors;   
    Color currentColor;

    int i =-1;

    void Start ()
    {
        skyboxMat.SetColor("_Color2", colors[0]);
        InvokeRepeating("NextColor", 0.0f, 30.0f);
        i = 0;
    }

    void Update () {
        skyboxMat.SetColor("_Color2", Color.Lerp(skyboxMat.GetColor("_Color2"), currentColor, Time.time * 0.0001f));
    }

    public void NextColor ()
    {
        // After the last color, i wraps around, so three colors give 0, 1, 2, 0.
        if (i == colors.Length - 1)
        {
            i = -1;
        }
        i++;          
        currentColor = colors[i];
    }
   
}
