/*
 * Each frame, and also in the editor, places this object as the mirror image of objectBeforeMirror
 * across mirrorPlane, then aims it at the point where the original's forward ray meets the plane.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Mirror : MonoBehaviour
{

    public GameObject objectBeforeMirror;
    public GameObject mirrorPlane;

    void Update()
    {
        if (null != mirrorPlane && null != objectBeforeMirror)
        {
            transform.position = objectBeforeMirror.transform.position;
            transform.rotation = objectBeforeMirror.transform.rotation;
            Vector3 reflectedPos = mirrorPlane.transform.InverseTransformPoint(objectBeforeMirror.transform.position);

            // Negating the plane-local y reflects the point across the plane's local XZ surface,
            // so a point at local (2, 3, 1) becomes (2, -3, 1).
            reflectedPos.y = -reflectedPos.y;
            transform.position = mirrorPlane.transform.TransformPoint(reflectedPos);

            Vector3 mirrorNormal = mirrorPlane.transform.localRotation * new Vector3(0, 1, 0);
            var mirrorPlaneInWorldSpace = new Plane(mirrorNormal, mirrorPlane.transform.position);

            float distanceFromCamToMirror;

            Ray lookingDirection = new Ray(objectBeforeMirror.transform.position, objectBeforeMirror.transform.forward);

            mirrorPlaneInWorldSpace.Raycast(lookingDirection, out distanceFromCamToMirror);

            Vector3 intersectionPoint = lookingDirection.GetPoint(distanceFromCamToMirror);

            transform.LookAt(intersectionPoint);
        }
    }

}
