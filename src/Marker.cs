using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

// Marker that steps from element to element on a timer and points at each one
public sealed class Marker : BannerItem
{
    // Called each time the marker moves on to an element
    public delegate void KernelTimerRunner(MediaKind kind);

    // Places an element on the screen, kept inside it
    public delegate void PlacementCallback(FrameworkElement element, double left, double top);

    // Stores the placement method of the screen
    private PlacementCallback _placeWithin;

    // Stores the 'run this method' delegate
    private KernelTimerRunner _timerComplete;

    // Stores the canvas the partner object is placed on
    private readonly Canvas _canvas;

    // Position of the element that is marked now
    private int _timedPosition;

    // Store the object that is placed opposite the marker
    public BannerItem _motionObject = new BannerItem();

    // Steps the marker from element to element
    public DispatcherTimer _timerMaster = new DispatcherTimer();

    // Store the elements the marker visits
    public List<DrawableElement> _kernelList = new List<DrawableElement>();


    // Constructor
    public Marker()
        : base()
    {
        // This constructor sets no canvas and attaches no Tick handler. Only the canvas
        // constructor does both.
        Mode = LayoutMode.Marker;
        this._motionObject.IsHitTestVisible = false;
    }

    // Master constructor
    public Marker(Canvas canvasToLoad)
    {
        Mode = LayoutMode.Marker;
        this._motionObject.IsHitTestVisible = false;
        // Stores the canvas
        this._canvas = canvasToLoad;
        // Runs the timer
        this._timerMaster.Tick += new EventHandler(timerMaster_Tick);
    }

    // Stores a method (passed as delegate) to know when the marker has moved
    public void addTimerComplete(KernelTimerRunner myRunner)
    {
        // The combined delegate is swapped in only if _timerComplete still holds the value that
        // was read. Otherwise the loop retries with the newer value, so adds made at the same time
        // are not lost.
        KernelTimerRunner tempStore = this._timerComplete;
        KernelTimerRunner workItem;
        do
        {
            workItem = tempStore;
            KernelTimerRunner combinedValue = (KernelTimerRunner)System.Delegate.Combine(workItem, myRunner);
            tempStore = System.Threading.Interlocked.CompareExchange<KernelTimerRunner>(ref this._timerComplete, combinedValue, workItem);
        } while ((object)tempStore != (object)workItem);
    }

    // Removes a method (passed as delegate) that was told when the marker has moved
    public void removeTimerComplete(KernelTimerRunner myRunner)
    {
        KernelTimerRunner tempStore = this._timerComplete;
        KernelTimerRunner workItem;
        do
        {
            workItem = tempStore;
            // Removing a delegate that was never added leaves the list as it is. Removing the last
            // one sets _timerComplete to null.
            KernelTimerRunner combinedValue = (KernelTimerRunner)System.Delegate.Remove(workItem, myRunner);
            tempStore = System.Threading.Interlocked.CompareExchange<KernelTimerRunner>(ref this._timerComplete, combinedValue, workItem);
        } while ((object)tempStore != (object)workItem);
    }

    // Stores the method that keeps the marker and its partner inside the screen
    public void SetCallback(PlacementCallback placeWithin)
    {
        this._placeWithin = placeWithin;
    }

    // Hides the marker and its partner object
    public void removeTimerProperties()
    {
        ElementExtensions.Hide(this);
        ElementExtensions.Hide(this._motionObject);
    }

    //
    // Settings that are passed on to the partner object
    //

    public override void SetLayer(int value)
    {
        base.SetLayer(value);
        _motionObject.SetLayer(value);
    }

    public override void SetShadow(bool value)
    {
        base.SetShadow(value);
        _motionObject.SetShadow(value);
    }

    public override void SetGlow(bool value)
    {
        base.SetGlow(value);
        _motionObject.SetGlow(value);
    }

    public override void SetBorderColor(Color value)
    {
        base.SetBorderColor(value);
        ((DrawableElement)_motionObject).SetBorderColor(value);
    }

    // The partner object is turned the other way
    public override void SetRotation(double value)
    {
        base.SetRotation(value);
        // The partner turns the opposite way: a rotation of 30 gives it 150.
        _motionObject.SetRotation(180d - value);
    }

    public override void SetShadowDistance(double value)
    {
        base.SetShadowDistance(value);
        _motionObject.SetShadowDistance(value);
    }

    public override void SetCornerRadius(int value)
    {
        base.SetCornerRadius(value);
        _motionObject.SetCornerRadius(value);
    }

