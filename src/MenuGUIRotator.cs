using UnityEngine;

/// <summary>
/// Rotates the target continuously around its Z axis.
/// </summary>

public class MenuGUIRotator: MonoBehaviour
{
    public Transform Target;
    public float RotationFactor = 5f;

    void LateUpdate()
    {
        // Turns at RotationFactor × 25 degrees per second: the default 5 gives 125°/s.
        if( Target != null )
            Target.Rotate( 0f, 0f, RotationFactor * Time.deltaTime * 25 );
    }
}
