/*
 * Each LateUpdate, places the camera distance behind and height above the target along the
 * target's own axes. It then aims the camera at the target, uses the target's up as the camera's
 * up, and applies the modifyAngle Euler offset.
 */
using UnityEngine;

public class TrackBuildRCamera : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float distance = 4.5f;
    [SerializeField]
    private float height = 2.0f;
    [SerializeField]
    private Vector3 modifyAngle = Vector3.zero;
    #endregion
    #region Methods
    private void LateUpdate()
    {
        if (target != null)
        {
            Vector3 newPosition = target.position - target.forward * distance + target.up * height;
			Vector3 direction = target.position - newPosition;

            Quaternion rotation = Quaternion.LookRotation(direction, target.up);
			Quaternion adjust = Quaternion.Euler(modifyAngle);

            transform.position = newPosition;
            // The adjustment is multiplied on the right, so it rotates in the camera's local frame
            // after the look-at.
            transform.rotation = rotation * adjust;
        }
    }
    #endregion
}
