using UnityEngine;

public class CloudRotator : MonoBehaviour
{
    public Material skyboxMat;
    public float rotateSpeed = 5f;
    private float RotationAmount;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps to 0 once past 360 so the angle stays bounded; at speed 5 one turn takes 72
        // seconds.
        if(RotationAmount <= 360f)
        {
            RotationAmount += Time.deltaTime * rotateSpeed;
        }
        else
        {
            RotationAmount = 0;
        }
        skyboxMat.SetFloat("_Rotation", RotationAmount);
    }
}
