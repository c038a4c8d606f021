/*
 * Builds the camera transform from BaseCamera's state, applied in order: push back Offset units
 * along Z, pitch about X, yaw about Y, then move to Position. A nonzero Offset therefore orbits
 * the pivot, and zero turns in place. No orbit distance is passed, so the base default applies.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace BelneNo.Cameras;

public class FPSCamera : BaseCamera
{
    public FPSCamera(PerspectiveCamera camera, Model3DGroup rootModelGroup, Point3D? defaultPosition = null, System.Windows.Point? defaultRotation = null, double? defaultFOV = null) :
        base(camera, rootModelGroup, defaultPosition, defaultRotation, defaultFOV) { }

    protected override void ApplyRotation()
    {
        var group = new Transform3DGroup();
        group.Children.Add(new TranslateTransform3D(new Vector3D(0, 0, -this.Offset)));
        group.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1, 0, 0), this.Rotation.Y)));
        group.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), this.Rotation.X)));
        group.Children.Add(new TranslateTransform3D(new Vector3D(this.Position.X, this.Position.Y, this.Position.Z)));
        this.camera.Transform = group;
    }
}
