// Stand-in for the TeeChart chart control library, which is not served here. It holds only the
// members that PlotForm1 uses and draws its line, point and bar series with plain GDI+: axes from
// Minimum/Maximum (or the data when Automatic), titles, footer and legend. A template is the
// chart's settings saved as "Path=Value" text lines.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartFont
    {
        public string Name { get; set; } = "Arial";
        public float Size { get; set; } = 9;
        public bool Bold { get; set; }
        public Color Color { get; set; } = Color.Black;

        internal Font Create()
        {
            return new Font(Name, Size, Bold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextShape
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Black;
        public ChartFont Font { get; } = new ChartFont();
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Legend
    {
        public bool Visible { get; set; } = true;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Aspect
    {
        /// <summary>
        /// View3D is stored but the painter never reads it, so this stub always draws flat charts,
        /// unlike TeeChart, which draws in 3D when View3D is true.
        /// </summary>
        public bool View3D { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AxisLabels
    {
        public string ValueFormat { get; set; } = "#,##0.###";
        public int Angle { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Axis
    {
        private double m_Minimum, m_Maximum;

        /// <summary>
        /// The offsets are stored but never used in drawing, unlike TeeChart, which pads the axis
        /// ends by that many pixels.
        /// </summary>
        public int MinimumOffset { get; set; }
        public int MaximumOffset { get; set; }
        public bool LabelsAsSeriesTitles { get; set; }
        public AxisLabels Labels { get; } = new AxisLabels();
        public TextShape Title { get; } = new TextShape();

        /// <summary>
        /// Setting either end fixes the axis range.
        /// </summary>
        public double Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; Automatic = false; }
        }

        public double Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; Automatic = false; }
        }

        // Declared after Minimum and Maximum, so a template sets it last.
        public bool Automatic { get; set; } = true;

        public void SetMinMax(double min, double max)
        {
            Minimum = min;
            Maximum = max;
        }

        internal string Format(double value)
        {
            try
            {
                return value.ToString(Labels.ValueFormat);
            }
            catch (FormatException)
            {
                return value.ToString("G4");
            }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Axes
    {
        public Axis Left { get; } = new Axis();
        public Axis Bottom { get; } = new Axis();
        public Axis Depth { get; } = new Axis();
        public Axis DepthTop { get; } = new Axis();
    }

    /// <summary>
    /// The chart's series; adding or clearing redraws the chart.
    /// </summary>
    public class SeriesCollection : List<Series>
    {
        internal event EventHandler Changed;

        public new void Add(Series s)
        {
            if (!Contains(s))
                base.Add(s);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public new void Clear()
        {
            base.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The chart's settings and series, drawn by TChart and edited by its editor.
    /// </summary>
    public class Chart
    {
        public Aspect Aspect { get; } = new Aspect();
        public Axes Axes { get; } = new Axes();
        public TextShape Header { get; } = new TextShape();
        public TextShape SubHeader { get; } = new TextShape { Visible = false };
        public TextShape Footer { get; } = new TextShape();
        public Legend Legend { get; } = new Legend();

        [Browsable(false)]
        public SeriesCollection Series { get; } = new SeriesCollection();
    }

    /// <summary>
    /// Writes and reads the chart's settings as "Path=Value" lines.
    /// </summary>
    public class Template
    {
        private readonly Chart m_Chart;

        internal Template(Chart chart)
        {
            m_Chart = chart;
        }

        public void Serialize(Stream stream)
        {
            StreamWriter sw = new StreamWriter(stream);
            Write(sw, "", m_Chart);
            sw.Flush();
        }

        public void Load(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int nEquals = line.IndexOf('=');
                if (nEquals > 0)
                    Set(m_Chart, line.Substring(0, nEquals).Split('.'), 0, line.Substring(nEquals + 1));
            }
        }

        private static bool IsSetting(PropertyInfo p)
        {
            return p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<BrowsableAttribute>() == null;
        }

        private static void Write(StreamWriter sw, string prefix, object o)
        {
            foreach (PropertyInfo p in o.GetType().GetProperties())
            {
                if (!IsSetting(p))
                    continue;
                object value = p.GetValue(o);
                TypeConverter tc = TypeDescriptor.GetConverter(p.PropertyType);
                if (p.CanWrite)
                    sw.WriteLine(prefix + p.Name + "=" + tc.ConvertToInvariantString(value));
                else
                    Write(sw, prefix + p.Name + ".", value);
            }
        }

        private static void Set(object o, string[] names, int n, string text)
        {
            PropertyInfo p = o.GetType().GetProperty(names[n]);
            if (p == null || !IsSetting(p))
                return;
            if (n < names.Length - 1)
                Set(p.GetValue(o), names, n + 1, text);
            else if (p.CanWrite)
                p.SetValue(o, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(text));
        }
    }

    public class ChartExport
    {
        public Template Template { get; internal set; }
    }

    /// <summary>
    /// The chart control: the Chart's settings and series, drawn on each paint.
    /// </summary>
    public class TChart : Control
    {
        private readonly Chart m_Chart = new Chart();

        public TChart()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            Export = new ChartExport { Template = new Template(m_Chart) };
            Import = Export;
            m_Chart.Series.Changed += delegate { Invalidate(); };
        }

        public Chart Chart { get { return m_Chart; } }
        public Aspect Aspect { get { return m_Chart.Aspect; } }
        public Axes Axes { get { return m_Chart.Axes; } }
        public TextShape Header { get { return m_Chart.Header; } }
        public TextShape SubHeader { get { return m_Chart.SubHeader; } }
        public TextShape Footer { get { return m_Chart.Footer; } }
        public Legend Legend { get { return m_Chart.Legend; } }
        public SeriesCollection Series { get { return m_Chart.Series; } }
        public ChartExport Export { get; private set; }
        public ChartExport Import { get; private set; }

        /// <summary>
        /// Opens the settings editor and redraws when it closes.
        /// </summary>
        public void ShowEditor()
        {
            new Tools.ChartEditor(this).ShowDialog(this);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            new ChartPainter(m_Chart, e.Graphics, ClientRectangle).Paint();
        }
    }

    /// <summary>
    /// Stands for the editor component on the form; the editor itself opens from TChart.ShowEditor.
    /// </summary>
    public class Editor : Component
    {
        public Editor(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool HighLightTabs { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public object Options { get; set; }
        public int TabIndex { get; set; }
    }

    /// <summary>
    /// Draws one chart into a rectangle.
    /// </summary>
    internal class ChartPainter
    {
        private readonly Chart c;
        private readonly Graphics g;
        private Rectangle bounds;
        private RectangleF plot;
        private double xMin, xMax, yMin, yMax;

        internal ChartPainter(Chart chart, Graphics graphics, Rectangle rect)
        {
            c = chart;
            g = graphics;
            bounds = rect;
        }

        internal void Paint()
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float top = bounds.Top + 8, bottom = bounds.Bottom - 8;
            top = DrawTitle(c.Header, top, true);
            top = DrawTitle(c.SubHeader, top, true);
            bottom = DrawTitle(c.Footer, bottom, false);
            bool hasBars = c.Series.Exists(s => s is Bar);
            float legendWidth = (c.Legend.Visible && c.Series.Exists(s => s.Title.Length > 0)) ? 130 : 0;
            plot = RectangleF.FromLTRB(bounds.Left + 80, top + 8, bounds.Right - 16 - legendWidth, bottom - (hasBars ? 90 : 40));
            if (plot.Width < 10 || plot.Height < 10)
                return;
            SetRanges(hasBars);
            DrawAxes(hasBars);
            Region clip = g.Clip;
            g.SetClip(plot);
            foreach (Series s in c.Series)
                s.Draw(this);
            g.Clip = clip;
            if (legendWidth > 0)
                DrawLegend(legendWidth);
        }

        internal Graphics Graphics { get { return g; } }

        internal PointF ToScreen(double x, double y)
        {
            double fx = xMax > xMin ? (x - xMin) / (xMax - xMin) : 0.5;
            double fy = yMax > yMin ? (y - yMin) / (yMax - yMin) : 0.5;
            return new PointF((float)(plot.Left + fx * plot.Width), (float)(plot.Bottom - fy * plot.Height));
        }

        internal float BarWidth(int count)
        {
            return plot.Width / Math.Max(count, 1) * 0.7f;
        }

        private float DrawTitle(TextShape t, float y, bool fromTop)
        {
            if (!t.Visible || string.IsNullOrEmpty(t.Text))
                return y;
            using (Font f = t.Font.Create())
            {
                SizeF size = g.MeasureString(t.Text, f);
                float ty = fromTop ? y : y - size.Height;
                Color color = t.Color != Color.Black ? t.Color : t.Font.Color;
                using (Brush b = new SolidBrush(color))
                    g.DrawString(t.Text, f, b, bounds.Left + (bounds.Width - size.Width) / 2, ty);
                return fromTop ? y + size.Height : ty;
            }
        }

        private void SetRanges(bool hasBars)
        {
            double dxMin = double.MaxValue, dxMax = double.MinValue, dyMin = double.MaxValue, dyMax = double.MinValue;
            foreach (Series s in c.Series)
            {
                for (int i = 0; i < s.Count; i++)
                {
                    dxMin = Math.Min(dxMin, s.X(i)); dxMax = Math.Max(dxMax, s.X(i));
                    dyMin = Math.Min(dyMin, s.YValues[i]); dyMax = Math.Max(dyMax, s.YValues[i]);
                }
            }
            if (dxMin > dxMax) { dxMin = 0; dxMax = 1; dyMin = 0; dyMax = 1; }
            if (hasBars) { dxMin -= 0.5; dxMax += 0.5; dyMin = Math.Min(dyMin, 0); }
            Axis bottom = c.Axes.Bottom, left = c.Axes.Left;
            xMin = bottom.Automatic ? dxMin : bottom.Minimum;
            xMax = bottom.Automatic ? dxMax : bottom.Maximum;
            yMin = left.Automatic ? dyMin : left.Minimum;
            yMax = left.Automatic ? dyMax : left.Maximum;
        }

        private void DrawAxes(bool hasBars)
        {
            Axis bottom = c.Axes.Bottom, left = c.Axes.Left;
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            using (Font f = new Font("Arial", 8))
            {
                for (int i = 0; i <= 5; i++)
                {
                    double y = yMin + (yMax - yMin) * i / 5;
                    PointF p = ToScreen(xMin, y);
                    g.DrawLine(Pens.LightGray, plot.Left, p.Y, plot.Right, p.Y);
                    string s = left.Format(y);
                    g.DrawString(s, f, Brushes.Black, plot.Left - g.MeasureString(s, f).Width - 4, p.Y - 6);
                    if (hasBars)
                        continue;
                    double x = xMin + (xMax - xMin) * i / 5;
                    p = ToScreen(x, yMin);
                    s = bottom.Format(x);
                    g.DrawString(s, f, Brushes.Black, p.X - g.MeasureString(s, f).Width / 2, plot.Bottom + 4);
                }
                if (hasBars)
                {
                    foreach (Series s in c.Series)
                    {
                        for (int i = 0; i < s.Count; i++)
                        {
                            PointF p = ToScreen(s.X(i), yMin);
                            GraphicsState state = g.Save();
                            g.TranslateTransform(p.X, plot.Bottom + 4);
                            g.RotateTransform(bottom.Labels.Angle == 90 ? 90 : 0);
                            g.DrawString(s.Labels[i], f, Brushes.Black, 0, -6);
                            g.Restore(state);
                        }
                    }
                }
            }
            DrawAxisTitle(left.Title, true);
            DrawAxisTitle(bottom.Title, false);
        }

        private void DrawAxisTitle(TextShape t, bool vertical)
        {
            if (!t.Visible || string.IsNullOrEmpty(t.Text))
                return;
            using (Font f = t.Font.Create())
            using (Brush b = new SolidBrush(t.Color != Color.Black ? t.Color : t.Font.Color))
            {
                SizeF size = g.MeasureString(t.Text, f);
                GraphicsState state = g.Save();
                if (vertical)
                {
                    g.TranslateTransform(bounds.Left + 4, plot.Top + (plot.Height + size.Width) / 2);
                    g.RotateTransform(-90);
                }
                else
                {
                    g.TranslateTransform(plot.Left + (plot.Width - size.Width) / 2, plot.Bottom + 20);
                }
                g.DrawString(t.Text, f, b, 0, 0);
                g.Restore(state);
            }
        }

        private void DrawLegend(float width)
        {
            float y = plot.Top;
            using (Font f = new Font("Arial", 8))
            {
                foreach (Series s in c.Series)
                {
                    if (s.Title.Length == 0)
                        continue;
                    using (Brush b = new SolidBrush(s.Color))
                        g.FillRectangle(b, plot.Right + 10, y + 3, 12, 8);
                    g.DrawString(s.Title, f, Brushes.Black, new RectangleF(plot.Right + 26, y, width - 28, 14));
                    y += 16;
                }
            }
        }
    }
}

namespace Steema.TeeChart.Tools
{
    /// <summary>
    /// The chart editor: a property grid over the chart's settings that redraws on each change.
    /// </summary>
    public class ChartEditor : Form
    {
        public ChartEditor(TChart chart)
        {
            this.Text = "Chart Editor";
            this.ClientSize = new Size(360, 480);
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = chart.Chart;
            grid.PropertyValueChanged += delegate { chart.Invalidate(); };
            this.Controls.Add(grid);
        }
    }
}
