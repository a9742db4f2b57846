using System.Collections.Generic;

public static class StrokeRecorder
{
    public static System.Drawing.Bitmap StrokeBitmap;

    public static System.Drawing.Graphics StrokeGraphics;

    public static Editor.ColorPicker Surface;

    public static bool IsEnabled = false;

    public static bool IsDrawing = false;

    private static readonly List<Stroke> strokes = new List<Stroke>();

    private static int lastX = 0;
    private static int lastY = 0;
    private static bool isPaused;

    public static void InitializeCanvas(int x, int y)
    {
        if (!BoothScreens.IsEditorMode && StrokeRecorder.IsEnabled)
        {
            StrokeRecorder.strokes.Clear();
            StrokeRecorder.StrokeBitmap = new System.Drawing.Bitmap(x, y, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            StrokeRecorder.StrokeGraphics = System.Drawing.Graphics.FromImage(StrokeRecorder.StrokeBitmap);
        }
    }
    public static bool HasStrokes()
    {
        if (StrokeRecorder.isPaused)
        {
            return false;
        }
        return StrokeRecorder.strokes.Count > 0 && !BoothScreens.IsEditorMode;
    }
    public static void ClearStrokes()
    {
        if (StrokeRecorder.StrokeGraphics != null)
        {
            StrokeRecorder.StrokeGraphics.Clear(System.Drawing.Color.Transparent);
        }
        StrokeRecorder.strokes.Clear();
        StrokeRecorder.IsDrawing = false;
    }
    public static void BeginStroke(int x, int y, int thickness, System.Windows.Media.Color color, int type)
    {
        if (StrokeRecorder.isPaused)
        {
            StrokeRecorder.ClearStrokes();
            StrokeRecorder.isPaused = false;
        }
        StrokeRecorder.IsDrawing = true;
        StrokeRecorder.lastX = x;
        StrokeRecorder.lastY = y;
        Stroke stroke = new Stroke();
        stroke.Points[0] = new System.Drawing.Point(x, y);
        stroke.Points[1] = new System.Drawing.Point(x, y);
        stroke.Thickness = thickness;
        if (type == 0)
        {
            stroke.Color = System.Drawing.Color.FromArgb(255, color.R, color.G, color.B);
        }
        else
        {
            stroke.Color = System.Drawing.Color.FromArgb(70, color.R, color.G, color.B);
        }
        StrokeRecorder.strokes.Add(stroke);
    }
    public static void AddPoint(int x, int y)
    {
        if (x != StrokeRecorder.lastX || y != StrokeRecorder.lastY)
        {
            System.Array.Resize(ref StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].Points, StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].Points.Length + 1);
            StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].Points[StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].Points.Length - 1] = new System.Drawing.Point(x, y);
            StrokeRecorder.lastX = x;
            StrokeRecorder.lastY = y;
        }
    }
    public static void EndStroke()
    {
        StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].IsDirty = true;
        StrokeRecorder.IsDrawing = false;
    }
    public static void Undo()
    {
        if (StrokeRecorder.isPaused)
        {
            StrokeRecorder.isPaused = false;
        }
        else
        {
            if (StrokeRecorder.strokes.Count <= 0)
            {
                return;
            }
            StrokeRecorder.StrokeGraphics.Clear(System.Drawing.Color.Transparent);
            StrokeRecorder.strokes.RemoveAt(StrokeRecorder.strokes.Count - 1);
            for (int index = 0; index < StrokeRecorder.strokes.Count; index++)
            {
                StrokeRecorder.strokes[index].IsDirty = true;
            }
        }
    }
    public static void Pause()
    {
        StrokeRecorder.isPaused = true;
    }
    private static System.Drawing.Pen CreatePen(int index)
    {
        return new System.Drawing.Pen(StrokeRecorder.strokes[index].Color, StrokeRecorder.strokes[index].Thickness)
        {
            LineJoin = System.Drawing.Drawing2D.LineJoin.Round,
            StartCap = System.Drawing.Drawing2D.LineCap.Round,
            EndCap = System.Drawing.Drawing2D.LineCap.Round
        };
    }
    public static void Render(System.Drawing.Graphics g, int width, int height)
    {
        if (!StrokeRecorder.HasStrokes())
        {
            return;
        }
        if (StrokeRecorder.IsDrawing)
        {
            g.DrawImage(StrokeRecorder.StrokeBitmap, new System.Drawing.Rectangle(0, 0, width, height));
            g.DrawLines(StrokeRecorder.CreatePen(StrokeRecorder.strokes.Count - 1), StrokeRecorder.strokes[StrokeRecorder.strokes.Count - 1].Points);
            return;
        }
        for (int index = 0; index < StrokeRecorder.strokes.Count; index++)
        {
            if (StrokeRecorder.strokes[index].IsDirty)
            {
                StrokeRecorder.StrokeGraphics.DrawLines(StrokeRecorder.CreatePen(index), StrokeRecorder.strokes[index].Points);
                StrokeRecorder.strokes[index].IsDirty = false;
            }
        }
        g.DrawImage(StrokeRecorder.StrokeBitmap, new System.Drawing.Rectangle(0, 0, width, height));
    }

    private sealed class Stroke
    {
        public bool IsDirty;

        public System.Drawing.Color Color;

        public int Thickness;

        public System.Drawing.Point[] Points = new System.Drawing.Point[2];
    }
}
