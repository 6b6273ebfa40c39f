using UnityEngine;

public class Resolution : MonoBehaviour
{
    public Canvas All, Optional;
    private float resNative, resNormal, ScaleF;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Compares screen pixel count to 1920 by 1080; its square root is the linear scale, 0.667 for 1280 by 720.
        resNative = Display.main.systemWidth * Display.main.systemHeight;
        resNormal = 1920 * 1080;
        ScaleF = Mathf.Sqrt(resNative / resNormal);
        // Only shrinks; larger screens keep the last factor set.
        if(ScaleF < 1.01f)
        {
            All.scaleFactor = ScaleF;
            Optional.scaleFactor = ScaleF;
        }
    }
}
