using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour {
	public Transform plane;	
	
	// Calculate the clip-space corner point opposite the clip plane
	// as seen from the camera. This perspective center point is then
	// used to determine the near clip plane scale.
	//
	// (dot(float4(sgn(clipPlane.xy), 1, 1), mul(projection^-1, clipPlane)))
	//  projection^-1 => projectionInv
	//  *             => multiply(Matrix4x4)
	//  mul           => multiply(Vector4)
	
public Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane) {
    // q is the clip-space corner opposite the plane, taken back into camera space.
    Vector4 q = projection.inverse * new Vector4(
        Mathf.Sign(clipPlane.x),
        Mathf.Sign(clipPlane.y),
        1.0f,
        1.0f
    );
    // Scales the plane so it becomes the near plane; Dot must be non-zero.
    Vector4 c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));
    // third row = clip plane - fourth row
    projection[2] = c.x - projection[3];
    projection[6] = c.y - projection[7];
    projection[10] = c.z - projection[11];
    projection[14] = c.w - projection[15];
    return projection;
}
	

/// <summary>
/// Runs before culling, so this frame both culls and renders with the oblique matrix.
/// </summary>
public void OnPreCull() {
    Matrix4x4 projection = camera.projectionMatrix;

    // Move clip plane to target position.
    Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
    // Converts the plane's world position into camera space.
    Vector3 pos = worldToCameraMatrix.MultiplyPoint (plane.position);
    // Normal vector (negated because we use unity planes).
    Vector3 normal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
    normal.Normalize ();
    Vector4 clipPlane = normal;
    // w = -dot(n, p), so points on the plane give zero.
    clipPlane.w = - (Vector3.Dot (normal, pos));
    camera.projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
    }
}
