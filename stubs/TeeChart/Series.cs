// Stand-in for the TeeChart series styles that PlotForm1 uses: lines, points and labelled bars.
using System.Collections.Generic;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum PointerStyles { Rectangle, Circle, Triangle }

    public class SeriesPointer
    {
        public PointerStyles Style { get; set; } = PointerStyles.Rectangle;
        public int HorizSize { get; set; } = 3;
        public int VertSize { get; set; } = 3;
    }

    public class Visibility
    {
        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// A list of (x, y) values with a colour and a title; bars also keep a label and colour a value.
    /// </summary>
    public abstract class Series
    {
        internal readonly List<double> XValues = new List<double>();
        internal readonly List<double> YValues = new List<double>();
        internal readonly List<string> Labels = new List<string>();
        internal readonly List<Color> Colors = new List<Color>();

        protected Series(Chart chart)
        {
        }

        public Color Color { get; set; } = Color.Blue;
        public string Title { get; set; } = "";
        public Visibility Marks { get; } = new Visibility();
        public Visibility Pen { get; } = new Visibility();

        internal int Count { get { return YValues.Count; } }

        internal virtual double X(int i)
        {
            return XValues[i];
        }

        public void Add(double x, double y)
        {
            XValues.Add(x);
            YValues.Add(y);
            Labels.Add("");
            Colors.Add(Color);
        }

        public void Add(double[] x, double[] y)
        {
            for (int i = 0; i < x.Length && i < y.Length; i++)
                Add(x[i], y[i]);
        }

        public void Add(double value, string label, Color color)
        {
            XValues.Add(Count);
            YValues.Add(value);
            Labels.Add(label);
            Colors.Add(color);
        }

        internal abstract void Draw(ChartPainter painter);
    }

    public class Line : Series
    {
        public Line(Chart chart) : base(chart)
        {
        }

        internal override void Draw(ChartPainter painter)
        {
            if (Count < 2)
                return;
            PointF[] points = new PointF[Count];
            for (int i = 0; i < Count; i++)
                points[i] = painter.ToScreen(XValues[i], YValues[i]);
            using (System.Drawing.Pen pen = new System.Drawing.Pen(Color, 2))
                painter.Graphics.DrawLines(pen, points);
        }
    }

    public class Points : Series
    {
        public Points(Chart chart) : base(chart)
        {
        }

        public SeriesPointer Pointer { get; } = new SeriesPointer();

        internal override void Draw(ChartPainter painter)
        {
            float w = Pointer.HorizSize * 2 + 1, h = Pointer.VertSize * 2 + 1;
            using (Brush b = new SolidBrush(Color))
            {
                for (int i = 0; i < Count; i++)
                {
                    PointF p = painter.ToScreen(XValues[i], YValues[i]);
                    // Triangle pointers are drawn as rectangles in this stub, unlike TeeChart,
                    // which draws a triangle for them.
                    if (Pointer.Style == PointerStyles.Circle)
                        painter.Graphics.FillEllipse(b, p.X - w / 2, p.Y - h / 2, w, h);
                    else
                        painter.Graphics.FillRectangle(b, p.X - w / 2, p.Y - h / 2, w, h);
                }
            }
        }
    }

    public class Bar : Series
    {
        public Bar(Chart chart) : base(chart)
        {
        }

        internal override void Draw(ChartPainter painter)
        {
            float width = painter.BarWidth(Count);
            for (int i = 0; i < Count; i++)
            {
                PointF top = painter.ToScreen(XValues[i], YValues[i]);
                PointF bottom = painter.ToScreen(XValues[i], 0);
                using (Brush b = new SolidBrush(Colors[i]))
                    painter.Graphics.FillRectangle(b, top.X - width / 2, System.Math.Min(top.Y, bottom.Y), width, System.Math.Abs(bottom.Y - top.Y));
                if (Marks.Visible)
                    painter.Graphics.DrawString(YValues[i].ToString("G4"), SystemFonts.DefaultFont, Brushes.Black, top.X - width / 2, top.Y - 14);
            }
        }
    }
}
