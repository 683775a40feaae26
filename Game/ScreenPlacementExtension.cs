using UnityEngine;

/// <summary>
/// Screen placement extension.
/// </summary>
public static class ScreenPlacementExtension
{
  #region GameObject_extension_methods
  /// <summary>
  /// Screen placement for a game object. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  public static void ScreenPlacement(this GameObject target, ScreenPosition position)
  {
    // Camera.main is null when no enabled camera is tagged MainCamera, and the placement then
    // throws. With a zero offset the pivot lands exactly on the named corner, edge or centre.
    target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
  }
  /// <summary>
  /// Screen placement for a game object. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='renderingCamera'>
  /// Rendering camera.
  /// </param>
  public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
  {
    target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
  }
  /// <summary>
  /// Screen placement for a game object. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='pixelsFromEdge'>
  /// Pixels from edge.
  /// </param>
  public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
  {
    // pixelsFromEdge is in screen pixels. Which way each sign moves the object depends on the
    // position; see DoScreenPlacement.
    target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
  }
  /// <summary>
  /// Screen placement for a game object. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='pixelsFromEdge'>
  /// Pixels from edge.
  /// </param>
  /// <param name='renderingCamera'>
  /// Rendering camera.
  /// </param>
  public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
  {
    target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
  }
  #endregion
  #region Transform_extension_methods
  /// <summary>
  /// Screen placement for a transform. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  public static void ScreenPlacement(this Transform target, ScreenPosition position)
  {
    // On a Transform, target.transform is the same Transform. Every overload ends in
    // DoScreenPlacement.
    target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
  }
  /// <summary>
  /// Screen placement for a transform. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='renderingCamera'>
  /// Rendering camera.
  /// </param>
  public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
  {
    target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
  }
  /// <summary>
  /// Screen placement for a transform. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='pixelsFromEdge'>
  /// Pixels from edge.
  /// </param>
  public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
  {
    target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
  }
  /// <summary>
  /// Screen placement for a transform. This is an extension method.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='pixelsFromEdge'>
  /// Pixels from edge.
  /// </param>
  /// <param name='renderingCamera'>
  /// Rendering camera.
  /// </param>
  public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
  {
    target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
  }
  #endregion
  #region Private_methods
  /// <summary>
  /// Does the screen placement.
  /// </summary>
  /// <param name='target'>
  /// Target.
  /// </param>
  /// <param name='position'>
  /// Position.
  /// </param>
  /// <param name='pixelsFromEdge'>
  /// Pixels from edge.
  /// </param>
  /// <param name='renderingCamera'>
  /// Rendering camera.
  /// </param>
  static void DoScreenPlacement(this Transform target, ScreenPosition position,
                                Vector2 pixelsFromEdge, Camera renderingCamera)
  {   
    // This stays zero for any position the switch does not list, so the target then moves to the
    // world origin.
    Vector3 placementPosition = Vector3.zero;
    // ScreenToWorldPoint reads z as a distance in front of the camera. Taking the world Z
    // difference keeps the target at its current depth only while the camera looks straight along
    // +Z.
    float distanceFromCameraToLocalZPlane = -renderingCamera.transform.position.z + target.position.z;
    switch (position)
    {
      case ScreenPosition.UpperLeft:
        // Screen space starts at the bottom-left, so the upper row measures y down from
        // Screen.height.
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.UpperMiddle:
        // Screen.width/2 is integer division, so a 1081 px wide screen gives 540. In the middle
        // column a positive x offset moves right of centre, not inward.
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.UpperRight:
        // The right column subtracts x, so the offset moves left from the right edge. On a 1080 px
        // screen an offset of 40 gives x = 1040.
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.Left:
        // In the middle row the y offset is subtracted, so a positive value moves below centre.
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.Middle:
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.Right:
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.LowerLeft:
        // The lower row uses the offset as it is, measured up from the bottom edge.
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.LowerMiddle:
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
      case ScreenPosition.LowerRight:
        placementPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, distanceFromCameraToLocalZPlane));
        break;
    }
    // Only the position is set. Rotation and scale are left as they were.
    target.transform.position = placementPosition;
  }
  #endregion
}