    public override void SetShadowDepth(int value)
    {
        base.SetShadowDepth(value);
        _motionObject.SetShadowDepth(value);
    }

    public override void SetFilePath(string value)
    {
        base.SetFilePath(value);
        _motionObject.SetFilePath(value);
    }

    public override void SetShadowOpacity(int value)
    {
        base.SetShadowOpacity(value);
        _motionObject.SetShadowOpacity(value);
    }

    public override void SetShadowColor(Color value)
    {
        base.SetShadowColor(value);
        _motionObject.SetShadowColor(value);
    }

    public override void SetGlowColor(Color value)
    {
        base.SetGlowColor(value);
        ((DrawableElement)_motionObject).SetGlowColor(value);
    }

    public override void SetShadowBlur(double value)
    {
        base.SetShadowBlur(value);
        _motionObject.SetShadowBlur(value);
    }

    public override void SetReflection(bool value)
    {
        base.SetReflection(value);
        _motionObject.SetReflection(value);
    }

    public override void SetBorderOpacity(int value)
    {
        base.SetBorderOpacity(value);
        _motionObject.SetBorderOpacity(value);
    }

    public override void SetGlowSize(int value)
    {
        base.SetGlowSize(value);
        _motionObject.SetGlowSize(value);
    }

    public override void SetBackgroundImage(string value)
    {
        base.SetBackgroundImage(value);
        _motionObject.SetBackgroundImage(value);
    }

    public override void SetBlurRadius(int value)
    {
        base.SetBlurRadius(value);
        _motionObject.SetBlurRadius(value);
    }

    public override void SetGradientColor(Color value)
    {
        base.SetGradientColor(value);
        _motionObject.SetGradientColor(value);
    }

    public override void SetReflectionColor(Color value)
    {
        base.SetReflectionColor(value);
        _motionObject.SetReflectionColor(value);
    }

    public override void SetBorderWidth(double value)
    {
        base.SetBorderWidth(value);
        _motionObject.SetBorderWidth(value);
    }

    public override void SetGlowOpacity(double value)
    {
        base.SetGlowOpacity(value);
        _motionObject.SetGlowOpacity(value);
    }

    public override void SetOpacity(double value)
    {
        base.SetOpacity(value);
        _motionObject.SetOpacity(value);
    }

    public override void SetSkewX(double value)
    {
        base.SetSkewX(value);
        _motionObject.SetSkewX(value);
    }

    // The partner object is mirrored
    public override void SetFlipHorizontal(bool value)
    {
        base.SetFlipHorizontal(value);
        // The partner is always flipped the opposite way to the marker.
        _motionObject.SetFlipHorizontal(!value);
    }

    public override void SetFlipVertical(bool value)
    {
        base.SetFlipVertical(value);
        _motionObject.SetFlipVertical(value);
    }

    public override void SetShowBorder(bool value)
    {
        base.SetShowBorder(value);
        _motionObject.SetShowBorder(value);
    }

    public override void SetWidth(double value)
    {
        base.SetWidth(value);
        _motionObject.SetWidth(value);
    }

    public override void SetHeight(double value)
    {
        base.SetHeight(value);
        _motionObject.SetHeight(value);
    }

    public override void SetMaskFile(string value)
    {
        base.SetMaskFile(value);
        _motionObject.SetMaskFile(value);
    }

    public override void SetOpacityPercent(int value)
    {
        base.SetOpacityPercent(value);
        _motionObject.SetOpacityPercent(value);
    }

    public override void SetScale(double value)
    {
        base.SetScale(value);
        _motionObject.SetScale(value);
    }

    public override void SetSkewY(double value)
    {
        base.SetSkewY(value);
        _motionObject.SetSkewY(value);
    }

    public override void SetReflectionOpacity(double value)
    {
        base.SetReflectionOpacity(value);
        _motionObject.SetReflectionOpacity(value);
    }

    public override void SetGradientOffset(double value)
    {
        base.SetGradientOffset(value);
        _motionObject.SetGradientOffset(value);
    }

    public override void SetGradientScale(double value)
    {
        base.SetGradientScale(value);
        _motionObject.SetGradientScale(value);
    }

    public override void SetReflectionSize(int value)
    {
        base.SetReflectionSize(value);
        _motionObject.SetReflectionSize(value);
    }

    public override void SetVisibleOnStart(bool value)
    {
        base.SetVisibleOnStart(value);
        _motionObject.SetVisibleOnStart(value);
    }

    public override void SetAnimated(bool value)
    {
        base.SetAnimated(value);
        _motionObject.SetAnimated(value);
    }

