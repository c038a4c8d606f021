/*
 * Holds the state of a 3D viewer camera (pivot position, yaw and pitch in degrees, field of view
 * and orbit distance) and turns input deltas into changes of that state. Each public setter clamps
 * where needed and calls Update, which raises OnUpdate and then has the subclass rebuild the WPF
 * camera transform through ApplyRotation. The constructor ends with Reset, so a transform exists
 * before Move reads it back. Reset and FocusCameraPosition write fields directly, so a full reset
 * triggers a single Update.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using ModsStudio2Library.Utils.Extensions;

namespace BelneNo.Cameras;

public abstract class BaseCamera
{
    public delegate void OnCameraUpdateEventHandler();

    protected readonly PerspectiveCamera camera;
    private readonly double defaultFOV;
    private readonly double defaultOffset;
    private readonly Point3D defaultPosition;
    private readonly System.Windows.Point defaultRotation;
    protected readonly Model3DGroup rootModelGroup;
    /// <summary>
    /// Remembers the orbit distance that ToggleOrbit switched off so the next toggle can restore
    /// it; it starts at 0.
    /// </summary>
    private double lastOffset;

    private double offset;
    private Point3D position;
    private System.Windows.Point rotation;

    protected BaseCamera(PerspectiveCamera camera, Model3DGroup rootModelGroup, Point3D? defaultPosition = null, System.Windows.Point? defaultRotation = null, double? defaultFOV = null, double? defaultOffset = null)
    {
        this.camera = camera;
        this.rootModelGroup = rootModelGroup;

        this.defaultPosition = defaultPosition ?? new Point3D(0, 0, 0);
        this.defaultRotation = defaultRotation ?? new System.Windows.Point(30, 15);
        this.defaultFOV = defaultFOV ?? 60.0;
        this.defaultOffset = defaultOffset ?? 12.0;

        this.RotationSpeed = 0.125;
        this.MoveSpeed = 0.0075;

        this.Reset();
    }

    public bool CenterOnModel { get; set; }

    public double FOV
    {
        get => this.camera.FieldOfView;
        set
        {
            this.camera.FieldOfView = value.Clamp(1, 170);
            this.Update();
        }
    }

    public double MoveSpeed { get; set; }

    public double Offset
    {
        get => offset;
        set
        {
            offset = value.Clamp(0, 100);
            this.Update();
        }
    }
    public Point3D Position
    {
        get => this.position;
        set
        {
            this.position = value;
            this.Update();
        }
    }
    public System.Windows.Point Rotation
    {
        get => this.rotation;
        set
        {
            // Only pitch is clamped to ±90 degrees so the view cannot tip over the pole; yaw is
            // left unbounded.
            value.Y = value.Y.Clamp(-90, 90);
            this.rotation = value;
            this.Update();
        }
    }
    public double RotationSpeed { get; set; }

    /// <summary>
    /// The step grows with the current distance, so zooming is finer up close: at offset 12 with
    /// MoveSpeed 0.0075, an amount of 1 adds 0.0075 × 28 = 0.21, and the Offset setter then clamps
    /// the result to 0..100.
    /// </summary>
    public void AddOffset(double amount) => this.Offset += amount * this.MoveSpeed * ((this.offset * 2) + 4);

    public void FocusCameraPosition(bool update = true)
    {
        if (this.CenterOnModel)
        {
            var bounds = this.rootModelGroup.Bounds;
            // Centre of the model group's bounding box: X = -2 with SizeX = 4 gives 0.
            this.position = new Point3D(bounds.X + (bounds.SizeX / 2), bounds.Y + (bounds.SizeY / 2), bounds.Z + (bounds.SizeZ / 2));
        }
        else
        {
            this.position = this.defaultPosition;
        }

        if (update) this.Update();
    }

    public void Move(double forwardBack, double upDown, double leftRight)
    {
        // Relies on ApplyRotation having assigned a Transform3DGroup. The third row of its matrix
        // is the rotated Z axis, used as the forward direction. The right vector keeps only the X
        // and Z parts of the first row, so strafing stays level.
        Matrix3D viewMatrix = (this.camera.Transform as Transform3DGroup)!.Value;
        var localForward = new Vector3D(viewMatrix.M31, viewMatrix.M32, viewMatrix.M33);
        var localRight = new Vector3D(viewMatrix.M11, 0, viewMatrix.M13);
        this.Position = new Point3D(
            this.Position.X + (forwardBack * localForward.X * this.MoveSpeed) + (leftRight * localRight.X * this.MoveSpeed),
            this.Position.Y + (forwardBack * localForward.Y * this.MoveSpeed) + (upDown * this.MoveSpeed),
            this.Position.Z + (forwardBack * localForward.Z * this.MoveSpeed) + (leftRight * localRight.Z * this.MoveSpeed)
        );
    }

    public void Reset()
    {
        this.FocusCameraPosition(false);
        this.rotation = this.defaultRotation;
        // The field of view is set on the camera directly, skipping the 1..170 clamp and the extra
        // Update of the FOV property.
        this.camera.FieldOfView = this.defaultFOV;
        this.offset = this.defaultOffset;
        this.Update();
    }

    /// <summary>
    /// Turning is scaled by FOV / 60 so a zoomed-in view turns more slowly: a yaw of 10 at
    /// RotationSpeed 0.125 turns 1.25 degrees at FOV 60 but 0.625 at FOV 30.
    /// </summary>
    public void Rotate(double yawAmount, double pitchAmount) => this.Rotation = new System.Windows.Point(
        this.rotation.X + (yawAmount * this.RotationSpeed * (this.FOV / 60)),
        this.rotation.Y + (pitchAmount * this.RotationSpeed * (this.FOV / 60))
    );


    public void ToggleOrbit()
    {
        // A nonzero distance is saved and dropped to 0; at 0 the saved distance is restored.
        if (Math.Abs(this.offset) > 0)
        {
            this.lastOffset = this.offset;
            this.Offset = 0;
        }
        else this.Offset = this.lastOffset;
    }

    public event OnCameraUpdateEventHandler OnUpdate = () => { return; };

    public void Update()
    {
        // Listeners run before ApplyRotation, so they see the new values while the camera still
        // carries the previous transform.
        this.OnUpdate();
        this.ApplyRotation();
    }

    protected abstract void ApplyRotation();
}
