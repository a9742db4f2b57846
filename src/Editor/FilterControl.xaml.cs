using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace Editor
{
  public sealed class AnimatedBadge : UserControl, System.Windows.Markup.IComponentConnector
  {
    public AnimatedBadge()
    {
      InitializeComponent();

      var transformGroup = new TransformGroup();
      transformGroup.Children.Add(Scale);
      transformGroup.Children.Add(Rotation);
      transformGroup.Children.Add(Translation);

      RenderTransform = transformGroup;
      RenderTransformOrigin = new Point(0.5, 0.5);
      IsHitTestVisible = false;
    }
    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
      {
        return;
      }
      this._contentLoaded = true;
      var resourceLocater = new System.Uri(StringResolver.LookupString(1204615267), System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, resourceLocater);
      ComponentLinker.Link(this, new string[] { "Outline" });
    }

    [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      if (connectionId == 1)
      {
        Outline = (Rectangle)target;
        return;
      }
      _contentLoaded = true;
    }

    internal Rectangle Outline;

    private bool _contentLoaded;

    public TranslateTransform Translation = new TranslateTransform();

    public ScaleTransform Scale = new ScaleTransform();

    public RotateTransform Rotation = new RotateTransform();
  }
}