    // Stops the marker when the element is taken off the screen
    public override void Release()
    {
        // The timer stops before the base release, so no tick runs on a released element.
        this._timerMaster.Stop();
        base.Release();
    }

    // Starts stepping through the elements
    public override void Activate()
    {
        // Stepping only starts on the default layout. On any other layout the timer is left as it
        // was.
        if (BoothScreens.IsDefaultLayout())
        {
            // Timer interval value in seconds
            this._timerMaster.Interval = TimeSpan.FromSeconds(BoothScreens.MarkerInterval);

            // Starts the first timed event
            if (this._kernelList.Count > 0)
            {
                // With an empty list the timer never starts, so the tick never indexes an empty
                // list. The first element is marked at once rather than after one interval. The
                // timer's own first tick comes later on the dispatcher, after position 0 has been
                // set.
                this._timerMaster.Start();
                this._timedPosition = 0;
                timerMaster_Tick(null, null);
            }
        }
    }

    // Pauses the marker
    public void pauseTimerComponent()
    {
        // Stop keeps _timedPosition, but Activate always restarts from element 0.
        this._timerMaster.Stop();
    }

    // When the main timer ticks
    private void timerMaster_Tick(object sender, EventArgs e)
    {
        // This relies on _timedPosition being below _kernelList.Count. The wrap at the end of each
        // tick keeps it there as long as the list does not shrink.
        DrawableElement target = _kernelList[_timedPosition];
        // The kind is taken before the position moves on, so listeners get the element that was
        // just marked.
        MediaKind chosenKind = target.Kind;

        // Turn the marker the way the element points
        SetRotation(target.GetAngle());

        // Find the centre of the element
        double centerX = target.Left + target.GetWidth() * target.GetScale() / 2d;
        // Sizes are scaled: Left 100 with width 80 and scale 0.5 gives a centre x of 100 + 80 *
        // 0.5 / 2 = 120.
        double centerY = target.Top + target.GetHeight() * target.GetScale() / 2d;

        // Place the marker beside the element, on the side it faces away from
        double markerX = target.Left + target.GetWidth() * target.GetScale() + GetWidth() * GetScale() / 2d;
        // The point starts past the element's right edge by half the marker's scaled width, then
        // turns about the centre. Left 100, width 80, scale 1 and a marker width of 40 give a
        // markerX of 200 around a centre of 140.
        Point polarPosition = ImageLoader.RotatePoint(markerX, centerY, centerX, centerY, GetAngle() + 180d);

        // Sets marker location
        this.Left = polarPosition.X - GetWidth() * GetScale() / 2d;
        // To go from the centre point to the top-left corner, half the scaled size is subtracted.
        this.Top = polarPosition.Y - GetHeight() * GetScale() / 2d;

        // Place the partner object on the side the element faces
        this._motionObject.SetRotation(GetAngle());
        // The line above replaces the 180 - value rotation that SetRotation gave the partner, so
        // it must come after that call. The partner's point turns by GetAngle() and the marker's
        // by half a turn more, which puts the two on opposite sides.
        double partnerX = target.Left + target.GetWidth() * target.GetScale() + _motionObject.GetWidth() * _motionObject.GetScale() / 2d;
        Point xyPoint = ImageLoader.RotatePoint(partnerX, centerY, centerX, centerY, GetAngle());

        // The partner is added on the first tick only, because a WPF element can have only one
        // parent and adding it again would throw.
        if (this._motionObject.Parent == null)
        {
            this._canvas.Children.Add(this._motionObject);
        }

        // Puts partner object in correct spot
        this._motionObject.Left = xyPoint.X - _motionObject.GetWidth() * _motionObject.GetScale() / 2d;
        this._motionObject.Top = xyPoint.Y - _motionObject.GetHeight() * _motionObject.GetScale() / 2d;
        // Keeps the marker and its partner inside the screen
        if (this._placeWithin != null)
        {
            // The callback is optional and gets the positions that were just computed.
            this._placeWithin(this, this.Left, this.Top);
            this._placeWithin(this._motionObject, this._motionObject.Left, this._motionObject.Top);
        }
        // The partner is shown only after it has been placed.
        ElementExtensions.Show(this._motionObject);

        // After the last element the position wraps to 0, so the marker keeps cycling through the
        // list.
        _timedPosition++;

        // if we reach the end, loop to the beginning
        if (_timedPosition == this._kernelList.Count())
        {
            _timedPosition = 0;
        }

        // Pass this info forward if someone is listening
        this._timerComplete?.Invoke(chosenKind);
    }
}
